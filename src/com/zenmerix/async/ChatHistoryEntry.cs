/*
 * Holds one chat history record and moves it to and from the Protocol Buffers wire format. The
 * record has two strings (From, Text), two int32 values (PlayerId, Code) and an int64 Timestamp.
 * Every field treats its default, an empty string or zero, as unset. WriteTo, CalculateSize,
 * GetHashCode and MergeFrom all skip default values, so a default is never written and a merge
 * never resets a field to its default. ClientChatHistoryRequest decodes each entry of its list
 * with this type's Parser. Unrecognised input is kept in _unknownFields and written back out last.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace com.zenmerix.async {

  public sealed class ChatHistoryEntry : pb::IMessage<ChatHistoryEntry> {
    private static readonly pb::MessageParser<ChatHistoryEntry> _parser = new pb::MessageParser<ChatHistoryEntry>(() => new ChatHistoryEntry());
    private pb::UnknownFieldSet _unknownFields;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pb::MessageParser<ChatHistoryEntry> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pbr::MessageDescriptor Descriptor {
      // Descriptor at position 28 in AsyncReflection's message list. The index must match this
      // type's place there.
      get { return global::com.zenmerix.async.AsyncReflection.Descriptor.MessageTypes[28]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public ChatHistoryEntry() {
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public ChatHistoryEntry(ChatHistoryEntry other) : this() {
      // All fields are strings or value types. Strings are immutable, so plain assignment gives an
      // independent copy, and only the unknown field set needs cloning.
      from_ = other.from_;
      text_ = other.text_;
      playerId_ = other.playerId_;
      timestamp_ = other.timestamp_;
      code_ = other.code_;
      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public ChatHistoryEntry Clone() {
      return new ChatHistoryEntry(this);
    }

    /// <summary>Field number for the "from" field.</summary>
    public const int FromFieldNumber = 1;
    /// <summary>
    /// Starts as the empty string, and the setter rejects null through CheckNotNull, which throws
    /// ArgumentNullException. Because of this, the Length checks elsewhere never meet null.
    /// </summary>
    private string from_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public string From {
      get { return from_; }
      set {
        from_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "text" field.</summary>
    public const int TextFieldNumber = 2;
    private string text_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public string Text {
      get { return text_; }
      set {
        text_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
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

    /// <summary>Field number for the "timestamp" field.</summary>
    public const int TimestampFieldNumber = 4;
    /// <summary>
    /// Encoded as an int64 varint, so any negative value takes the full ten bytes on the wire.
    /// </summary>
    private long timestamp_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public long Timestamp {
      get { return timestamp_; }
      set {
        timestamp_ = value;
      }
    }

    /// <summary>Field number for the "code" field.</summary>
    public const int CodeFieldNumber = 5;
    private int code_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int Code {
      get { return code_; }
      set {
        code_ = value;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override bool Equals(object other) {
      return Equals(other as ChatHistoryEntry);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool Equals(ChatHistoryEntry other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      // Strings compare by content with the string equality operator, not by reference.
      if (From != other.From) return false;
      if (Text != other.Text) return false;
      if (PlayerId != other.PlayerId) return false;
      if (Timestamp != other.Timestamp) return false;
      if (Code != other.Code) return false;
      return Equals(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override int GetHashCode() {
      int hash = 1;
      // Each non-default field is XOR-ed into the hash and defaults add nothing. As a result, two
      // instances that Equals calls equal always hash alike.
      if (From.Length != 0) hash ^= From.GetHashCode();
      if (Text.Length != 0) hash ^= Text.GetHashCode();
      if (PlayerId != 0) hash ^= PlayerId.GetHashCode();
      if (Timestamp != 0L) hash ^= Timestamp.GetHashCode();
      if (Code != 0) hash ^= Code.GetHashCode();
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
      if (From.Length != 0) {
        // Each tag is the field number times 8 plus the wire type. Tags 10 and 18 are fields 1 and
        // 2 with type 2 (length-delimited string). Tags 24, 32 and 40 are fields 3, 4 and 5 with
        // type 0 (varint). Fields are written in ascending number order.
        output.WriteRawTag(10);
        output.WriteString(From);
      }
      if (Text.Length != 0) {
        output.WriteRawTag(18);
        output.WriteString(Text);
      }
      if (PlayerId != 0) {
        output.WriteRawTag(24);
        output.WriteInt32(PlayerId);
      }
      if (Timestamp != 0L) {
        output.WriteRawTag(32);
        output.WriteInt64(Timestamp);
      }
      if (Code != 0) {
        output.WriteRawTag(40);
        output.WriteInt32(Code);
      }
      if (_unknownFields != null) {
        _unknownFields.WriteTo(output);
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int CalculateSize() {
      int size = 0;
      if (From.Length != 0) {
        // One byte for the tag, plus the string's length prefix and its UTF-8 bytes. Every tag in
        // this type is below 128, so a single tag byte always suffices.
        size += 1 + pb::CodedOutputStream.ComputeStringSize(From);
      }
      if (Text.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(Text);
      }
      if (PlayerId != 0) {
        // Int32 values are varints, and negatives are sign-extended. For example, a PlayerId of 5
        // takes 1 byte, but -1 takes 10.
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(PlayerId);
      }
      if (Timestamp != 0L) {
        size += 1 + pb::CodedOutputStream.ComputeInt64Size(Timestamp);
      }
      if (Code != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(Code);
      }
      if (_unknownFields != null) {
        size += _unknownFields.CalculateSize();
      }
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(ChatHistoryEntry other) {
      if (other == null) {
        return;
      }
      // Only non-default values from other overwrite this instance. A zero or empty value in other
      // leaves the current value in place: merging Code 0 into Code 7 keeps 7.
      if (other.From.Length != 0) {
        From = other.From;
      }
      if (other.Text.Length != 0) {
        Text = other.Text;
      }
      if (other.PlayerId != 0) {
        PlayerId = other.PlayerId;
      }
      if (other.Timestamp != 0L) {
        Timestamp = other.Timestamp;
      }
      if (other.Code != 0) {
        Code = other.Code;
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
            // Catches any field number outside 1 to 5, and any known number that arrives with a
            // different wire type, and keeps its bytes.
            _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, input);
            break;
          case 10: {
            // A later occurrence of the same field overwrites an earlier one, so the last value on
            // the wire wins.
            From = input.ReadString();
            break;
          }
          case 18: {
            Text = input.ReadString();
            break;
          }
          case 24: {
            PlayerId = input.ReadInt32();
            break;
          }
          case 32: {
            Timestamp = input.ReadInt64();
            break;
          }
          case 40: {
            Code = input.ReadInt32();
            break;
          }
        }
      }
    }

  }

}

#endregion Designer generated code
