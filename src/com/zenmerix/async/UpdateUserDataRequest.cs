/*
 * Carries a game id, an opaque user-data byte payload, a player id and two flags as a protobuf
 * message, and converts them to and from the wire format. Each field is written, hashed and merged
 * only when it differs from its default (0, empty bytes or false), so a default field and an
 * absent one look the same. Fields go out in field-number order 1, 2, 3, 4, 9, with unknown fields
 * last. CalculateSize must add up to exactly what WriteTo emits. Numbers 5 to 8 are not declared,
 * so any such tags land in the unknown-field set.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace com.zenmerix.async {

  public sealed class UpdateUserDataRequest : pb::IMessage<UpdateUserDataRequest> {
    private static readonly pb::MessageParser<UpdateUserDataRequest> _parser = new pb::MessageParser<UpdateUserDataRequest>(() => new UpdateUserDataRequest());
    private pb::UnknownFieldSet _unknownFields;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pb::MessageParser<UpdateUserDataRequest> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pbr::MessageDescriptor Descriptor {
      // Index 89 must match this message's position among the message types of the AsyncReflection
      // file descriptor.
      get { return global::com.zenmerix.async.AsyncReflection.Descriptor.MessageTypes[89]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public UpdateUserDataRequest() {
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public UpdateUserDataRequest(UpdateUserDataRequest other) : this() {
      gameId_ = other.gameId_;
      // ByteString is immutable, so sharing the reference gives an independent copy.
      userData_ = other.userData_;
      playerId_ = other.playerId_;
      expectMoreData_ = other.expectMoreData_;
      broadcast_ = other.broadcast_;
      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public UpdateUserDataRequest Clone() {
      return new UpdateUserDataRequest(this);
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
    /// Starts as the empty ByteString and is never null, so the Length checks elsewhere need no
    /// null guard.
    /// </summary>
    private pb::ByteString userData_ = pb::ByteString.Empty;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public pb::ByteString UserData {
      get { return userData_; }
      set {
        // Null is rejected with an exception, which keeps the field non-null. Assign
        // ByteString.Empty to clear it.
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

    /// <summary>Field number for the "expect_more_data" field.</summary>
    public const int ExpectMoreDataFieldNumber = 4;
    private bool expectMoreData_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool ExpectMoreData {
      get { return expectMoreData_; }
      set {
        expectMoreData_ = value;
      }
    }

    /// <summary>Field number for the "broadcast" field.</summary>
    public const int BroadcastFieldNumber = 9;
    /// <summary>
    /// Field 9 follows a gap after field 4. Its tag, (9 &lt;&lt; 3) | 0 = 72, still fits in one
    /// byte.
    /// </summary>
    private bool broadcast_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool Broadcast {
      get { return broadcast_; }
      set {
        broadcast_ = value;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override bool Equals(object other) {
      return Equals(other as UpdateUserDataRequest);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool Equals(UpdateUserDataRequest other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      if (GameId != other.GameId) return false;
      // ByteString equality compares contents, not references.
      if (UserData != other.UserData) return false;
      if (PlayerId != other.PlayerId) return false;
      if (ExpectMoreData != other.ExpectMoreData) return false;
      if (Broadcast != other.Broadcast) return false;
      return Equals(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override int GetHashCode() {
      int hash = 1;
      if (GameId != 0L) hash ^= GameId.GetHashCode();
      if (UserData.Length != 0) hash ^= UserData.GetHashCode();
      if (PlayerId != 0) hash ^= PlayerId.GetHashCode();
      if (ExpectMoreData != false) hash ^= ExpectMoreData.GetHashCode();
      if (Broadcast != false) hash ^= Broadcast.GetHashCode();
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
      if (UserData.Length != 0) {
        // Tag 18 is field 2 with the length-delimited wire type, (2 << 3) | 2, so the byte count
        // is written before the payload.
        output.WriteRawTag(18);
        output.WriteBytes(UserData);
      }
      if (PlayerId != 0) {
        // Tag 24 is field 3 as a varint; a negative player id is encoded in ten bytes.
        output.WriteRawTag(24);
        output.WriteInt32(PlayerId);
      }
      if (ExpectMoreData != false) {
        // Tag 32 is field 4 as a varint, and true is the single byte 1.
        output.WriteRawTag(32);
        output.WriteBool(ExpectMoreData);
      }
      if (Broadcast != false) {
        output.WriteRawTag(72);
        output.WriteBool(Broadcast);
      }
      if (_unknownFields != null) {
        _unknownFields.WriteTo(output);
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int CalculateSize() {
      int size = 0;
      // A tag byte plus a varint, so a GameId of 300 costs 1 + 2 = 3 bytes.
      if (GameId != 0L) {
        size += 1 + pb::CodedOutputStream.ComputeInt64Size(GameId);
      }
      if (UserData.Length != 0) {
        // For a 200-byte payload this is 1 tag byte + 2 length bytes + 200 = 203.
        size += 1 + pb::CodedOutputStream.ComputeBytesSize(UserData);
      }
      if (PlayerId != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(PlayerId);
      }
      if (ExpectMoreData != false) {
        // A true bool takes one tag byte plus one value byte.
        size += 1 + 1;
      }
      if (Broadcast != false) {
        size += 1 + 1;
      }
      if (_unknownFields != null) {
        size += _unknownFields.CalculateSize();
      }
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(UpdateUserDataRequest other) {
      if (other == null) {
        return;
      }
      if (other.GameId != 0L) {
        GameId = other.GameId;
      }
      // Empty bytes in other never clear UserData, and the same holds for 0 and false below, so a
      // merge cannot reset a field to its default.
      if (other.UserData.Length != 0) {
        // Shares the immutable ByteString rather than copying its bytes.
        UserData = other.UserData;
      }
      if (other.PlayerId != 0) {
        PlayerId = other.PlayerId;
      }
      if (other.ExpectMoreData != false) {
        ExpectMoreData = other.ExpectMoreData;
      }
      if (other.Broadcast != false) {
        Broadcast = other.Broadcast;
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
            // Keeps tags for undeclared numbers here, and also declared numbers that arrive with
            // an unexpected wire type, such as tag 10 for field 1.
            _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, input);
            break;
          case 8: {
            // A later tag 8 in the same stream overwrites the earlier value.
            GameId = input.ReadInt64();
            break;
          }
          case 18: {
            // ReadBytes reads a length prefix, then that many bytes.
            UserData = input.ReadBytes();
            break;
          }
          case 24: {
            PlayerId = input.ReadInt32();
            break;
          }
          case 32: {
            ExpectMoreData = input.ReadBool();
            break;
          }
          case 72: {
            // Any non-zero varint reads as true.
            Broadcast = input.ReadBool();
            break;
          }
        }
      }
    }

  }

}

#endregion Designer generated code
