/*
 * Pairs an int64 GameId with an ordered list of ChatHistoryEntry messages and converts both to and
 * from the Protocol Buffers wire format. Each entry is encoded as its own length-delimited record
 * under field 2 and decoded with ChatHistoryEntry.Parser. The order on the wire is therefore the
 * order in Entry. GameId treats zero as unset, and merging appends entries rather than replacing
 * them.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace com.zenmerix.async {

  public sealed class ClientChatHistoryRequest : pb::IMessage<ClientChatHistoryRequest> {
    private static readonly pb::MessageParser<ClientChatHistoryRequest> _parser = new pb::MessageParser<ClientChatHistoryRequest>(() => new ClientChatHistoryRequest());
    private pb::UnknownFieldSet _unknownFields;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pb::MessageParser<ClientChatHistoryRequest> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pbr::MessageDescriptor Descriptor {
      // Descriptor at position 29 in AsyncReflection's message list. The index must match this
      // type's place there.
      get { return global::com.zenmerix.async.AsyncReflection.Descriptor.MessageTypes[29]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public ClientChatHistoryRequest() {
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public ClientChatHistoryRequest(ClientChatHistoryRequest other) : this() {
      gameId_ = other.gameId_;
      // RepeatedField's Clone also deep-clones each message element, so entries in the copy can be
      // edited without touching the source.
      entry_ = other.entry_.Clone();
      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public ClientChatHistoryRequest Clone() {
      return new ClientChatHistoryRequest(this);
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

    /// <summary>Field number for the "entry" field.</summary>
    public const int EntryFieldNumber = 2;
    /// <summary>
    /// Tag 18 is field 2 with wire type 2. Message fields are never packed, so each entry gets its
    /// own tag and length prefix.
    /// </summary>
    private static readonly pb::FieldCodec<global::com.zenmerix.async.ChatHistoryEntry> _repeated_entry_codec
        = pb::FieldCodec.ForMessage(18, global::com.zenmerix.async.ChatHistoryEntry.Parser);
    private readonly pbc::RepeatedField<global::com.zenmerix.async.ChatHistoryEntry> entry_ = new pbc::RepeatedField<global::com.zenmerix.async.ChatHistoryEntry>();
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public pbc::RepeatedField<global::com.zenmerix.async.ChatHistoryEntry> Entry {
      get { return entry_; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override bool Equals(object other) {
      return Equals(other as ClientChatHistoryRequest);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool Equals(ClientChatHistoryRequest other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      if (GameId != other.GameId) return false;
      // Entries are compared pairwise in order with ChatHistoryEntry.Equals. Lists of different
      // lengths are never equal.
      if(!entry_.Equals(other.entry_)) return false;
      return Equals(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override int GetHashCode() {
      int hash = 1;
      if (GameId != 0L) hash ^= GameId.GetHashCode();
      // The list's hash is folded in unconditionally. An empty list still contributes its own
      // fixed value.
      hash ^= entry_.GetHashCode();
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
      // Writes one tagged record per entry, and nothing when the list is empty.
      entry_.WriteTo(output, _repeated_entry_codec);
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
      // Sums, for every entry, one tag byte plus that entry's length prefix and encoded size.
      size += entry_.CalculateSize(_repeated_entry_codec);
      if (_unknownFields != null) {
        size += _unknownFields.CalculateSize();
      }
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(ClientChatHistoryRequest other) {
      if (other == null) {
        return;
      }
      if (other.GameId != 0L) {
        GameId = other.GameId;
      }
      // Appends other's entries after the current ones rather than replacing the list. Merging two
      // and three entries yields five.
      entry_.Add(other.entry_);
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
            _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, input);
            break;
          case 8: {
            GameId = input.ReadInt64();
            break;
          }
          case 18: {
            // Each tag 18 parses and adds exactly one entry, so repeated records accumulate in
            // wire order.
            entry_.AddEntriesFrom(input, _repeated_entry_codec);
            break;
          }
        }
      }
    }

  }

}

#endregion Designer generated code
