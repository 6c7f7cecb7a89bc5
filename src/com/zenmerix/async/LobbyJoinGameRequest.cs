/*
 * Carries a game id, a password string and an opaque user-data payload, and converts them to and
 * from the protocol buffer wire format. MergeFrom(CodedInputStream) fills the fields from tags 8,
 * 18 and 26. CalculateSize and WriteTo go over the same fields in the same order and skip any
 * field at its default, so a fresh instance serializes to nothing. The string and byte fields
 * start non-null and their setters reject null, which lets every other method read Length
 * directly. Unrecognized tags are kept in _unknownFields and written back out.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace com.zenmerix.async {

  public sealed class LobbyJoinGameRequest : pb::IMessage<LobbyJoinGameRequest> {
    private static readonly pb::MessageParser<LobbyJoinGameRequest> _parser = new pb::MessageParser<LobbyJoinGameRequest>(() => new LobbyJoinGameRequest());
    private pb::UnknownFieldSet _unknownFields;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pb::MessageParser<LobbyJoinGameRequest> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pbr::MessageDescriptor Descriptor {
      // The descriptor is looked up at position 67 in AsyncReflection.Descriptor's message list,
      // so it depends on that list's order.
      get { return global::com.zenmerix.async.AsyncReflection.Descriptor.MessageTypes[67]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public LobbyJoinGameRequest() {
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public LobbyJoinGameRequest(LobbyJoinGameRequest other) : this() {
      gameId_ = other.gameId_;
      // Strings and ByteString are immutable, so sharing the references gives an independent copy.
      password_ = other.password_;
      userData_ = other.userData_;
      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public LobbyJoinGameRequest Clone() {
      return new LobbyJoinGameRequest(this);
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

    /// <summary>Field number for the "password" field.</summary>
    public const int PasswordFieldNumber = 2;
    private string password_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public string Password {
      get { return password_; }
      set {
        // CheckNotNull throws ArgumentNullException for null, so clearing the field takes an empty
        // string.
        password_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "user_data" field.</summary>
    public const int UserDataFieldNumber = 3;
    private pb::ByteString userData_ = pb::ByteString.Empty;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public pb::ByteString UserData {
      get { return userData_; }
      set {
        userData_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override bool Equals(object other) {
      return Equals(other as LobbyJoinGameRequest);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool Equals(LobbyJoinGameRequest other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      if (GameId != other.GameId) return false;
      // String == compares characters ordinally and ByteString == compares bytes, so equal
      // contents read separately count as equal.
      if (Password != other.Password) return false;
      if (UserData != other.UserData) return false;
      return Equals(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override int GetHashCode() {
      int hash = 1;
      if (GameId != 0L) hash ^= GameId.GetHashCode();
      // Each non-default field is XOR-ed into the hash, so an empty message keeps a hash of 1.
      if (Password.Length != 0) hash ^= Password.GetHashCode();
      if (UserData.Length != 0) hash ^= UserData.GetHashCode();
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
      if (Password.Length != 0) {
        // Tag 18 is field 2 length-delimited, (2 << 3) | 2, and tag 26 below is field 3, (3 << 3)
        // | 2. WriteString emits UTF-8 bytes behind a length prefix.
        output.WriteRawTag(18);
        output.WriteString(Password);
      }
      if (UserData.Length != 0) {
        output.WriteRawTag(26);
        output.WriteBytes(UserData);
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
      if (Password.Length != 0) {
        // The string size counts UTF-8 bytes, not characters; for example, a 4-letter ASCII value
        // costs 1 + 1 + 4 = 6 bytes.
        size += 1 + pb::CodedOutputStream.ComputeStringSize(Password);
      }
      if (UserData.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeBytesSize(UserData);
      }
      if (_unknownFields != null) {
        size += _unknownFields.CalculateSize();
      }
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(LobbyJoinGameRequest other) {
      if (other == null) {
        return;
      }
      if (other.GameId != 0L) {
        GameId = other.GameId;
      }
      // An empty string or payload in other looks unset, so merging never clears a value already
      // held here.
      if (other.Password.Length != 0) {
        Password = other.Password;
      }
      if (other.UserData.Length != 0) {
        UserData = other.UserData;
      }
      _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(pb::CodedInputStream input) {
      uint tag;
      while ((tag = input.ReadTag()) != 0) {
      // An end-group tag (wire type 4) stops reading and returns without consuming more input.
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
          case 18: {
            // ReadString decodes UTF-8, and a repeated field overwrites its earlier occurrences.
            Password = input.ReadString();
            break;
          }
          case 26: {
            UserData = input.ReadBytes();
            break;
          }
        }
      }
    }

  }

}

#endregion Designer generated code
