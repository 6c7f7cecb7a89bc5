/*
 * Holds a protobuf message with a game id, a player id, a robot flag and a status taken from
 * PlayerTimeoutRequest's PlayerStatus enum, and reads and writes it in the protobuf wire format.
 * Every field is singular, so writing, sizing, merging and hashing all skip a field that still
 * holds its default: 0, false or PlayerStatus.Reserved. MergeFrom(CodedInputStream) assigns each
 * known tag to its property and keeps all other tags in _unknownFields. WriteTo and CalculateSize
 * add those unknown fields at the end, so unknown data survives a round trip.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace com.zenmerix.async {

  public sealed class PlayerReplacedRequest : pb::IMessage<PlayerReplacedRequest> {
    private static readonly pb::MessageParser<PlayerReplacedRequest> _parser = new pb::MessageParser<PlayerReplacedRequest>(() => new PlayerReplacedRequest());
    /// <summary>
    /// Null until unknown data is parsed or merged in, so every method checks for null before using
    /// it.
    /// </summary>
    private pb::UnknownFieldSet _unknownFields;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pb::MessageParser<PlayerReplacedRequest> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pbr::MessageDescriptor Descriptor {
      // Uses the descriptor at position 74 of AsyncReflection's message list, so the index has to
      // match where this message sits in that list.
      get { return global::com.zenmerix.async.AsyncReflection.Descriptor.MessageTypes[74]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public PlayerReplacedRequest() {
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public PlayerReplacedRequest(PlayerReplacedRequest other) : this() {
      // All four fields are values or enums, so plain assignment gives the copy its own data; only
      // the unknown fields need an explicit clone.
      gameId_ = other.gameId_;
      playerId_ = other.playerId_;
      becomeRobot_ = other.becomeRobot_;
      status_ = other.status_;
      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public PlayerReplacedRequest Clone() {
      return new PlayerReplacedRequest(this);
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

    /// <summary>Field number for the "become_robot" field.</summary>
    public const int BecomeRobotFieldNumber = 3;
    private bool becomeRobot_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool BecomeRobot {
      get { return becomeRobot_; }
      set {
        becomeRobot_ = value;
      }
    }

    /// <summary>Field number for the "status" field.</summary>
    public const int StatusFieldNumber = 4;
    /// <summary>
    /// Starts at Reserved, the zero member, which every method below treats as unset. Reserved
    /// carries ObsoleteAttribute, and warning 0612 is disabled at the top so these references build
    /// without warnings.
    /// </summary>
    private global::com.zenmerix.async.PlayerTimeoutRequest.Types.PlayerStatus status_ = global::com.zenmerix.async.PlayerTimeoutRequest.Types.PlayerStatus.Reserved;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public global::com.zenmerix.async.PlayerTimeoutRequest.Types.PlayerStatus Status {
      get { return status_; }
      set {
        status_ = value;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override bool Equals(object other) {
      return Equals(other as PlayerReplacedRequest);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool Equals(PlayerReplacedRequest other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      if (GameId != other.GameId) return false;
      if (PlayerId != other.PlayerId) return false;
      if (BecomeRobot != other.BecomeRobot) return false;
      // Enums compare by their integer, so a status number with no declared member still compares
      // correctly after a round trip.
      if (Status != other.Status) return false;
      return Equals(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override int GetHashCode() {
      int hash = 1;
      if (GameId != 0L) hash ^= GameId.GetHashCode();
      if (PlayerId != 0) hash ^= PlayerId.GetHashCode();
      // Only true is hashed, because false is the default and WriteTo leaves it out as well.
      if (BecomeRobot != false) hash ^= BecomeRobot.GetHashCode();
      if (Status != global::com.zenmerix.async.PlayerTimeoutRequest.Types.PlayerStatus.Reserved) hash ^= Status.GetHashCode();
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
        // Tag 8 is field 1 as a varint; every field below is written only when it differs from its
        // default.
        output.WriteRawTag(8);
        output.WriteInt64(GameId);
      }
      if (PlayerId != 0) {
        // Tag 16 is field 2 as a varint; a negative PlayerId is sign-extended to 64 bits and takes
        // 10 bytes.
        output.WriteRawTag(16);
        output.WriteInt32(PlayerId);
      }
      if (BecomeRobot != false) {
        // Tag 24 is field 3, and the value is sent as the varint 1 because this branch runs only
        // for true.
        output.WriteRawTag(24);
        output.WriteBool(BecomeRobot);
      }
      if (Status != global::com.zenmerix.async.PlayerTimeoutRequest.Types.PlayerStatus.Reserved) {
        output.WriteRawTag(32);
        // The enum is written as its int, so numbers outside the declared members are passed
        // through unchanged.
        output.WriteEnum((int) Status);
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
      if (BecomeRobot != false) {
        // One tag byte plus one value byte; the branch only runs for true, so this is always 2.
        size += 1 + 1;
      }
      if (Status != global::com.zenmerix.async.PlayerTimeoutRequest.Types.PlayerStatus.Reserved) {
        // Tag byte plus the varint size of the enum's int; for example, Forfeit = 2 costs 1 + 1 =
        // 2 bytes.
        size += 1 + pb::CodedOutputStream.ComputeEnumSize((int) Status);
      }
      if (_unknownFields != null) {
        size += _unknownFields.CalculateSize();
      }
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(PlayerReplacedRequest other) {
      if (other == null) {
        return;
      }
      if (other.GameId != 0L) {
        GameId = other.GameId;
      }
      if (other.PlayerId != 0) {
        PlayerId = other.PlayerId;
      }
      // A merge can turn BecomeRobot on but never off, because a false in other counts as unset
      // and is skipped.
      if (other.BecomeRobot != false) {
        BecomeRobot = other.BecomeRobot;
      }
      // In the same way, a Reserved status in other never clears a status we already hold.
      if (other.Status != global::com.zenmerix.async.PlayerTimeoutRequest.Types.PlayerStatus.Reserved) {
        Status = other.Status;
      }
      // Unknown fields from both messages are combined instead of one set replacing the other.
      _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(pb::CodedInputStream input) {
      uint tag;
      while ((tag = input.ReadTag()) != 0) {
      // Wire type 4 ends a group, so parsing stops and hands control back to whoever is reading
      // the enclosing group.
      if ((tag & 7) == 4) {
        // Abort on any end group tag.
        return;
      }
      switch(tag) {
          default:
            // Tags this message does not declare are kept together with their data so they can be
            // written back out.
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
            // ReadBool reads a varint and treats any non-zero value as true.
            BecomeRobot = input.ReadBool();
            break;
          }
          case 32: {
            // The cast keeps numbers that have no matching member: a 9 on the wire is stored as
            // (PlayerStatus)9 and written back as 9.
            Status = (global::com.zenmerix.async.PlayerTimeoutRequest.Types.PlayerStatus) input.ReadEnum();
            break;
          }
        }
      }
    }

  }

}

#endregion Designer generated code
