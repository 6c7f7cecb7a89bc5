/*
 * Holds a protobuf message made of a 64-bit game id and three lists of 32-bit integers, and
 * converts it to and from the protobuf wire format. The static parser creates an empty instance
 * and fills it through MergeFrom(CodedInputStream), which sends each tag to its field and keeps
 * unrecognised tags in _unknownFields so that WriteTo can write them out again. CalculateSize and
 * WriteTo visit the fields in the same order and skip the same default values. A size that did not
 * match the bytes written would corrupt any length-prefixed embedding of this message.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace com.zenmerix.async {

  public sealed class PlayerPresenceUpdateRequest : pb::IMessage<PlayerPresenceUpdateRequest> {
    /// <summary>
    /// One static parser serves every caller, and its factory returns a fresh empty message, so
    /// each parse starts from defaults and never from a reused instance.
    /// </summary>
    private static readonly pb::MessageParser<PlayerPresenceUpdateRequest> _parser = new pb::MessageParser<PlayerPresenceUpdateRequest>(() => new PlayerPresenceUpdateRequest());
    /// <summary>
    /// Stays null until a parse meets an unrecognised tag or a merge brings in unknown fields,
    /// which is why every use below tests for null first.
    /// </summary>
    private pb::UnknownFieldSet _unknownFields;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pb::MessageParser<PlayerPresenceUpdateRequest> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pbr::MessageDescriptor Descriptor {
      // Picks the descriptor at position 33 of AsyncReflection's message list, so this index must
      // match where the message sits in that list.
      get { return global::com.zenmerix.async.AsyncReflection.Descriptor.MessageTypes[33]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public PlayerPresenceUpdateRequest() {
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public PlayerPresenceUpdateRequest(PlayerPresenceUpdateRequest other) : this() {
      gameId_ = other.gameId_;
      // Each list is cloned rather than shared, so later adds to one message's Present, Absent or
      // InGame leave the other message unchanged.
      present_ = other.present_.Clone();
      absent_ = other.absent_.Clone();
      inGame_ = other.inGame_.Clone();
      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public PlayerPresenceUpdateRequest Clone() {
      return new PlayerPresenceUpdateRequest(this);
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

    /// <summary>Field number for the "present" field.</summary>
    public const int PresentFieldNumber = 2;
    /// <summary>
    /// Tag 18 is field 2 with wire type 2, so Present is written packed: one length-prefixed block
    /// of varints instead of a tag before every value.
    /// </summary>
    private static readonly pb::FieldCodec<int> _repeated_present_codec
        = pb::FieldCodec.ForInt32(18);
    private readonly pbc::RepeatedField<int> present_ = new pbc::RepeatedField<int>();
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public pbc::RepeatedField<int> Present {
      get { return present_; }
    }

    /// <summary>Field number for the "absent" field.</summary>
    public const int AbsentFieldNumber = 3;
    private static readonly pb::FieldCodec<int> _repeated_absent_codec
        = pb::FieldCodec.ForInt32(26);
    private readonly pbc::RepeatedField<int> absent_ = new pbc::RepeatedField<int>();
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public pbc::RepeatedField<int> Absent {
      get { return absent_; }
    }

    /// <summary>Field number for the "in_game" field.</summary>
    public const int InGameFieldNumber = 4;
    private static readonly pb::FieldCodec<int> _repeated_inGame_codec
        = pb::FieldCodec.ForInt32(34);
    private readonly pbc::RepeatedField<int> inGame_ = new pbc::RepeatedField<int>();
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public pbc::RepeatedField<int> InGame {
      get { return inGame_; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override bool Equals(object other) {
      return Equals(other as PlayerPresenceUpdateRequest);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool Equals(PlayerPresenceUpdateRequest other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      if (GameId != other.GameId) return false;
      // RepeatedField equality compares count and elements in order, so [1, 2] and [2, 1] are
      // unequal.
      if(!present_.Equals(other.present_)) return false;
      if(!absent_.Equals(other.absent_)) return false;
      if(!inGame_.Equals(other.inGame_)) return false;
      return Equals(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override int GetHashCode() {
      int hash = 1;
      // A zero GameId is left out of the hash, which matches WriteTo leaving it off the wire.
      if (GameId != 0L) hash ^= GameId.GetHashCode();
      hash ^= present_.GetHashCode();
      hash ^= absent_.GetHashCode();
      hash ^= inGame_.GetHashCode();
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
      // Tag 8 is field 1 as a varint; a GameId of 0 writes nothing, and a reader that sees no tag
      // 8 keeps its default of 0.
      if (GameId != 0L) {
        output.WriteRawTag(8);
        output.WriteInt64(GameId);
      }
      // An empty list writes nothing; Present [1, 300] writes tag 0x12, length 3, then 0x01 and
      // 0xAC 0x02.
      present_.WriteTo(output, _repeated_present_codec);
      absent_.WriteTo(output, _repeated_absent_codec);
      inGame_.WriteTo(output, _repeated_inGame_codec);
      if (_unknownFields != null) {
        _unknownFields.WriteTo(output);
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int CalculateSize() {
      int size = 0;
      if (GameId != 0L) {
        // One byte for tag 8 plus the varint length of GameId; a negative long always takes 10
        // bytes.
        size += 1 + pb::CodedOutputStream.ComputeInt64Size(GameId);
      }
      size += present_.CalculateSize(_repeated_present_codec);
      size += absent_.CalculateSize(_repeated_absent_codec);
      size += inGame_.CalculateSize(_repeated_inGame_codec);
      if (_unknownFields != null) {
        size += _unknownFields.CalculateSize();
      }
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(PlayerPresenceUpdateRequest other) {
      if (other == null) {
        return;
      }
      // A non-zero GameId in other overwrites ours, and a zero leaves ours unchanged.
      if (other.GameId != 0L) {
        GameId = other.GameId;
      }
      // Lists are appended, not replaced, so merging Present [1] into Present [1] gives [1, 1].
      present_.Add(other.present_);
      absent_.Add(other.absent_);
      inGame_.Add(other.inGame_);
      _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(pb::CodedInputStream input) {
      uint tag;
      while ((tag = input.ReadTag()) != 0) {
      // Wire type 4 marks the end of a group, so returning here gives control back to the caller
      // that is reading the enclosing group.
      if ((tag & 7) == 4) {
        // Abort on any end group tag.
        return;
      }
      switch(tag) {
          default:
            // Unrecognised tags are stored with their bytes rather than dropped, so a message that
            // is parsed and written again keeps fields this class does not declare.
            _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, input);
            break;
          case 8: {
            // A repeated tag 8 overwrites the earlier value, so the last GameId on the wire wins.
            GameId = input.ReadInt64();
            break;
          }
          // Tag 18 is the packed form and tag 16 is a single unpacked varint; AddEntriesFrom
          // accepts either, so data from a writer that does not pack still fills the same list.
          case 18:
          case 16: {
            present_.AddEntriesFrom(input, _repeated_present_codec);
            break;
          }
          case 26:
          case 24: {
            absent_.AddEntriesFrom(input, _repeated_absent_codec);
            break;
          }
          case 34:
          case 32: {
            inGame_.AddEntriesFrom(input, _repeated_inGame_codec);
            break;
          }
        }
      }
    }

  }

}

#endregion Designer generated code
