/*
 * Records that a player forfeited a game, as a Protocol Buffers message with a 64-bit game id, a
 * 32-bit player id and an aborted flag. MergeFrom(CodedInputStream) fills it from tags 8, 16 and
 * 24. WriteTo writes the non-default fields back in the same order, and CalculateSize must agree
 * with WriteTo byte for byte. Zero and false count as absent throughout, so a message with all
 * three at their defaults and no unknown fields serialises to zero bytes.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace com.zenmerix.async {

  public sealed class GameForfeitedRequest : pb::IMessage<GameForfeitedRequest> {
    private static readonly pb::MessageParser<GameForfeitedRequest> _parser = new pb::MessageParser<GameForfeitedRequest>(() => new GameForfeitedRequest());
    private pb::UnknownFieldSet _unknownFields;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pb::MessageParser<GameForfeitedRequest> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pbr::MessageDescriptor Descriptor {
      // Index 40 selects this message's descriptor from the shared file descriptor's message list
      // and must match its position there.
      get { return global::com.zenmerix.async.AsyncReflection.Descriptor.MessageTypes[40]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public GameForfeitedRequest() {
    }

    /// <summary>
    /// All three fields are value types, so assigning them is a full copy; only the unknown-field
    /// set needs cloning to stay independent.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public GameForfeitedRequest(GameForfeitedRequest other) : this() {
      gameId_ = other.gameId_;
      playerId_ = other.playerId_;
      aborted_ = other.aborted_;
      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public GameForfeitedRequest Clone() {
      return new GameForfeitedRequest(this);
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

    /// <summary>Field number for the "aborted" field.</summary>
    public const int AbortedFieldNumber = 3;
    private bool aborted_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool Aborted {
      get { return aborted_; }
      set {
        aborted_ = value;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override bool Equals(object other) {
      return Equals(other as GameForfeitedRequest);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool Equals(GameForfeitedRequest other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      if (GameId != other.GameId) return false;
      if (PlayerId != other.PlayerId) return false;
      if (Aborted != other.Aborted) return false;
      return Equals(_unknownFields, other._unknownFields);
    }

    /// <summary>
    /// XORs only non-default fields into a seed of 1, matching the fields Equals checks, so equal
    /// messages hash equally.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override int GetHashCode() {
      int hash = 1;
      if (GameId != 0L) hash ^= GameId.GetHashCode();
      if (PlayerId != 0) hash ^= PlayerId.GetHashCode();
      if (Aborted != false) hash ^= Aborted.GetHashCode();
      if (_unknownFields != null) {
        hash ^= _unknownFields.GetHashCode();
      }
      return hash;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override string ToString() {
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    /// <summary>
    /// Every field is a varint, so each tag is (field &lt;&lt; 3) | 0: 8, 16 and 24.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void WriteTo(pb::CodedOutputStream output) {
      if (GameId != 0L) {
        output.WriteRawTag(8);
        output.WriteInt64(GameId);
      }
      if (PlayerId != 0) {
        output.WriteRawTag(16);
        // A negative player id is sign-extended under int32 encoding and takes ten bytes on the
        // wire rather than five; ComputeInt32Size below accounts for that.
        output.WriteInt32(PlayerId);
      }
      if (Aborted != false) {
        output.WriteRawTag(24);
        output.WriteBool(Aborted);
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
      if (Aborted != false) {
        // A true bool costs one tag byte plus one value byte.
        size += 1 + 1;
      }
      if (_unknownFields != null) {
        size += _unknownFields.CalculateSize();
      }
      return size;
    }

    /// <summary>
    /// Only non-default fields of other overwrite this one. Because defaults are skipped, a merge
    /// can never clear a true Aborted or reset a PlayerId to 0.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(GameForfeitedRequest other) {
      if (other == null) {
        return;
      }
      if (other.GameId != 0L) {
        GameId = other.GameId;
      }
      if (other.PlayerId != 0) {
        PlayerId = other.PlayerId;
      }
      if (other.Aborted != false) {
        Aborted = other.Aborted;
      }
      _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(pb::CodedInputStream input) {
      uint tag;
      while ((tag = input.ReadTag()) != 0) {
      // An end-group tag (wire type 4) stops reading and returns to the enclosing reader.
      if ((tag & 7) == 4) {
        // Abort on any end group tag.
        return;
      }
      switch(tag) {
          default:
            // Any other tag is stored in _unknownFields rather than dropped, so a later WriteTo
            // passes it on.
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
            Aborted = input.ReadBool();
            break;
          }
        }
      }
    }

  }

}

#endregion Designer generated code
