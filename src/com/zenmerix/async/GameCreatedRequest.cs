/*
 * Carries the message announcing a created game: an id, a list of Player messages, two integer ids
 * and a nested GameDetails. It converts the message to and from the protocol buffers wire format.
 * WriteTo and CalculateSize must agree on which fields are present, and
 * MergeFrom(CodedInputStream) reverses the writing by switching on each tag. details_ is the only
 * field that can be null: it stays absent until set, read or merged, and every method checks it
 * before use. GameId and Players carry ObsoleteAttribute but are still copied, compared, written
 * and read like the other fields.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace com.zenmerix.async {

  public sealed class GameCreatedRequest : pb::IMessage<GameCreatedRequest> {
    private static readonly pb::MessageParser<GameCreatedRequest> _parser = new pb::MessageParser<GameCreatedRequest>(() => new GameCreatedRequest());
    private pb::UnknownFieldSet _unknownFields;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pb::MessageParser<GameCreatedRequest> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pbr::MessageDescriptor Descriptor {
      get { return global::com.zenmerix.async.AsyncReflection.Descriptor.MessageTypes[13]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public GameCreatedRequest() {
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public GameCreatedRequest(GameCreatedRequest other) : this() {
      gameId_ = other.gameId_;
      players_ = other.players_.Clone();
      localPlayerId_ = other.localPlayerId_;
      invitedBy_ = other.invitedBy_;
      // The list and details_ are cloned rather than shared, so changing the copy leaves the
      // source intact; details_ stays null when the source has none.
      details_ = other.details_ != null ? other.details_.Clone() : null;
      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public GameCreatedRequest Clone() {
      return new GameCreatedRequest(this);
    }

    /// <summary>Field number for the "game_id" field.</summary>
    public const int GameIdFieldNumber = 1;
    private long gameId_;
    [global::System.ObsoleteAttribute]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public long GameId {
      get { return gameId_; }
      set {
        gameId_ = value;
      }
    }

    /// <summary>Field number for the "players" field.</summary>
    public const int PlayersFieldNumber = 2;
    /// <summary>
    /// Tag 18 = (2 &lt;&lt; 3) | 2, so each Player is written as its own length-delimited entry and
    /// parsed back with Player.Parser.
    /// </summary>
    private static readonly pb::FieldCodec<global::com.zenmerix.Player> _repeated_players_codec
        = pb::FieldCodec.ForMessage(18, global::com.zenmerix.Player.Parser);
    private readonly pbc::RepeatedField<global::com.zenmerix.Player> players_ = new pbc::RepeatedField<global::com.zenmerix.Player>();
    [global::System.ObsoleteAttribute]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public pbc::RepeatedField<global::com.zenmerix.Player> Players {
      get { return players_; }
    }

    /// <summary>Field number for the "local_player_id" field.</summary>
    public const int LocalPlayerIdFieldNumber = 3;
    private int localPlayerId_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int LocalPlayerId {
      get { return localPlayerId_; }
      set {
        localPlayerId_ = value;
      }
    }

    /// <summary>Field number for the "invited_by" field.</summary>
    public const int InvitedByFieldNumber = 4;
    private int invitedBy_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int InvitedBy {
      get { return invitedBy_; }
      set {
        invitedBy_ = value;
      }
    }

    /// <summary>Field number for the "details" field.</summary>
    public const int DetailsFieldNumber = 7;
    /// <summary>
    /// Null means absent; the getter returns null rather than an empty instance, so callers must
    /// check before reading its fields.
    /// </summary>
    private global::com.zenmerix.async.GameDetails details_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public global::com.zenmerix.async.GameDetails Details {
      get { return details_; }
      set {
        details_ = value;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override bool Equals(object other) {
      return Equals(other as GameCreatedRequest);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool Equals(GameCreatedRequest other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      if (GameId != other.GameId) return false;
      if(!players_.Equals(other.players_)) return false;
      if (LocalPlayerId != other.LocalPlayerId) return false;
      if (InvitedBy != other.InvitedBy) return false;
      // Static object.Equals treats two null details as equal and otherwise calls GameDetails' own
      // Equals.
      if (!object.Equals(Details, other.Details)) return false;
      return Equals(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override int GetHashCode() {
      int hash = 1;
      if (GameId != 0L) hash ^= GameId.GetHashCode();
      hash ^= players_.GetHashCode();
      if (LocalPlayerId != 0) hash ^= LocalPlayerId.GetHashCode();
      if (InvitedBy != 0) hash ^= InvitedBy.GetHashCode();
      // Hashes Details only when present, which matches Equals, where two absent details compare
      // equal.
      if (details_ != null) hash ^= Details.GetHashCode();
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
      players_.WriteTo(output, _repeated_players_codec);
      if (LocalPlayerId != 0) {
        output.WriteRawTag(24);
        output.WriteInt32(LocalPlayerId);
      }
      if (InvitedBy != 0) {
        output.WriteRawTag(32);
        output.WriteInt32(InvitedBy);
      }
      if (details_ != null) {
        output.WriteRawTag(58);
        output.WriteMessage(Details);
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
      size += players_.CalculateSize(_repeated_players_codec);
      if (LocalPlayerId != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(LocalPlayerId);
      }
      if (InvitedBy != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(InvitedBy);
      }
      if (details_ != null) {
        // ComputeMessageSize counts the nested message's length prefix as well as its body, and
        // the 1 is the tag byte.
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(Details);
      }
      if (_unknownFields != null) {
        size += _unknownFields.CalculateSize();
      }
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(GameCreatedRequest other) {
      if (other == null) {
        return;
      }
      if (other.GameId != 0L) {
        GameId = other.GameId;
      }
      players_.Add(other.players_);
      if (other.LocalPlayerId != 0) {
        LocalPlayerId = other.LocalPlayerId;
      }
      if (other.InvitedBy != 0) {
        InvitedBy = other.InvitedBy;
      }
      if (other.details_ != null) {
        if (details_ == null) {
          Details = new global::com.zenmerix.async.GameDetails();
        }
        Details.MergeFrom(other.Details);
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
            // Tags with no matching case, including a known field number sent with another wire
            // type, are kept in _unknownFields.
            _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, input);
            break;
          case 8: {
            GameId = input.ReadInt64();
            break;
          }
          case 18: {
            players_.AddEntriesFrom(input, _repeated_players_codec);
            break;
          }
          case 24: {
            LocalPlayerId = input.ReadInt32();
            break;
          }
          case 32: {
            InvitedBy = input.ReadInt32();
            break;
          }
          case 58: {
            // A repeated details entry on the wire merges into the existing instance instead of
            // replacing it, so later occurrences overlay earlier ones.
            if (details_ == null) {
              Details = new global::com.zenmerix.async.GameDetails();
            }
            input.ReadMessage(Details);
            break;
          }
        }
      }
    }

  }

}

#endregion Designer generated code
