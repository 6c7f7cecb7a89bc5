/*
 * Reports an integer progress value for a set of player ids in one game, and reads and writes it
 * in the protobuf wire format. MergeFrom(CodedInputStream) fills an instance from tags, appending
 * every player id it meets and overwriting the scalar fields. WriteTo and CalculateSize handle the
 * same fields in the same order with the same default checks, so their results agree. Unrecognised
 * fields are held in _unknownFields and written back out unchanged. The copy constructor clones
 * the id list, so copies never share it.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace com.zenmerix.async {

  public sealed class PlayerIdleProgressRequest : pb::IMessage<PlayerIdleProgressRequest> {
    private static readonly pb::MessageParser<PlayerIdleProgressRequest> _parser = new pb::MessageParser<PlayerIdleProgressRequest>(() => new PlayerIdleProgressRequest());
    private pb::UnknownFieldSet _unknownFields;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pb::MessageParser<PlayerIdleProgressRequest> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pbr::MessageDescriptor Descriptor {
      // Position 30 in AsyncReflection's message list identifies this message, so it depends on
      // that list's order.
      get { return global::com.zenmerix.async.AsyncReflection.Descriptor.MessageTypes[30]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public PlayerIdleProgressRequest() {
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public PlayerIdleProgressRequest(PlayerIdleProgressRequest other) : this() {
      gameId_ = other.gameId_;
      // Cloning gives the copy its own list; GameId and Progress are plain values.
      playerIds_ = other.playerIds_.Clone();
      progress_ = other.progress_;
      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public PlayerIdleProgressRequest Clone() {
      return new PlayerIdleProgressRequest(this);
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

    /// <summary>Field number for the "player_ids" field.</summary>
    public const int PlayerIdsFieldNumber = 2;
    /// <summary>
    /// Tag 18 is field 2 with wire type 2 (2 &lt;&lt; 3 | 2), so the player ids are written packed
    /// into one length-delimited block.
    /// </summary>
    private static readonly pb::FieldCodec<int> _repeated_playerIds_codec
        = pb::FieldCodec.ForInt32(18);
    /// <summary>
    /// Readonly, so the list object is fixed for the life of the message and callers can only
    /// change its contents.
    /// </summary>
    private readonly pbc::RepeatedField<int> playerIds_ = new pbc::RepeatedField<int>();
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public pbc::RepeatedField<int> PlayerIds {
      get { return playerIds_; }
    }

    /// <summary>Field number for the "progress" field.</summary>
    public const int ProgressFieldNumber = 3;
    private int progress_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int Progress {
      get { return progress_; }
      set {
        progress_ = value;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override bool Equals(object other) {
      return Equals(other as PlayerIdleProgressRequest);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool Equals(PlayerIdleProgressRequest other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      if (GameId != other.GameId) return false;
      // The lists must hold the same ids in the same order to be equal; duplicates count.
      if(!playerIds_.Equals(other.playerIds_)) return false;
      if (Progress != other.Progress) return false;
      return Equals(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override int GetHashCode() {
      int hash = 1;
      if (GameId != 0L) hash ^= GameId.GetHashCode();
      // The list is always folded in, even when empty, because RepeatedField supplies its own
      // hash.
      hash ^= playerIds_.GetHashCode();
      if (Progress != 0) hash ^= Progress.GetHashCode();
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
      // Written between GameId and Progress to keep field-number order; an empty list writes
      // nothing.
      playerIds_.WriteTo(output, _repeated_playerIds_codec);
      if (Progress != 0) {
        // Tag 24 is field 3 as a varint. Negative int32 values are sign-extended to 64 bits on the
        // wire, so they take ten bytes.
        output.WriteRawTag(24);
        output.WriteInt32(Progress);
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
      size += playerIds_.CalculateSize(_repeated_playerIds_codec);
      if (Progress != 0) {
        // For example, Progress 5 costs 2 bytes with its tag, while Progress -1 costs 11.
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(Progress);
      }
      if (_unknownFields != null) {
        size += _unknownFields.CalculateSize();
      }
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(PlayerIdleProgressRequest other) {
      if (other == null) {
        return;
      }
      if (other.GameId != 0L) {
        GameId = other.GameId;
      }
      // Ids are appended without removing duplicates, so merging two requests naming the same
      // player yields that id twice.
      playerIds_.Add(other.playerIds_);
      // A zero Progress in the source cannot overwrite a non-zero value here.
      if (other.Progress != 0) {
        Progress = other.Progress;
      }
      _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(pb::CodedInputStream input) {
      uint tag;
      // The loop stops when ReadTag returns 0, at the end of the input or of the current length
      // limit.
      while ((tag = input.ReadTag()) != 0) {
      if ((tag & 7) == 4) {
        // Abort on any end group tag.
        return;
      }
      switch(tag) {
          default:
            // Unrecognised tags are kept in _unknownFields rather than being discarded.
            _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, input);
            break;
          case 8: {
            GameId = input.ReadInt64();
            break;
          }
          // Accepts the packed encoding (18) and the one-id-per-tag encoding (16) alike.
          case 18:
          case 16: {
            playerIds_.AddEntriesFrom(input, _repeated_playerIds_codec);
            break;
          }
          case 24: {
            Progress = input.ReadInt32();
            break;
          }
        }
      }
    }

  }

}

#endregion Designer generated code
