/*
 * Moves a player list as a single opaque bytes field and also declares a nested PlayerList message
 * holding a repeated list of SmallPlayer entries. The outer message stores its bytes without
 * interpreting them. Its equality, hashing, sizing and writing all treat empty bytes as absent.
 * The nested PlayerList serializes each SmallPlayer as its own field-1 entry and builds up the
 * list by appending. Both types keep unknown fields so they survive a round trip.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace com.zenmerix.async {

  public sealed class LobbyPlayerListRequest : pb::IMessage<LobbyPlayerListRequest> {
    /// <summary>
    /// A shared parser that creates a fresh instance per parse.
    /// </summary>
    private static readonly pb::MessageParser<LobbyPlayerListRequest> _parser = new pb::MessageParser<LobbyPlayerListRequest>(() => new LobbyPlayerListRequest());
    private pb::UnknownFieldSet _unknownFields;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pb::MessageParser<LobbyPlayerListRequest> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pbr::MessageDescriptor Descriptor {
      // Returns entry 58 of AsyncReflection's message list. The nested PlayerList finds its own
      // descriptor through this one.
      get { return global::com.zenmerix.async.AsyncReflection.Descriptor.MessageTypes[58]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public LobbyPlayerListRequest() {
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public LobbyPlayerListRequest(LobbyPlayerListRequest other) : this() {
      // ByteString is immutable, so the copy can share the same instance without risk.
      playerList_ = other.playerList_;
      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public LobbyPlayerListRequest Clone() {
      return new LobbyPlayerListRequest(this);
    }

    /// <summary>Field number for the "player_list" field.</summary>
    public const int PlayerListFieldNumber = 1;
    private pb::ByteString playerList_ = pb::ByteString.Empty;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public pb::ByteString PlayerList {
      get { return playerList_; }
      set {
        // Null is rejected with an exception. Use ByteString.Empty to mean "no bytes", which is
        // also the starting value.
        playerList_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override bool Equals(object other) {
      return Equals(other as LobbyPlayerListRequest);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool Equals(LobbyPlayerListRequest other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      // The ByteString inequality operator compares contents, not references, so two messages with
      // equal bytes are equal.
      if (PlayerList != other.PlayerList) return false;
      return Equals(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override int GetHashCode() {
      int hash = 1;
      // Empty bytes are treated as unset and left out of the hash, matching WriteTo, which omits
      // them.
      if (PlayerList.Length != 0) hash ^= PlayerList.GetHashCode();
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
      if (PlayerList.Length != 0) {
        // Tag 10 is field 1 with wire type 2, a length prefix followed by the raw bytes. For
        // example, three bytes are written as 0A 03 followed by those three bytes, five bytes in
        // total.
        output.WriteRawTag(10);
        output.WriteBytes(PlayerList);
      }
      if (_unknownFields != null) {
        _unknownFields.WriteTo(output);
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int CalculateSize() {
      int size = 0;
      if (PlayerList.Length != 0) {
        // One tag byte plus the length prefix and data. For three bytes that is 1 + (1 + 3) = 5,
        // matching the WriteTo example.
        size += 1 + pb::CodedOutputStream.ComputeBytesSize(PlayerList);
      }
      if (_unknownFields != null) {
        size += _unknownFields.CalculateSize();
      }
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(LobbyPlayerListRequest other) {
      if (other == null) {
        return;
      }
      // Empty source bytes are skipped, so a merge can never clear bytes the target already holds.
      // Non-empty bytes replace them entirely.
      if (other.PlayerList.Length != 0) {
        PlayerList = other.PlayerList;
      }
      _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(pb::CodedInputStream input) {
      uint tag;
      while ((tag = input.ReadTag()) != 0) {
      // The low three bits of a tag are the wire type. A value of 4 marks the end of an enclosing
      // group.
      if ((tag & 7) == 4) {
        // Abort on any end group tag.
        return;
      }
      switch(tag) {
          default:
            _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, input);
            break;
          case 10: {
            // A later occurrence of field 1 replaces earlier bytes instead of joining them.
            PlayerList = input.ReadBytes();
            break;
          }
        }
      }
    }

    #region Nested types
    /// <summary>Container for nested types declared in the LobbyPlayerListRequest message type.</summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static class Types {
      /// <summary>
      /// The list of SmallPlayer messages. Each entry goes on the wire as a separate field-1
      /// record, and the read loop appends one entry per record.
      /// </summary>
      public sealed class PlayerList : pb::IMessage<PlayerList>
      {
        private static readonly pb::MessageParser<PlayerList> _parser = new pb::MessageParser<PlayerList>(() => new PlayerList());
        private pb::UnknownFieldSet _unknownFields;
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public static pb::MessageParser<PlayerList> Parser { get { return _parser; } }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public static pbr::MessageDescriptor Descriptor {
          // Its descriptor is the first nested type of LobbyPlayerListRequest's descriptor, so it
          // depends on the outer message's schema.
          get { return global::com.zenmerix.async.LobbyPlayerListRequest.Descriptor.NestedTypes[0]; }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        pbr::MessageDescriptor pb::IMessage.Descriptor {
          get { return Descriptor; }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public PlayerList() {
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public PlayerList(PlayerList other) : this() {
          // The players list is cloned so the new message does not share the same list object as
          // the original.
          players_ = other.players_.Clone();
          _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public PlayerList Clone() {
          return new PlayerList(this);
        }

        /// <summary>Field number for the "players" field.</summary>
        public const int PlayersFieldNumber = 1;
        private static readonly pb::FieldCodec<global::com.zenmerix.async.SmallPlayer> _repeated_players_codec
            = pb::FieldCodec.ForMessage(10, global::com.zenmerix.async.SmallPlayer.Parser);
        /// <summary>
        /// The field is readonly and never null. Callers change the contents through Players
        /// instead of replacing the list.
        /// </summary>
        private readonly pbc::RepeatedField<global::com.zenmerix.async.SmallPlayer> players_ = new pbc::RepeatedField<global::com.zenmerix.async.SmallPlayer>();
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public pbc::RepeatedField<global::com.zenmerix.async.SmallPlayer> Players {
          get { return players_; }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public override bool Equals(object other) {
          return Equals(other as PlayerList);
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public bool Equals(PlayerList other) {
          if (ReferenceEquals(other, null)) {
            return false;
          }
          if (ReferenceEquals(other, this)) {
            return true;
          }
          // RepeatedField equality compares length and then each element in order, so the same
          // players in a different order are not equal.
          if(!players_.Equals(other.players_)) return false;
          return Equals(_unknownFields, other._unknownFields);
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public override int GetHashCode() {
          int hash = 1;
          // The list hash is always mixed in, even when the list is empty.
          hash ^= players_.GetHashCode();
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
          // Writes every player with its own tag 10 and length prefix. Nothing is written for an
          // empty list.
          players_.WriteTo(output, _repeated_players_codec);
          if (_unknownFields != null) {
            _unknownFields.WriteTo(output);
          }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public int CalculateSize() {
          int size = 0;
          // The size is the sum, over all players, of one tag byte plus that player's
          // length-prefixed size.
          size += players_.CalculateSize(_repeated_players_codec);
          if (_unknownFields != null) {
            size += _unknownFields.CalculateSize();
          }
          return size;
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public void MergeFrom(PlayerList other) {
          if (other == null) {
            return;
          }
          // Appends rather than replaces. Merging the same source twice duplicates its players.
          players_.Add(other.players_);
          _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public void MergeFrom(pb::CodedInputStream input) {
          uint tag;
          while ((tag = input.ReadTag()) != 0) {
          // The low three bits of a tag are the wire type, and 4 means a group has ended.
          if ((tag & 7) == 4) {
            // Abort on any end group tag.
            return;
          }
          switch(tag) {
              default:
                _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, input);
                break;
              case 10: {
                // Each tag-10 record adds one SmallPlayer, so the list keeps the stream's order.
                players_.AddEntriesFrom(input, _repeated_players_codec);
                break;
              }
            }
          }
        }

      }

    }
    #endregion

  }

}

#endregion Designer generated code
