/*
 * Carries a nested GameDetails message and a joining-player number, and converts both to and from
 * the protocol buffer wire format. Unlike the scalar field, Game is a reference that stays null
 * until it is set or read, and null is what marks it absent. WriteTo, CalculateSize and
 * GetHashCode test game_ for null. Both forms of MergeFrom create a GameDetails on demand and
 * merge into it instead of replacing it. JoiningPlayer uses 0 as its unset value, and unrecognized
 * tags are kept in _unknownFields.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace com.zenmerix.async {

  public sealed class LobbyNewPlayerRequest : pb::IMessage<LobbyNewPlayerRequest> {
    private static readonly pb::MessageParser<LobbyNewPlayerRequest> _parser = new pb::MessageParser<LobbyNewPlayerRequest>(() => new LobbyNewPlayerRequest());
    private pb::UnknownFieldSet _unknownFields;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pb::MessageParser<LobbyNewPlayerRequest> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pbr::MessageDescriptor Descriptor {
      // The descriptor is looked up at position 68 in AsyncReflection.Descriptor's message list.
      get { return global::com.zenmerix.async.AsyncReflection.Descriptor.MessageTypes[68]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public LobbyNewPlayerRequest() {
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public LobbyNewPlayerRequest(LobbyNewPlayerRequest other) : this() {
      // Game is copied by calling GameDetails.Clone instead of sharing the reference; a null Game
      // stays null.
      game_ = other.game_ != null ? other.game_.Clone() : null;
      joiningPlayer_ = other.joiningPlayer_;
      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public LobbyNewPlayerRequest Clone() {
      return new LobbyNewPlayerRequest(this);
    }

    /// <summary>Field number for the "game" field.</summary>
    public const int GameFieldNumber = 1;
    private global::com.zenmerix.async.GameDetails game_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public global::com.zenmerix.async.GameDetails Game {
      get { return game_; }
      set {
        // There is no null check here: assigning null removes the nested message, which is then
        // neither written, sized nor hashed.
        game_ = value;
      }
    }

    /// <summary>Field number for the "joining_player" field.</summary>
    public const int JoiningPlayerFieldNumber = 2;
    private int joiningPlayer_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int JoiningPlayer {
      get { return joiningPlayer_; }
      set {
        joiningPlayer_ = value;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override bool Equals(object other) {
      return Equals(other as LobbyNewPlayerRequest);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool Equals(LobbyNewPlayerRequest other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      // object.Equals handles a null on either side and otherwise defers to GameDetails.Equals.
      if (!object.Equals(Game, other.Game)) return false;
      if (JoiningPlayer != other.JoiningPlayer) return false;
      return Equals(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override int GetHashCode() {
      int hash = 1;
      if (game_ != null) hash ^= Game.GetHashCode();
      if (JoiningPlayer != 0) hash ^= JoiningPlayer.GetHashCode();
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
      if (game_ != null) {
        output.WriteRawTag(10);
        // Tag 10 is field 1 length-delimited; WriteMessage writes the nested message's size first
        // and then its fields.
        output.WriteMessage(Game);
      }
      if (JoiningPlayer != 0) {
        output.WriteRawTag(16);
        // Tag 16 is field 2 as a varint, (2 << 3) | 0.
        output.WriteInt32(JoiningPlayer);
      }
      if (_unknownFields != null) {
        _unknownFields.WriteTo(output);
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int CalculateSize() {
      int size = 0;
      if (game_ != null) {
        // ComputeMessageSize adds a length prefix to the nested size; for example, a 3-byte nested
        // message costs 1 + 1 + 3 = 5 bytes.
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(Game);
      }
      if (JoiningPlayer != 0) {
        // Negative player numbers are sign-extended to 64 bits, so any negative value takes 10
        // bytes plus the tag.
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(JoiningPlayer);
      }
      if (_unknownFields != null) {
        size += _unknownFields.CalculateSize();
      }
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(LobbyNewPlayerRequest other) {
      if (other == null) {
        return;
      }
      if (other.game_ != null) {
        // The nested message is merged field by field rather than replaced, so fields set only on
        // this side survive.
        if (game_ == null) {
          Game = new global::com.zenmerix.async.GameDetails();
        }
        Game.MergeFrom(other.Game);
      }
      if (other.JoiningPlayer != 0) {
        JoiningPlayer = other.JoiningPlayer;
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
            _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, input);
            break;
          case 10: {
            // A repeated field 1 in the input merges into the same GameDetails instead of
            // replacing it. This differs from JoiningPlayer below, where the last value wins.
            if (game_ == null) {
              Game = new global::com.zenmerix.async.GameDetails();
            }
            input.ReadMessage(Game);
            break;
          }
          case 16: {
            JoiningPlayer = input.ReadInt32();
            break;
          }
        }
      }
    }

  }

}

#endregion Designer generated code
