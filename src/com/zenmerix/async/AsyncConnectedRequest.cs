/*
 * Announces an established connection by carrying two optional sub-messages in a protobuf message:
 * a Session as field 1 and a Player as field 2. Each field is null until it is set or read, and
 * every method treats null as absent. WriteTo emits the fields in field-number order, with lengths
 * computed the same way CalculateSize computes them. Parsing through Parser runs
 * MergeFrom(CodedInputStream), which builds or reuses the sub-messages and keeps unrecognised
 * fields so they can be written again. Player comes from the com.zenmerix namespace, not
 * com.zenmerix.async.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace com.zenmerix.async {

  public sealed class AsyncConnectedRequest : pb::IMessage<AsyncConnectedRequest> {
    private static readonly pb::MessageParser<AsyncConnectedRequest> _parser = new pb::MessageParser<AsyncConnectedRequest>(() => new AsyncConnectedRequest());
    private pb::UnknownFieldSet _unknownFields;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pb::MessageParser<AsyncConnectedRequest> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pbr::MessageDescriptor Descriptor {
      // The descriptor is found by position in AsyncReflection's message list, so this index must
      // match that list's order.
      get { return global::com.zenmerix.async.AsyncReflection.Descriptor.MessageTypes[10]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public AsyncConnectedRequest() {
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public AsyncConnectedRequest(AsyncConnectedRequest other) : this() {
      // Both sub-messages are deep-copied independently, so mutating the clone's Session or Player
      // leaves the source unchanged.
      session_ = other.session_ != null ? other.session_.Clone() : null;
      player_ = other.player_ != null ? other.player_.Clone() : null;
      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public AsyncConnectedRequest Clone() {
      return new AsyncConnectedRequest(this);
    }

    /// <summary>Field number for the "session" field.</summary>
    public const int SessionFieldNumber = 1;
    /// <summary>
    /// Null means no session was supplied, and nothing is written for field 1.
    /// </summary>
    private global::com.zenmerix.async.Session session_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public global::com.zenmerix.async.Session Session {
      get { return session_; }
      set {
        session_ = value;
      }
    }

    /// <summary>Field number for the "player" field.</summary>
    public const int PlayerFieldNumber = 2;
    /// <summary>
    /// Null means no player was supplied, and nothing is written for field 2.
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
      return Equals(other as AsyncConnectedRequest);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool Equals(AsyncConnectedRequest other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      // Both fields must match. object.Equals handles null on either side before comparing the
      // sub-messages by value.
      if (!object.Equals(Session, other.Session)) return false;
      if (!object.Equals(Player, other.Player)) return false;
      return Equals(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override int GetHashCode() {
      int hash = 1;
      // The hash is an XOR of the hashes of the fields that are set, so an empty message hashes to
      // 1 unless unknown fields exist.
      if (session_ != null) hash ^= Session.GetHashCode();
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
      if (session_ != null) {
        // Tag 10 is field 1 with the length-delimited wire type: a length prefix followed by the
        // Session bytes.
        output.WriteRawTag(10);
        output.WriteMessage(Session);
      }
      if (player_ != null) {
        // Tag 18 is field 2 with the length-delimited wire type, carrying the Player the same way.
        output.WriteRawTag(18);
        output.WriteMessage(Player);
      }
      if (_unknownFields != null) {
        _unknownFields.WriteTo(output);
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int CalculateSize() {
      int size = 0;
      if (session_ != null) {
        // Each set field costs one tag byte plus ComputeMessageSize, which already includes the
        // length prefix. A 3-byte session and a 4-byte player give (1 + 1 + 3) + (1 + 1 + 4) = 11.
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(Session);
      }
      if (player_ != null) {
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(Player);
      }
      if (_unknownFields != null) {
        size += _unknownFields.CalculateSize();
      }
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(AsyncConnectedRequest other) {
      if (other == null) {
        return;
      }
      // Each field is merged separately. A field missing locally is created fresh and then filled
      // from the source, so no instance is shared; a null source field changes nothing.
      if (other.session_ != null) {
        if (session_ == null) {
          Session = new global::com.zenmerix.async.Session();
        }
        Session.MergeFrom(other.Session);
      }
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
      // The loop ends when ReadTag returns 0, at the end of the input or of the current length
      // limit.
      while ((tag = input.ReadTag()) != 0) {
      // An end-group tag ends this message's reading and returns to the enclosing group.
      if ((tag & 7) == 4) {
        // Abort on any end group tag.
        return;
      }
      switch(tag) {
          default:
            // Any tag other than 10 or 18 is kept as an unknown field.
            _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, input);
            break;
          case 10: {
            // A repeated field 1 merges into the existing Session.
            if (session_ == null) {
              Session = new global::com.zenmerix.async.Session();
            }
            input.ReadMessage(Session);
            break;
          }
          case 18: {
            // A repeated field 2 merges into the existing Player in the same way.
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
