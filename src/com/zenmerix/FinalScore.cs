/*
 * Protobuf message with three int32 fields, a player id, a rank and a score, as fields 1 to 3.
 * Each is a varint under its own tag; zero is the proto3 default, so zero values are never
 * written, never hashed and never merged over existing ones. Unknown fields are preserved, and the
 * descriptor is GameReflection's eighth registered type.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace com.zenmerix {

  public sealed class FinalScore : pb::IMessage<FinalScore> {
    private static readonly pb::MessageParser<FinalScore> _parser = new pb::MessageParser<FinalScore>(() => new FinalScore());
    private pb::UnknownFieldSet _unknownFields;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pb::MessageParser<FinalScore> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pbr::MessageDescriptor Descriptor {
      // Index 7 follows FinalScore's place in GameReflection's type list.
      get { return global::com.zenmerix.GameReflection.Descriptor.MessageTypes[7]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public FinalScore() {
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public FinalScore(FinalScore other) : this() {
      // All fields are value types, so plain assignment makes an independent copy.
      playerId_ = other.playerId_;
      gameRank_ = other.gameRank_;
      gameScore_ = other.gameScore_;
      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public FinalScore Clone() {
      return new FinalScore(this);
    }

    /// <summary>Field number for the "player_id" field.</summary>
    public const int PlayerIdFieldNumber = 1;
    /// <summary>
    /// Zero means unset as well as zero: a rank or score of 0 can't be told apart from a missing
    /// one on the wire.
    /// </summary>
    private int playerId_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int PlayerId {
      get { return playerId_; }
      set {
        // No range check: any int32, negatives included, is accepted.
        playerId_ = value;
      }
    }

    /// <summary>Field number for the "game_rank" field.</summary>
    public const int GameRankFieldNumber = 2;
    private int gameRank_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int GameRank {
      get { return gameRank_; }
      set {
        gameRank_ = value;
      }
    }

    /// <summary>Field number for the "game_score" field.</summary>
    public const int GameScoreFieldNumber = 3;
    private int gameScore_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int GameScore {
      get { return gameScore_; }
      set {
        gameScore_ = value;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override bool Equals(object other) {
      return Equals(other as FinalScore);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool Equals(FinalScore other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      if (PlayerId != other.PlayerId) return false;
      if (GameRank != other.GameRank) return false;
      if (GameScore != other.GameScore) return false;
      return Equals(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override int GetHashCode() {
      int hash = 1;
      // Zero fields are skipped to match their omission on the wire. Because the parts are XORed
      // and an int hashes to itself, rank 5 with score 9 and rank 9 with score 5 hash alike;
      // Equals still tells them apart.
      if (PlayerId != 0) hash ^= PlayerId.GetHashCode();
      if (GameRank != 0) hash ^= GameRank.GetHashCode();
      if (GameScore != 0) hash ^= GameScore.GetHashCode();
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
      if (PlayerId != 0) {
        // Tags 8, 16 and 24 are field numbers 1, 2 and 3 shifted left three bits with wire type 0,
        // varint.
        output.WriteRawTag(8);
        // Negative values are written as ten-byte varints, since an int32 is sign-extended to 64
        // bits.
        output.WriteInt32(PlayerId);
      }
      if (GameRank != 0) {
        output.WriteRawTag(16);
        output.WriteInt32(GameRank);
      }
      if (GameScore != 0) {
        output.WriteRawTag(24);
        output.WriteInt32(GameScore);
      }
      if (_unknownFields != null) {
        _unknownFields.WriteTo(output);
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int CalculateSize() {
      int size = 0;
      if (PlayerId != 0) {
        // One tag byte plus the varint: a score of 300 needs two varint bytes, so it costs 3.
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(PlayerId);
      }
      if (GameRank != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(GameRank);
      }
      if (GameScore != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(GameScore);
      }
      if (_unknownFields != null) {
        size += _unknownFields.CalculateSize();
      }
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(FinalScore other) {
      if (other == null) {
        return;
      }
      // Only nonzero fields overwrite, so merging a message whose score is 0 can't reset a score
      // here.
      if (other.PlayerId != 0) {
        PlayerId = other.PlayerId;
      }
      if (other.GameRank != 0) {
        GameRank = other.GameRank;
      }
      if (other.GameScore != 0) {
        GameScore = other.GameScore;
      }
      _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(pb::CodedInputStream input) {
      uint tag;
      while ((tag = input.ReadTag()) != 0) {
      // Wire type 4 closes a group and ends reading of this message.
      if ((tag & 7) == 4) {
        // Abort on any end group tag.
        return;
      }
      switch(tag) {
          default:
            // Unrecognised tags are kept as unknown fields rather than failing, and so are these
            // fields if they arrive with another wire type.
            _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, input);
            break;
          case 8: {
            // A repeated tag overwrites, so the last value read for each field wins.
            PlayerId = input.ReadInt32();
            break;
          }
          case 16: {
            GameRank = input.ReadInt32();
            break;
          }
          case 24: {
            GameScore = input.ReadInt32();
            break;
          }
        }
      }
    }

  }

}

#endregion Designer generated code
