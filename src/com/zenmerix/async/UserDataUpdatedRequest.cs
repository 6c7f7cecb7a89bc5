/*
 * Carries a 64-bit game id, a byte payload and a 32-bit player id, and converts them to and from
 * protobuf binary form. Parsing goes through Parser, whose factory makes an empty instance that
 * MergeFrom(CodedInputStream) then fills tag by tag. Serialising uses CalculateSize for the length
 * and WriteTo for the bytes, and both skip any field that holds its default value. Fields outside
 * this schema are kept in _unknownFields and written back out, so reading and then rewriting keeps
 * them. Equals, GetHashCode, Clone and MergeFrom treat instances as values.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace com.zenmerix.async {

  public sealed class UserDataUpdatedRequest : pb::IMessage<UserDataUpdatedRequest> {
    private static readonly pb::MessageParser<UserDataUpdatedRequest> _parser = new pb::MessageParser<UserDataUpdatedRequest>(() => new UserDataUpdatedRequest());
    private pb::UnknownFieldSet _unknownFields;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pb::MessageParser<UserDataUpdatedRequest> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pbr::MessageDescriptor Descriptor {
      // Index 90 picks this type from the AsyncReflection file descriptor's message list, so it
      // must stay in step with that list's order.
      get { return global::com.zenmerix.async.AsyncReflection.Descriptor.MessageTypes[90]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public UserDataUpdatedRequest() {
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public UserDataUpdatedRequest(UserDataUpdatedRequest other) : this() {
      // Copies the three field values straight across and clones the unknown-field set, so the
      // copy does not share that set with the source.
      gameId_ = other.gameId_;
      userData_ = other.userData_;
      playerId_ = other.playerId_;
      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public UserDataUpdatedRequest Clone() {
      return new UserDataUpdatedRequest(this);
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

    /// <summary>Field number for the "user_data" field.</summary>
    public const int UserDataFieldNumber = 2;
    /// <summary>
    /// Starts as ByteString.Empty rather than null, so the Length checks in hashing, writing,
    /// sizing and merging never meet a null.
    /// </summary>
    private pb::ByteString userData_ = pb::ByteString.Empty;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public pb::ByteString UserData {
      get { return userData_; }
      set {
        // Null is refused with an ArgumentNullException; assign ByteString.Empty to clear the
        // value instead.
        userData_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "player_id" field.</summary>
    public const int PlayerIdFieldNumber = 3;
    private int playerId_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int PlayerId {
      get { return playerId_; }
      set {
        playerId_ = value;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override bool Equals(object other) {
      return Equals(other as UserDataUpdatedRequest);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool Equals(UserDataUpdatedRequest other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      if (GameId != other.GameId) return false;
      if (UserData != other.UserData) return false;
      if (PlayerId != other.PlayerId) return false;
      return Equals(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override int GetHashCode() {
      // Starts at 1 and XORs in only the non-default fields, so an all-default instance hashes to
      // 1. Equal instances skip the same defaults, so they hash alike.
      int hash = 1;
      if (GameId != 0L) hash ^= GameId.GetHashCode();
      if (UserData.Length != 0) hash ^= UserData.GetHashCode();
      if (PlayerId != 0) hash ^= PlayerId.GetHashCode();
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
      // Each field is written only when it is not the default, in ascending field order, as a
      // one-byte key followed by the value. Key 8 is field 1 as a varint, 18 is field 2
      // length-delimited, and 24 is field 3 as a varint.
      if (GameId != 0L) {
        output.WriteRawTag(8);
        // WriteInt64 writes a varint, so a negative GameId takes ten bytes.
        output.WriteInt64(GameId);
      }
      if (UserData.Length != 0) {
        output.WriteRawTag(18);
        output.WriteBytes(UserData);
      }
      if (PlayerId != 0) {
        output.WriteRawTag(24);
        output.WriteInt32(PlayerId);
      }
      if (_unknownFields != null) {
        _unknownFields.WriteTo(output);
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int CalculateSize() {
      int size = 0;
      if (GameId != 0L) {
        // Must use the same skip tests as WriteTo, or the size used for length prefixes would not
        // match the bytes written. The 1 is the one-byte key; for example, GameId 300 adds 1 + 2 =
        // 3 bytes.
        size += 1 + pb::CodedOutputStream.ComputeInt64Size(GameId);
      }
      if (UserData.Length != 0) {
        // ComputeBytesSize counts the length prefix and the data, so 4 bytes of UserData add 1 + 1
        // + 4 = 6.
        size += 1 + pb::CodedOutputStream.ComputeBytesSize(UserData);
      }
      if (PlayerId != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(PlayerId);
      }
      if (_unknownFields != null) {
        size += _unknownFields.CalculateSize();
      }
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(UserDataUpdatedRequest other) {
      if (other == null) {
        return;
      }
      // Only non-default values in other overwrite this instance, so a merge can never reset
      // GameId, UserData or PlayerId to zero or empty.
      if (other.GameId != 0L) {
        GameId = other.GameId;
      }
      if (other.UserData.Length != 0) {
        UserData = other.UserData;
      }
      if (other.PlayerId != 0) {
        PlayerId = other.PlayerId;
      }
      _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(pb::CodedInputStream input) {
      uint tag;
      // ReadTag returns 0 at the end of the input, which ends the loop. A field seen twice keeps
      // the last value read.
      while ((tag = input.ReadTag()) != 0) {
      // The low three bits of a tag are the wire type, and 4 marks the end of a group, so reading
      // returns to the caller at such a tag.
      if ((tag & 7) == 4) {
        // Abort on any end group tag.
        return;
      }
      switch(tag) {
          default:
            // Tags not listed below are stored in _unknownFields so they survive a rewrite. This
            // includes a known field sent with another wire type; for example, field 1 sent
            // length-delimited arrives as tag 10, not 8.
            _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, input);
            break;
          case 8: {
            GameId = input.ReadInt64();
            break;
          }
          case 18: {
            UserData = input.ReadBytes();
            break;
          }
          case 24: {
            PlayerId = input.ReadInt32();
            break;
          }
        }
      }
    }

  }

}

#endregion Designer generated code
