/*
 * Carries a game id, a player id, a turn index, a byte payload and a boolean flag as a protocol
 * buffer message, plus any unrecognised fields. MergeFrom(CodedInputStream) maps tags 8 to 40 onto
 * fields 1 to 5. WriteTo emits each field only when it differs from its default (zero, empty bytes
 * or false), in field-number order, and CalculateSize repeats those same checks. The payload is an
 * immutable ByteString whose contents are never looked into here; it is only stored, compared,
 * sized and copied.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace com.zenmerix.async {

  public sealed class ActionInterruptedRequest : pb::IMessage<ActionInterruptedRequest> {
    private static readonly pb::MessageParser<ActionInterruptedRequest> _parser = new pb::MessageParser<ActionInterruptedRequest>(() => new ActionInterruptedRequest());
    private pb::UnknownFieldSet _unknownFields;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pb::MessageParser<ActionInterruptedRequest> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pbr::MessageDescriptor Descriptor {
      get { return global::com.zenmerix.async.AsyncReflection.Descriptor.MessageTypes[92]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public ActionInterruptedRequest() {
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public ActionInterruptedRequest(ActionInterruptedRequest other) : this() {
      gameId_ = other.gameId_;
      playerId_ = other.playerId_;
      turnIndex_ = other.turnIndex_;
      // ByteString is immutable, so the copy can share the same instance and neither message can
      // alter the other's payload.
      interruptionData_ = other.interruptionData_;
      noMoreInterruption_ = other.noMoreInterruption_;
      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public ActionInterruptedRequest Clone() {
      return new ActionInterruptedRequest(this);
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

    /// <summary>Field number for the "player_id" field.</summary>
    public const int PlayerIdFieldNumber = 2;
    private int playerId_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int PlayerId {
      get { return playerId_; }
      set {
        playerId_ = value;
      }
    }

    /// <summary>Field number for the "turn_index" field.</summary>
    public const int TurnIndexFieldNumber = 3;
    private int turnIndex_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int TurnIndex {
      get { return turnIndex_; }
      set {
        turnIndex_ = value;
      }
    }

    /// <summary>Field number for the "interruption_data" field.</summary>
    public const int InterruptionDataFieldNumber = 4;
    /// <summary>
    /// Starts as the empty ByteString rather than null, so the Length checks below need no null
    /// test; the setter keeps this true by rejecting null with an ArgumentNullException.
    /// </summary>
    private pb::ByteString interruptionData_ = pb::ByteString.Empty;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public pb::ByteString InterruptionData {
      get { return interruptionData_; }
      set {
        interruptionData_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "no_more_interruption" field.</summary>
    public const int NoMoreInterruptionFieldNumber = 5;
    /// <summary>
    /// False is the default and is never written, so on the wire only true is ever seen for this
    /// flag.
    /// </summary>
    private bool noMoreInterruption_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool NoMoreInterruption {
      get { return noMoreInterruption_; }
      set {
        noMoreInterruption_ = value;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override bool Equals(object other) {
      return Equals(other as ActionInterruptedRequest);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool Equals(ActionInterruptedRequest other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      if (GameId != other.GameId) return false;
      if (PlayerId != other.PlayerId) return false;
      if (TurnIndex != other.TurnIndex) return false;
      // ByteString overloads != to compare contents, so two payloads holding the same bytes are
      // equal even when they are different instances.
      if (InterruptionData != other.InterruptionData) return false;
      if (NoMoreInterruption != other.NoMoreInterruption) return false;
      return Equals(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override int GetHashCode() {
      int hash = 1;
      if (GameId != 0L) hash ^= GameId.GetHashCode();
      if (PlayerId != 0) hash ^= PlayerId.GetHashCode();
      if (TurnIndex != 0) hash ^= TurnIndex.GetHashCode();
      // An empty payload is skipped, so a message with every field at its default hashes to 1.
      if (InterruptionData.Length != 0) hash ^= InterruptionData.GetHashCode();
      if (NoMoreInterruption != false) hash ^= NoMoreInterruption.GetHashCode();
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
        output.WriteRawTag(8);
        output.WriteInt64(GameId);
      }
      if (PlayerId != 0) {
        output.WriteRawTag(16);
        output.WriteInt32(PlayerId);
      }
      if (TurnIndex != 0) {
        output.WriteRawTag(24);
        output.WriteInt32(TurnIndex);
      }
      if (InterruptionData.Length != 0) {
        // Tag 34 is field 4 with wire type 2 (length-delimited): WriteBytes writes the byte count
        // as a varint and then the bytes themselves.
        output.WriteRawTag(34);
        output.WriteBytes(InterruptionData);
      }
      if (NoMoreInterruption != false) {
        output.WriteRawTag(40);
        // Tag 40 is field 5 as a varint; this branch only runs for true, so the value byte is
        // always 1.
        output.WriteBool(NoMoreInterruption);
      }
      if (_unknownFields != null) {
        _unknownFields.WriteTo(output);
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int CalculateSize() {
      int size = 0;
      if (GameId != 0L) {
        size += 1 + pb::CodedOutputStream.ComputeInt64Size(GameId);
      }
      if (PlayerId != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(PlayerId);
      }
      if (TurnIndex != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(TurnIndex);
      }
      if (InterruptionData.Length != 0) {
        // ComputeBytesSize counts the length prefix plus the data, so a 200-byte payload costs 1
        // tag byte + 2 length bytes + 200 = 203.
        size += 1 + pb::CodedOutputStream.ComputeBytesSize(InterruptionData);
      }
      if (NoMoreInterruption != false) {
        // A bool is always a one-byte varint, so the field costs a fixed 1 tag byte plus 1 value
        // byte.
        size += 1 + 1;
      }
      if (_unknownFields != null) {
        size += _unknownFields.CalculateSize();
      }
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(ActionInterruptedRequest other) {
      if (other == null) {
        return;
      }
      if (other.GameId != 0L) {
        GameId = other.GameId;
      }
      if (other.PlayerId != 0) {
        PlayerId = other.PlayerId;
      }
      if (other.TurnIndex != 0) {
        TurnIndex = other.TurnIndex;
      }
      // An empty source payload never replaces a non-empty one, and a false source flag never
      // clears a true one; once merged in as true, NoMoreInterruption stays true through later
      // merges.
      if (other.InterruptionData.Length != 0) {
        InterruptionData = other.InterruptionData;
      }
      if (other.NoMoreInterruption != false) {
        NoMoreInterruption = other.NoMoreInterruption;
      }
      _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(pb::CodedInputStream input) {
      uint tag;
      while ((tag = input.ReadTag()) != 0) {
      // Wire type 4 marks the end of a group; returning hands the rest of the stream back to the
      // reader of the enclosing group.
      if ((tag & 7) == 4) {
        // Abort on any end group tag.
        return;
      }
      switch(tag) {
          default:
            _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, input);
            break;
          case 8: {
            GameId = input.ReadInt64();
            break;
          }
          case 16: {
            PlayerId = input.ReadInt32();
            break;
          }
          case 24: {
            TurnIndex = input.ReadInt32();
            break;
          }
          case 34: {
            // If tag 34 appears more than once, the later payload replaces the earlier one; bytes
            // are not appended.
            InterruptionData = input.ReadBytes();
            break;
          }
          case 40: {
            NoMoreInterruption = input.ReadBool();
            break;
          }
        }
      }
    }

  }

}

#endregion Designer generated code
