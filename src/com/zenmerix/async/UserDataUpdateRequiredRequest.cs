/*
 * Carries a game id, a turn index, a list of participant ints, an opaque state byte payload and a
 * pause time as a protobuf message, and converts it to and from the wire format. The scalars and
 * State are written, hashed and merged only when they are non-default. Participant is a
 * RepeatedField handed out by reference, and merging appends to it. Participant is written packed
 * under tag 34 but read from either packed (34) or unpacked (32) tags. Field number 2 is not
 * declared, so any such tag is kept among the unknown fields and written after the known ones.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace com.zenmerix.async {

  public sealed class UserDataUpdateRequiredRequest : pb::IMessage<UserDataUpdateRequiredRequest> {
    private static readonly pb::MessageParser<UserDataUpdateRequiredRequest> _parser = new pb::MessageParser<UserDataUpdateRequiredRequest>(() => new UserDataUpdateRequiredRequest());
    private pb::UnknownFieldSet _unknownFields;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pb::MessageParser<UserDataUpdateRequiredRequest> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pbr::MessageDescriptor Descriptor {
      // Index 88 must match this message's position among the message types of the AsyncReflection
      // file descriptor.
      get { return global::com.zenmerix.async.AsyncReflection.Descriptor.MessageTypes[88]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public UserDataUpdateRequiredRequest() {
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public UserDataUpdateRequiredRequest(UserDataUpdateRequiredRequest other) : this() {
      gameId_ = other.gameId_;
      turnIndex_ = other.turnIndex_;
      // The list is cloned so that edits to the copy stay out of the source.
      participant_ = other.participant_.Clone();
      // ByteString is immutable, so sharing the reference is enough.
      state_ = other.state_;
      pauseTime_ = other.pauseTime_;
      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public UserDataUpdateRequiredRequest Clone() {
      return new UserDataUpdateRequiredRequest(this);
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

    /// <summary>Field number for the "turn_index" field.</summary>
    public const int TurnIndexFieldNumber = 3;
    /// <summary>
    /// Field 3 uses tag 24, (3 &lt;&lt; 3) | 0, because field 2 is absent.
    /// </summary>
    private int turnIndex_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int TurnIndex {
      get { return turnIndex_; }
      set {
        turnIndex_ = value;
      }
    }

    /// <summary>Field number for the "participant" field.</summary>
    public const int ParticipantFieldNumber = 4;
    /// <summary>
    /// Tag 34 is field 4 with the length-delimited wire type, (4 &lt;&lt; 3) | 2, which makes the
    /// list be written in packed form.
    /// </summary>
    private static readonly pb::FieldCodec<int> _repeated_participant_codec
        = pb::FieldCodec.ForInt32(34);
    /// <summary>
    /// Readonly and never null. An empty list means no participants and writes nothing.
    /// </summary>
    private readonly pbc::RepeatedField<int> participant_ = new pbc::RepeatedField<int>();
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public pbc::RepeatedField<int> Participant {
      get { return participant_; }
    }

    /// <summary>Field number for the "state" field.</summary>
    public const int StateFieldNumber = 5;
    private pb::ByteString state_ = pb::ByteString.Empty;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public pb::ByteString State {
      get { return state_; }
      set {
        // Null is rejected with an exception. Assign ByteString.Empty to clear the field.
        state_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "pause_time" field.</summary>
    public const int PauseTimeFieldNumber = 6;
    private int pauseTime_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int PauseTime {
      get { return pauseTime_; }
      set {
        pauseTime_ = value;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override bool Equals(object other) {
      return Equals(other as UserDataUpdateRequiredRequest);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool Equals(UserDataUpdateRequiredRequest other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      if (GameId != other.GameId) return false;
      if (TurnIndex != other.TurnIndex) return false;
      // Compares the two lists element by element, so order matters.
      if(!participant_.Equals(other.participant_)) return false;
      if (State != other.State) return false;
      if (PauseTime != other.PauseTime) return false;
      return Equals(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override int GetHashCode() {
      int hash = 1;
      if (GameId != 0L) hash ^= GameId.GetHashCode();
      if (TurnIndex != 0) hash ^= TurnIndex.GetHashCode();
      // Always mixed in, since an empty list contributes a fixed value.
      hash ^= participant_.GetHashCode();
      if (State.Length != 0) hash ^= State.GetHashCode();
      if (PauseTime != 0) hash ^= PauseTime.GetHashCode();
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
      if (TurnIndex != 0) {
        output.WriteRawTag(24);
        output.WriteInt32(TurnIndex);
      }
      // Sits between fields 3 and 5 to keep field-number order. For [5, 7] it emits tag 34, length
      // 2, then one byte each for 5 and 7, four bytes in all.
      participant_.WriteTo(output, _repeated_participant_codec);
      if (State.Length != 0) {
        // Tag 42 is field 5 with the length-delimited wire type, (5 << 3) | 2.
        output.WriteRawTag(42);
        output.WriteBytes(State);
      }
      if (PauseTime != 0) {
        // Tag 48 is field 6 as a varint; a negative pause time takes ten bytes.
        output.WriteRawTag(48);
        output.WriteInt32(PauseTime);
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
      if (TurnIndex != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(TurnIndex);
      }
      // Includes the tag and length prefix of the packed run, so the total matches WriteTo. An
      // empty list adds 0.
      size += participant_.CalculateSize(_repeated_participant_codec);
      if (State.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeBytesSize(State);
      }
      if (PauseTime != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(PauseTime);
      }
      if (_unknownFields != null) {
        size += _unknownFields.CalculateSize();
      }
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(UserDataUpdateRequiredRequest other) {
      if (other == null) {
        return;
      }
      if (other.GameId != 0L) {
        GameId = other.GameId;
      }
      // Only non-zero values overwrite, so a merge cannot reset TurnIndex to 0. The same rule
      // holds for State and PauseTime.
      if (other.TurnIndex != 0) {
        TurnIndex = other.TurnIndex;
      }
      // Appends the other message's participants after the current ones and keeps any duplicates.
      participant_.Add(other.participant_);
      if (other.State.Length != 0) {
        State = other.State;
      }
      if (other.PauseTime != 0) {
        PauseTime = other.PauseTime;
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
          case 8: {
            GameId = input.ReadInt64();
            break;
          }
          case 24: {
            TurnIndex = input.ReadInt32();
            break;
          }
          // Tag 34 reads a packed run and tag 32 a single value. Either way the entries append, so
          // several runs in one stream are concatenated.
          case 34:
          case 32: {
            participant_.AddEntriesFrom(input, _repeated_participant_codec);
            break;
          }
          case 42: {
            State = input.ReadBytes();
            break;
          }
          case 48: {
            // A repeated tag 48 overwrites the field, so the last value in the stream wins.
            PauseTime = input.ReadInt32();
            break;
          }
        }
      }
    }

  }

}

#endregion Designer generated code
