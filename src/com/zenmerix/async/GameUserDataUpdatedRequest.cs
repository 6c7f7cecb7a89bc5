/*
 * Carries a game id, a player id, a turn index and a repeated list of PlayerPregameData, and
 * implements the protobuf message contract to read, write, copy and compare them. Scalars follow
 * proto3 rules: zero is the default and is never written, hashed or copied by MergeFrom. As a
 * result, a zero set on purpose cannot be told apart from a field never set. Both merge paths
 * append to the user data list, while a scalar takes the last non-zero value seen. Unknown tags go
 * to _unknownFields and are written back after the known fields.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace com.zenmerix.async {

  public sealed class GameUserDataUpdatedRequest : pb::IMessage<GameUserDataUpdatedRequest> {
    private static readonly pb::MessageParser<GameUserDataUpdatedRequest> _parser = new pb::MessageParser<GameUserDataUpdatedRequest>(() => new GameUserDataUpdatedRequest());
    private pb::UnknownFieldSet _unknownFields;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pb::MessageParser<GameUserDataUpdatedRequest> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pbr::MessageDescriptor Descriptor {
      get { return global::com.zenmerix.async.AsyncReflection.Descriptor.MessageTypes[21]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public GameUserDataUpdatedRequest() {
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public GameUserDataUpdatedRequest(GameUserDataUpdatedRequest other) : this() {
      gameId_ = other.gameId_;
      playerId_ = other.playerId_;
      turnIndex_ = other.turnIndex_;
      // The list is cloned so the copy and the source change independently; the scalars above are
      // plain value copies.
      userData_ = other.userData_.Clone();
      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public GameUserDataUpdatedRequest Clone() {
      return new GameUserDataUpdatedRequest(this);
    }

    /// <summary>Field number for the "game_id" field.</summary>
    public const int GameIdFieldNumber = 1;
    /// <summary>
    /// The default 0 doubles as "not set"; no separate presence flag exists for this field or the
    /// two scalars below.
    /// </summary>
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

    /// <summary>Field number for the "user_data" field.</summary>
    public const int UserDataFieldNumber = 5;
    /// <summary>
    /// Field 5 with wire type 2 gives tag 5 &lt;&lt; 3 | 2 = 42. Numbers 1, 2, 3 and 5 are the only
    /// ones this class reads, so data under any other number falls through to _unknownFields.
    /// </summary>
    private static readonly pb::FieldCodec<global::com.zenmerix.async.PlayerPregameData> _repeated_userData_codec
        = pb::FieldCodec.ForMessage(42, global::com.zenmerix.async.PlayerPregameData.Parser);
    private readonly pbc::RepeatedField<global::com.zenmerix.async.PlayerPregameData> userData_ = new pbc::RepeatedField<global::com.zenmerix.async.PlayerPregameData>();
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public pbc::RepeatedField<global::com.zenmerix.async.PlayerPregameData> UserData {
      get { return userData_; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override bool Equals(object other) {
      return Equals(other as GameUserDataUpdatedRequest);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool Equals(GameUserDataUpdatedRequest other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      // Values are compared directly, so a field left unset and one set to zero compare equal.
      if (GameId != other.GameId) return false;
      if (PlayerId != other.PlayerId) return false;
      if (TurnIndex != other.TurnIndex) return false;
      if(!userData_.Equals(other.userData_)) return false;
      return Equals(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override int GetHashCode() {
      int hash = 1;
      // Zero values are skipped, so a default field adds nothing to the hash. This matches Equals,
      // which treats unset and zero alike.
      if (GameId != 0L) hash ^= GameId.GetHashCode();
      if (PlayerId != 0) hash ^= PlayerId.GetHashCode();
      if (TurnIndex != 0) hash ^= TurnIndex.GetHashCode();
      hash ^= userData_.GetHashCode();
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
        // Tag 8 is field 1 with wire type 0 (varint): 1 << 3 | 0 = 8. Likewise 16 is 2 << 3 for
        // PlayerId and 24 is 3 << 3 for TurnIndex.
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
      // Entries follow the scalars, each with its own tag 42 and length prefix; an empty list
      // writes nothing.
      userData_.WriteTo(output, _repeated_userData_codec);
      if (_unknownFields != null) {
        _unknownFields.WriteTo(output);
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int CalculateSize() {
      int size = 0;
      if (GameId != 0L) {
        // Each scalar costs one tag byte plus its varint length. For example, GameId = 300 needs
        // two varint bytes, giving 3.
        size += 1 + pb::CodedOutputStream.ComputeInt64Size(GameId);
      }
      if (PlayerId != 0) {
        // ComputeInt32Size returns 10 for any negative value. So PlayerId = -1 adds 1 + 10 = 11
        // bytes, whereas PlayerId = 5 adds 1 + 1 = 2.
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(PlayerId);
      }
      if (TurnIndex != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(TurnIndex);
      }
      size += userData_.CalculateSize(_repeated_userData_codec);
      if (_unknownFields != null) {
        size += _unknownFields.CalculateSize();
      }
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(GameUserDataUpdatedRequest other) {
      if (other == null) {
        return;
      }
      // A zero in other counts as unset and leaves the current value, so this merge can never
      // reset a scalar back to zero.
      if (other.GameId != 0L) {
        GameId = other.GameId;
      }
      if (other.PlayerId != 0) {
        PlayerId = other.PlayerId;
      }
      if (other.TurnIndex != 0) {
        TurnIndex = other.TurnIndex;
      }
      // Entries are appended in order and not deduplicated.
      userData_.Add(other.userData_);
      _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(pb::CodedInputStream input) {
      uint tag;
      // Fields may arrive in any order. The loop ends when ReadTag returns 0 at the end of the
      // input.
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
            // Last occurrence wins: if tag 8 appears twice, GameId keeps the second value.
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
          case 42: {
            // Each occurrence of tag 42 appends one PlayerPregameData, on top of anything already
            // in the list.
            userData_.AddEntriesFrom(input, _repeated_userData_codec);
            break;
          }
        }
      }
    }

  }

}

#endregion Designer generated code
