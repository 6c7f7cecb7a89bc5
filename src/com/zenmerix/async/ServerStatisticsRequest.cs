/*
 * Carries three 32-bit counters (hosted games, players, connected players) as a protobuf message.
 * Each counter follows the same rule: zero means unset, so it is left out of the hash, the
 * computed size, the written bytes and merges. Parser with MergeFrom(CodedInputStream) reads a
 * message, and CalculateSize followed by WriteTo emits one; both walk the fields in the same
 * order, fields 1 to 3, so the size matches the bytes. Unrecognised fields travel in
 * _unknownFields and are written after the known ones.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace com.zenmerix.async {

  public sealed class ServerStatisticsRequest : pb::IMessage<ServerStatisticsRequest> {
    /// <summary>
    /// The factory gives each parse its own new instance, so parsed messages never share state.
    /// </summary>
    private static readonly pb::MessageParser<ServerStatisticsRequest> _parser = new pb::MessageParser<ServerStatisticsRequest>(() => new ServerStatisticsRequest());
    private pb::UnknownFieldSet _unknownFields;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pb::MessageParser<ServerStatisticsRequest> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pbr::MessageDescriptor Descriptor {
      // Returns the descriptor at this position in the reflection list, so the position must match
      // this message's entry.
      get { return global::com.zenmerix.async.AsyncReflection.Descriptor.MessageTypes[16]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public ServerStatisticsRequest() {
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public ServerStatisticsRequest(ServerStatisticsRequest other) : this() {
      // All three counters are plain ints, so copying the values makes the clone independent; only
      // the unknown-field set needs an explicit clone.
      hostedGames_ = other.hostedGames_;
      players_ = other.players_;
      connectedPlayers_ = other.connectedPlayers_;
      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public ServerStatisticsRequest Clone() {
      return new ServerStatisticsRequest(this);
    }

    /// <summary>Field number for the "hosted_games" field.</summary>
    public const int HostedGamesFieldNumber = 1;
    private int hostedGames_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int HostedGames {
      get { return hostedGames_; }
      set {
        // No range check: negative counts are stored and sent as given.
        hostedGames_ = value;
      }
    }

    /// <summary>Field number for the "players" field.</summary>
    public const int PlayersFieldNumber = 2;
    private int players_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int Players {
      get { return players_; }
      set {
        // No check ties Players to ConnectedPlayers; either can be larger.
        players_ = value;
      }
    }

    /// <summary>Field number for the "connected_players" field.</summary>
    public const int ConnectedPlayersFieldNumber = 3;
    private int connectedPlayers_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int ConnectedPlayers {
      get { return connectedPlayers_; }
      set {
        connectedPlayers_ = value;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override bool Equals(object other) {
      return Equals(other as ServerStatisticsRequest);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool Equals(ServerStatisticsRequest other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      // Counters are compared one at a time, and the first mismatch returns false.
      if (HostedGames != other.HostedGames) return false;
      if (Players != other.Players) return false;
      if (ConnectedPlayers != other.ConnectedPlayers) return false;
      return Equals(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override int GetHashCode() {
      int hash = 1;
      // Each zero counter is skipped, so a new message and one with all three set to 0 hash the
      // same.
      if (HostedGames != 0) hash ^= HostedGames.GetHashCode();
      if (Players != 0) hash ^= Players.GetHashCode();
      if (ConnectedPlayers != 0) hash ^= ConnectedPlayers.GetHashCode();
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
      if (HostedGames != 0) {
        // Tags 8, 16 and 24 are fields 1, 2 and 3 with wire type 0 (varint), each computed as
        // field number times 8.
        output.WriteRawTag(8);
        // A negative int32 is sign-extended to 64 bits on the wire and takes 10 bytes.
        output.WriteInt32(HostedGames);
      }
      if (Players != 0) {
        output.WriteRawTag(16);
        output.WriteInt32(Players);
      }
      if (ConnectedPlayers != 0) {
        output.WriteRawTag(24);
        output.WriteInt32(ConnectedPlayers);
      }
      if (_unknownFields != null) {
        _unknownFields.WriteTo(output);
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int CalculateSize() {
      int size = 0;
      if (HostedGames != 0) {
        // One tag byte plus the varint length: 5 gives 1 + 1 = 2, 200 gives 1 + 2 = 3, and -1
        // gives 1 + 10 = 11.
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(HostedGames);
      }
      if (Players != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(Players);
      }
      if (ConnectedPlayers != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(ConnectedPlayers);
      }
      if (_unknownFields != null) {
        size += _unknownFields.CalculateSize();
      }
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(ServerStatisticsRequest other) {
      if (other == null) {
        return;
      }
      // Only non-zero source counters are copied, so a zero in the source never clears a value
      // already set here.
      if (other.HostedGames != 0) {
        HostedGames = other.HostedGames;
      }
      if (other.Players != 0) {
        Players = other.Players;
      }
      if (other.ConnectedPlayers != 0) {
        ConnectedPlayers = other.ConnectedPlayers;
      }
      // Unknown fields from both messages are combined, not replaced.
      _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(pb::CodedInputStream input) {
      uint tag;
      while ((tag = input.ReadTag()) != 0) {
      // Wire type 4 ends a group, so parsing of this message stops and control returns to the
      // caller.
      if ((tag & 7) == 4) {
        // Abort on any end group tag.
        return;
      }
      switch(tag) {
          default:
            // Any tag not listed below is stored rather than dropped, so writing the message again
            // keeps it.
            _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, input);
            break;
          case 8: {
            // If a counter appears twice on the wire, the later value replaces the earlier one.
            HostedGames = input.ReadInt32();
            break;
          }
          case 16: {
            Players = input.ReadInt32();
            break;
          }
          case 24: {
            ConnectedPlayers = input.ReadInt32();
            break;
          }
        }
      }
    }

  }

}

#endregion Designer generated code
