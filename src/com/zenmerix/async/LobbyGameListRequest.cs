/*
 * Holds a single opaque byte payload under field 1 and converts it to and from the protocol buffer
 * wire format. Parser creates empty instances, and MergeFrom(CodedInputStream) fills them tag by
 * tag. WriteTo and CalculateSize walk the same fields in the same order, so the size CalculateSize
 * reports matches what WriteTo emits. An empty payload is the default and is never written, so a
 * message with nothing set serializes to zero bytes. Tags the reader does not recognize are kept
 * in _unknownFields and written back out, so unknown data passes through intact.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace com.zenmerix.async {

  public sealed class LobbyGameListRequest : pb::IMessage<LobbyGameListRequest> {
    /// <summary>
    /// Shared by all callers; the factory lambda gives the parser a fresh empty instance for every
    /// parse.
    /// </summary>
    private static readonly pb::MessageParser<LobbyGameListRequest> _parser = new pb::MessageParser<LobbyGameListRequest>(() => new LobbyGameListRequest());
    /// <summary>
    /// Stays null until an unrecognized field is read or merged in, and every method checks for
    /// null before using it.
    /// </summary>
    private pb::UnknownFieldSet _unknownFields;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pb::MessageParser<LobbyGameListRequest> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pbr::MessageDescriptor Descriptor {
      // The descriptor is looked up by position, so index 65 depends on the order of message types
      // in AsyncReflection.Descriptor.
      get { return global::com.zenmerix.async.AsyncReflection.Descriptor.MessageTypes[65]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public LobbyGameListRequest() {
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public LobbyGameListRequest(LobbyGameListRequest other) : this() {
      // ByteString is immutable, so the copy can share the same instance without either message
      // affecting the other.
      gameList_ = other.gameList_;
      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public LobbyGameListRequest Clone() {
      return new LobbyGameListRequest(this);
    }

    /// <summary>Field number for the "game_list" field.</summary>
    public const int GameListFieldNumber = 1;
    /// <summary>
    /// Starts as ByteString.Empty rather than null, and the setter rejects null, so Length can be
    /// read below without a null check.
    /// </summary>
    private pb::ByteString gameList_ = pb::ByteString.Empty;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public pb::ByteString GameList {
      get { return gameList_; }
      set {
        gameList_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override bool Equals(object other) {
      return Equals(other as LobbyGameListRequest);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool Equals(LobbyGameListRequest other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      // ByteString == compares content, so two separately read payloads with the same bytes are
      // equal.
      if (GameList != other.GameList) return false;
      return Equals(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override int GetHashCode() {
      int hash = 1;
      // Skipping an empty payload keeps an unset message's hash at 1, which matches Equals
      // treating all empty payloads as equal.
      if (GameList.Length != 0) hash ^= GameList.GetHashCode();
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
      if (GameList.Length != 0) {
        // Tag 10 is field 1 with wire type 2 (length-delimited): (1 << 3) | 2.
        output.WriteRawTag(10);
        output.WriteBytes(GameList);
      }
      if (_unknownFields != null) {
        _unknownFields.WriteTo(output);
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int CalculateSize() {
      int size = 0;
      if (GameList.Length != 0) {
        // The size is one tag byte plus the length prefix plus the bytes; for example, a 5-byte
        // payload gives 1 + (1 + 5) = 7.
        size += 1 + pb::CodedOutputStream.ComputeBytesSize(GameList);
      }
      if (_unknownFields != null) {
        size += _unknownFields.CalculateSize();
      }
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(LobbyGameListRequest other) {
      if (other == null) {
        return;
      }
      // An empty payload in other looks the same as an unset one, so merging never clears a value
      // already held here.
      if (other.GameList.Length != 0) {
        GameList = other.GameList;
      }
      _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(pb::CodedInputStream input) {
      uint tag;
      // ReadTag returns 0 at the end of the input, which ends the loop.
      while ((tag = input.ReadTag()) != 0) {
      if ((tag & 7) == 4) {
        // Abort on any end group tag.
        return;
      }
      switch(tag) {
          default:
            // Unrecognized tags are stored rather than dropped, so WriteTo emits them again.
            _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, input);
            break;
          case 10: {
            // If field 1 appears more than once, the last occurrence replaces the earlier ones.
            GameList = input.ReadBytes();
            break;
          }
        }
      }
    }

  }

}

#endregion Designer generated code
