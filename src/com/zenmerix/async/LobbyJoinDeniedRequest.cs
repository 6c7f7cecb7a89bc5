/*
 * Carries a game id and a JoinError cause, and converts both to and from the protocol buffer wire
 * format. Reading goes through Parser and MergeFrom(CodedInputStream), and writing goes through
 * CalculateSize and WriteTo. Both skip any field still at its default, which is GameId 0 and Cause
 * Reserved. Warning 0612 is disabled because Reserved is marked obsolete yet is still the default
 * value every method compares against. Unrecognized tags are kept in _unknownFields, so they
 * survive a read followed by a rewrite.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace com.zenmerix.async {

  public sealed class LobbyJoinDeniedRequest : pb::IMessage<LobbyJoinDeniedRequest> {
    private static readonly pb::MessageParser<LobbyJoinDeniedRequest> _parser = new pb::MessageParser<LobbyJoinDeniedRequest>(() => new LobbyJoinDeniedRequest());
    private pb::UnknownFieldSet _unknownFields;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pb::MessageParser<LobbyJoinDeniedRequest> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pbr::MessageDescriptor Descriptor {
      // The descriptor is looked up at position 69 in AsyncReflection.Descriptor's message list,
      // so it depends on that list's order.
      get { return global::com.zenmerix.async.AsyncReflection.Descriptor.MessageTypes[69]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public LobbyJoinDeniedRequest() {
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public LobbyJoinDeniedRequest(LobbyJoinDeniedRequest other) : this() {
      // Both fields are value types, so plain assignment gives an independent copy; only the
      // unknown fields need an explicit clone.
      gameId_ = other.gameId_;
      cause_ = other.cause_;
      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public LobbyJoinDeniedRequest Clone() {
      return new LobbyJoinDeniedRequest(this);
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

    /// <summary>Field number for the "cause" field.</summary>
    public const int CauseFieldNumber = 2;
    /// <summary>
    /// Reserved is numeric 0, the enum default, so on the wire an unset cause and an explicit
    /// Reserved cannot be told apart.
    /// </summary>
    private global::com.zenmerix.async.LobbyJoinDeniedRequest.Types.JoinError cause_ = global::com.zenmerix.async.LobbyJoinDeniedRequest.Types.JoinError.Reserved;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public global::com.zenmerix.async.LobbyJoinDeniedRequest.Types.JoinError Cause {
      get { return cause_; }
      set {
        cause_ = value;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override bool Equals(object other) {
      return Equals(other as LobbyJoinDeniedRequest);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool Equals(LobbyJoinDeniedRequest other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      // Fields compare by value, and an enum number with no declared member still compares by its
      // number.
      if (GameId != other.GameId) return false;
      if (Cause != other.Cause) return false;
      return Equals(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override int GetHashCode() {
      int hash = 1;
      if (GameId != 0L) hash ^= GameId.GetHashCode();
      // Default values are left out of the hash, so an unset message hashes to 1, consistent with
      // Equals.
      if (Cause != global::com.zenmerix.async.LobbyJoinDeniedRequest.Types.JoinError.Reserved) hash ^= Cause.GetHashCode();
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
        // Tag 8 is field 1 as a varint, (1 << 3) | 0; the tag 16 below is field 2 as a varint, (2
        // << 3) | 0.
        output.WriteRawTag(8);
        output.WriteInt64(GameId);
      }
      if (Cause != global::com.zenmerix.async.LobbyJoinDeniedRequest.Types.JoinError.Reserved) {
        output.WriteRawTag(16);
        // The enum is written as its integer, so a number with no named member round-trips
        // unchanged.
        output.WriteEnum((int) Cause);
      }
      if (_unknownFields != null) {
        _unknownFields.WriteTo(output);
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int CalculateSize() {
      int size = 0;
      if (GameId != 0L) {
        // Varint size grows with magnitude. GameId 300 takes 2 bytes, or 3 with the tag, and any
        // negative id takes 10 bytes, or 11 with the tag.
        size += 1 + pb::CodedOutputStream.ComputeInt64Size(GameId);
      }
      if (Cause != global::com.zenmerix.async.LobbyJoinDeniedRequest.Types.JoinError.Reserved) {
        size += 1 + pb::CodedOutputStream.ComputeEnumSize((int) Cause);
      }
      if (_unknownFields != null) {
        size += _unknownFields.CalculateSize();
      }
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(LobbyJoinDeniedRequest other) {
      if (other == null) {
        return;
      }
      // Only non-default values are copied, so merging a message whose GameId is 0 or whose Cause
      // is Reserved keeps the current values.
      if (other.GameId != 0L) {
        GameId = other.GameId;
      }
      if (other.Cause != global::com.zenmerix.async.LobbyJoinDeniedRequest.Types.JoinError.Reserved) {
        Cause = other.Cause;
      }
      _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(pb::CodedInputStream input) {
      uint tag;
      while ((tag = input.ReadTag()) != 0) {
      // Wire type 4 ends a group; reading stops there and the rest of the stream is left to the
      // caller.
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
          case 16: {
            // ReadEnum returns the raw integer and the cast does not check it against the declared
            // members, so an undeclared number such as 42 is kept as it is.
            Cause = (global::com.zenmerix.async.LobbyJoinDeniedRequest.Types.JoinError) input.ReadEnum();
            break;
          }
        }
      }
    }

    #region Nested types
    /// <summary>Container for nested types declared in the LobbyJoinDeniedRequest message type.</summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static class Types {
      /// <summary>
      /// Only the numbers go on the wire; the OriginalName strings are what JsonFormatter, and so
      /// ToString, prints for each value.
      /// </summary>
      public enum JoinError {
        /// <summary>
        /// Obsolete affects only compile-time use; 0 is still the value a new message starts with
        /// and the one WriteTo omits.
        /// </summary>
        [global::System.ObsoleteAttribute]
        [pbr::OriginalName("RESERVED")] Reserved = 0,
        [pbr::OriginalName("SERVER_ERROR")] ServerError = 1,
        [pbr::OriginalName("NOT_ENOUGH_KARMA")] NotEnoughKarma = 2,
        [pbr::OriginalName("TOO_MANY_GAMES")] TooManyGames = 3,
        [pbr::OriginalName("GAME_FULL")] GameFull = 4,
        [pbr::OriginalName("IGNORED")] Ignored = 5,
        [pbr::OriginalName("PASSWORD_MISMATCH")] PasswordMismatch = 6,
        [pbr::OriginalName("UNKNOWN_GAME")] UnknownGame = 7,
        [pbr::OriginalName("PLAYER_DUPLICATE")] PlayerDuplicate = 8,
        [pbr::OriginalName("ACCESS_DENIED")] AccessDenied = 9,
        [pbr::OriginalName("NOT_ENOUGH_RANKSCORE")] NotEnoughRankscore = 10,
        [pbr::OriginalName("NOT_ENOUGH_RANKED_GAMES_PLAYED")] NotEnoughRankedGamesPlayed = 11,
      }

    }
    #endregion

  }

}

#endregion Designer generated code
