/*
 * Wraps one nested Player message as field 1 and moves it to and from the protobuf wire format.
 * Absence here is a null player_ rather than a default value: WriteTo and CalculateSize skip a
 * null player, the copy constructor deep-copies a present one, and both MergeFrom overloads create
 * an empty Player when needed and then merge into it instead of replacing it. Unrecognised fields
 * are preserved in _unknownFields.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace com.zenmerix.async {

  public sealed class PlayerInfoRequest : pb::IMessage<PlayerInfoRequest> {
    private static readonly pb::MessageParser<PlayerInfoRequest> _parser = new pb::MessageParser<PlayerInfoRequest>(() => new PlayerInfoRequest());
    private pb::UnknownFieldSet _unknownFields;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pb::MessageParser<PlayerInfoRequest> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pbr::MessageDescriptor Descriptor {
      // Index 62 is this message's position in AsyncReflection's message list.
      get { return global::com.zenmerix.async.AsyncReflection.Descriptor.MessageTypes[62]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public PlayerInfoRequest() {
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public PlayerInfoRequest(PlayerInfoRequest other) : this() {
      // The nested Player is cloned rather than shared, so edits to the copy's player do not
      // affect the original. A null player stays null.
      player_ = other.player_ != null ? other.player_.Clone() : null;
      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public PlayerInfoRequest Clone() {
      return new PlayerInfoRequest(this);
    }

    /// <summary>Field number for the "player" field.</summary>
    public const int PlayerFieldNumber = 1;
    /// <summary>
    /// Null means the field is absent. The setter accepts null and does no checking.
    /// </summary>
    private global::com.zenmerix.Player player_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public global::com.zenmerix.Player Player {
      get { return player_; }
      set {
        player_ = value;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override bool Equals(object other) {
      return Equals(other as PlayerInfoRequest);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool Equals(PlayerInfoRequest other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      // object.Equals handles the cases where one or both players are null before calling Player's
      // own Equals.
      if (!object.Equals(Player, other.Player)) return false;
      return Equals(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override int GetHashCode() {
      int hash = 1;
      // A missing player contributes nothing, so the hash is then 1 unless unknown fields are
      // present.
      if (player_ != null) hash ^= Player.GetHashCode();
      if (_unknownFields != null) {
        hash ^= _unknownFields.GetHashCode();
      }
      return hash;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override string ToString() {
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void WriteTo(pb::CodedOutputStream output) {
      if (player_ != null) {
        // Tag 10 is field 1, length-delimited. WriteMessage writes the player's size as a varint
        // and then its fields.
        output.WriteRawTag(10);
        output.WriteMessage(Player);
      }
      if (_unknownFields != null) {
        _unknownFields.WriteTo(output);
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int CalculateSize() {
      int size = 0;
      if (player_ != null) {
        // ComputeMessageSize includes the length prefix, so a player whose own encoding is 20
        // bytes adds 1 + 1 + 20 = 22.
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(Player);
      }
      if (_unknownFields != null) {
        size += _unknownFields.CalculateSize();
      }
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(PlayerInfoRequest other) {
      if (other == null) {
        return;
      }
      // Merges into the existing player object in place instead of replacing it, so a Player
      // instance assigned from elsewhere is changed as well.
      if (other.player_ != null) {
        if (player_ == null) {
          Player = new global::com.zenmerix.Player();
        }
        Player.MergeFrom(other.Player);
      }
      _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(pb::CodedInputStream input) {
      uint tag;
      while ((tag = input.ReadTag()) != 0) {
      if ((tag & 7) == 4) {
        // Abort on any end group tag.
        return;
      }
      switch(tag) {
          default:
            // Tags other than 10 are stored so they can be written back unchanged.
            _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, input);
            break;
          case 10: {
            // A second tag 10 merges into the player already read rather than starting a fresh
            // one.
            if (player_ == null) {
              Player = new global::com.zenmerix.Player();
            }
            input.ReadMessage(Player);
            break;
          }
        }
      }
    }

  }

}

#endregion Designer generated code
