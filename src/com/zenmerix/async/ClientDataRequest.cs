/*
 * Holds a game id, an opaque byte payload, an optional sender Player and a present-players-only
 * flag, and converts them to and from the protobuf wire format. Reading enters through Parser or
 * MergeFrom(CodedInputStream), which dispatch on each tag to the matching field and keep anything
 * unrecognised in _unknownFields. Writing uses CalculateSize and WriteTo, which walk the same
 * fields in field-number order and must stay in step with each other. Every path treats a field
 * still at 0, empty, false or null as absent: it is not written, not hashed and not copied by a
 * merge.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace com.zenmerix.async {

  public sealed class ClientDataRequest : pb::IMessage<ClientDataRequest> {
    /// <summary>
    /// Shared by every parse through Parser; the factory hands each parse a fresh, empty instance
    /// to merge the input into.
    /// </summary>
    private static readonly pb::MessageParser<ClientDataRequest> _parser = new pb::MessageParser<ClientDataRequest>(() => new ClientDataRequest());
    /// <summary>
    /// Stays null until a parse meets an unrecognised tag or a merge brings some in; kept so those
    /// fields are written back out unchanged.
    /// </summary>
    private pb::UnknownFieldSet _unknownFields;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pb::MessageParser<ClientDataRequest> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pbr::MessageDescriptor Descriptor {
      // Finds this type by its position in the descriptor list built by AsyncReflection, so the
      // index must follow the order of message types there.
      get { return global::com.zenmerix.async.AsyncReflection.Descriptor.MessageTypes[23]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public ClientDataRequest() {
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public ClientDataRequest(ClientDataRequest other) : this() {
      gameId_ = other.gameId_;
      data_ = other.data_;
      // Sender is deep-cloned so edits to the copy's Player never reach the original, and a null
      // sender stays null; Data shares the same ByteString reference.
      sender_ = other.sender_ != null ? other.sender_.Clone() : null;
      presentPlayersOnly_ = other.presentPlayersOnly_;
      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public ClientDataRequest Clone() {
      return new ClientDataRequest(this);
    }

    /// <summary>Field number for the "game_id" field.</summary>
    public const int GameIdFieldNumber = 1;
    private long gameId_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public long GameId {
      get { return gameId_; }
      set {
        gameId_ = value;
      }
    }

    /// <summary>Field number for the "data" field.</summary>
    public const int DataFieldNumber = 2;
    private pb::ByteString data_ = pb::ByteString.Empty;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public pb::ByteString Data {
      get { return data_; }
      set {
        // Null is rejected, which is why the Length checks elsewhere need no null guard; assign
        // ByteString.Empty to clear the payload.
        data_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "sender" field.</summary>
    public const int SenderFieldNumber = 3;
    private global::com.zenmerix.Player sender_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public global::com.zenmerix.Player Sender {
      get { return sender_; }
      set {
        sender_ = value;
      }
    }

    /// <summary>Field number for the "present_players_only" field.</summary>
    public const int PresentPlayersOnlyFieldNumber = 4;
    private bool presentPlayersOnly_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool PresentPlayersOnly {
      get { return presentPlayersOnly_; }
      set {
        presentPlayersOnly_ = value;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override bool Equals(object other) {
      return Equals(other as ClientDataRequest);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool Equals(ClientDataRequest other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      if (GameId != other.GameId) return false;
      // ByteString's != compares contents, so two distinct ByteString objects holding the same
      // bytes count as equal.
      if (Data != other.Data) return false;
      // object.Equals treats two null senders as equal and one null sender as unequal, and only
      // calls Player.Equals when both are present.
      if (!object.Equals(Sender, other.Sender)) return false;
      if (PresentPlayersOnly != other.PresentPlayersOnly) return false;
      return Equals(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override int GetHashCode() {
      int hash = 1;
      // Starts from 1 and XORs in only non-default fields, matching Equals: a message with GameId
      // 0 hashes the same as one where GameId was never set.
      if (GameId != 0L) hash ^= GameId.GetHashCode();
      if (Data.Length != 0) hash ^= Data.GetHashCode();
      if (sender_ != null) hash ^= Sender.GetHashCode();
      if (PresentPlayersOnly != false) hash ^= PresentPlayersOnly.GetHashCode();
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
      if (GameId != 0L) {
        // Tag 8 is field 1 with varint wire type (1 << 3 | 0); a zero GameId writes nothing, so a
        // reader gets 0 either way.
        output.WriteRawTag(8);
        output.WriteInt64(GameId);
      }
      if (Data.Length != 0) {
        // Tag 18 is field 2 with length-delimited wire type; WriteBytes emits the length and then
        // the raw bytes.
        output.WriteRawTag(18);
        output.WriteBytes(Data);
      }
      if (sender_ != null) {
        // Tag 26 is field 3, length-delimited; the nested Player is written with its own size
        // prefix.
        output.WriteRawTag(26);
        output.WriteMessage(Sender);
      }
      if (PresentPlayersOnly != false) {
        output.WriteRawTag(32);
        output.WriteBool(PresentPlayersOnly);
      }
      if (_unknownFields != null) {
        _unknownFields.WriteTo(output);
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int CalculateSize() {
      int size = 0;
      if (GameId != 0L) {
        // For GameId 300 the varint needs 2 bytes, so this adds 1 + 2 = 3; this sum must match
        // what WriteTo emits byte for byte.
        size += 1 + pb::CodedOutputStream.ComputeInt64Size(GameId);
      }
      if (Data.Length != 0) {
        // A 5-byte Data adds 1 tag byte, 1 length byte and 5 payload bytes, 7 in all.
        size += 1 + pb::CodedOutputStream.ComputeBytesSize(Data);
      }
      if (sender_ != null) {
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(Sender);
      }
      if (PresentPlayersOnly != false) {
        // One tag byte plus the single byte a bool varint always takes.
        size += 1 + 1;
      }
      if (_unknownFields != null) {
        size += _unknownFields.CalculateSize();
      }
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(ClientDataRequest other) {
      if (other == null) {
        return;
      }
      if (other.GameId != 0L) {
        // Values are copied only when non-default, so a merge can set GameId but never reset it to
        // 0.
        GameId = other.GameId;
      }
      if (other.Data.Length != 0) {
        Data = other.Data;
      }
      if (other.sender_ != null) {
        // A present other.Sender is merged field by field into the existing Player instead of
        // replacing it, creating an empty Player first when none exists.
        if (sender_ == null) {
          Sender = new global::com.zenmerix.Player();
        }
        Sender.MergeFrom(other.Sender);
      }
      if (other.PresentPlayersOnly != false) {
        PresentPlayersOnly = other.PresentPlayersOnly;
      }
      _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(pb::CodedInputStream input) {
      uint tag;
      // ReadTag returns 0 at the end of the input or of the current length limit, which ends the
      // loop.
      while ((tag = input.ReadTag()) != 0) {
      // The low three bits hold the wire type, and 4 marks an end-group tag; returning leaves it
      // for the caller that opened the group.
      if ((tag & 7) == 4) {
        // Abort on any end group tag.
        return;
      }
      switch(tag) {
          default:
            // Any tag not listed, including a known field number sent with an unexpected wire
            // type, is stored verbatim in _unknownFields.
            _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, input);
            break;
          case 8: {
            GameId = input.ReadInt64();
            break;
          }
          case 18: {
            Data = input.ReadBytes();
            break;
          }
          case 26: {
            // When field 3 appears more than once on the wire, later occurrences merge into the
            // Player already read rather than replacing it.
            if (sender_ == null) {
              Sender = new global::com.zenmerix.Player();
            }
            input.ReadMessage(Sender);
            break;
          }
          case 32: {
            PresentPlayersOnly = input.ReadBool();
            break;
          }
        }
      }
    }

  }

}

#endregion Designer generated code
