/*
 * Holds a chat request made of a game id, a text, a list of recipient ids and an integer code, and
 * converts it to and from the protobuf binary wire format. Parser creates empty instances, and
 * MergeFrom(CodedInputStream) fills them tag by tag. WriteTo and CalculateSize walk the same four
 * fields in field-number order and skip any scalar still at its default of zero or empty, so the
 * size they report matches the bytes written. Fields the reader does not recognise are kept in
 * _unknownFields, so writing the message back out reproduces them. Clone, Equals, GetHashCode and
 * both MergeFrom overloads each list every field, so a new field has to be added to all of them.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace com.zenmerix.async {

  public sealed class MulticastChatRequest : pb::IMessage<MulticastChatRequest> {
    private static readonly pb::MessageParser<MulticastChatRequest> _parser = new pb::MessageParser<MulticastChatRequest>(() => new MulticastChatRequest());
    /// <summary>
    /// Stays null until a field with an unrecognised tag is read or merged in, which is why the
    /// hash, write and size code check it for null first.
    /// </summary>
    private pb::UnknownFieldSet _unknownFields;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pb::MessageParser<MulticastChatRequest> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pbr::MessageDescriptor Descriptor {
      // Looks the descriptor up by its position in AsyncReflection's message list, so index 24 is
      // tied to where this message sits among that file's messages.
      get { return global::com.zenmerix.async.AsyncReflection.Descriptor.MessageTypes[24]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public MulticastChatRequest() {
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public MulticastChatRequest(MulticastChatRequest other) : this() {
      // Strings are immutable, so sharing text_ is enough, but the recipient list is cloned so
      // that edits to one copy never reach the other.
      gameId_ = other.gameId_;
      text_ = other.text_;
      recipientIds_ = other.recipientIds_.Clone();
      code_ = other.code_;
      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public MulticastChatRequest Clone() {
      return new MulticastChatRequest(this);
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

    /// <summary>Field number for the "text" field.</summary>
    public const int TextFieldNumber = 2;
    private string text_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public string Text {
      get { return text_; }
      set {
        // Null is rejected with an exception, so text_ is never null and the Length checks below
        // cannot fail. The empty string stands for an absent field.
        text_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "recipient_ids" field.</summary>
    public const int RecipientIdsFieldNumber = 3;
    /// <summary>
    /// Tag 26 is field 3 with wire type 2 (3 &lt;&lt; 3 | 2), so WriteTo packs all ids into one
    /// length-delimited block.
    /// </summary>
    private static readonly pb::FieldCodec<int> _repeated_recipientIds_codec
        = pb::FieldCodec.ForInt32(26);
    /// <summary>
    /// Readonly and exposed only through a getter, so callers change recipients by adding to or
    /// clearing this list, never by replacing it.
    /// </summary>
    private readonly pbc::RepeatedField<int> recipientIds_ = new pbc::RepeatedField<int>();
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public pbc::RepeatedField<int> RecipientIds {
      get { return recipientIds_; }
    }

    /// <summary>Field number for the "code" field.</summary>
    public const int CodeFieldNumber = 4;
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
      return Equals(other as MulticastChatRequest);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool Equals(MulticastChatRequest other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      if (GameId != other.GameId) return false;
      if (Text != other.Text) return false;
      // RepeatedField equality compares the lists element by element, so the same ids in a
      // different order make the messages unequal.
      if(!recipientIds_.Equals(other.recipientIds_)) return false;
      if (Code != other.Code) return false;
      return Equals(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override int GetHashCode() {
      int hash = 1;
      // Default values are skipped, as in WriteTo, so a zero GameId contributes nothing to the
      // hash.
      if (GameId != 0L) hash ^= GameId.GetHashCode();
      if (Text.Length != 0) hash ^= Text.GetHashCode();
      hash ^= recipientIds_.GetHashCode();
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
      if (GameId != 0L) {
        // Tag 8 is field 1 with varint wire type (1 << 3 | 0). Every tag in this message fits in
        // one byte because the field numbers are below 16.
        output.WriteRawTag(8);
        output.WriteInt64(GameId);
      }
      if (Text.Length != 0) {
        output.WriteRawTag(18);
        output.WriteString(Text);
      }
      // Writes nothing for an empty list; otherwise it writes one packed block under tag 26.
      recipientIds_.WriteTo(output, _repeated_recipientIds_codec);
      if (Code != 0) {
        output.WriteRawTag(32);
        output.WriteInt32(Code);
      }
      if (_unknownFields != null) {
        _unknownFields.WriteTo(output);
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int CalculateSize() {
      int size = 0;
      if (GameId != 0L) {
        // The 1 is the one-byte tag. For example, GameId 300 needs a two-byte varint, so this adds
        // 3.
        size += 1 + pb::CodedOutputStream.ComputeInt64Size(GameId);
      }
      if (Text.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(Text);
      }
      size += recipientIds_.CalculateSize(_repeated_recipientIds_codec);
      if (Code != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(Code);
      }
      if (_unknownFields != null) {
        size += _unknownFields.CalculateSize();
      }
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(MulticastChatRequest other) {
      // A null source leaves this message unchanged rather than throwing.
      if (other == null) {
        return;
      }
      // Only non-default values overwrite, so a merge can never reset a field to zero or empty.
      // Recipient ids are appended rather than replaced.
      if (other.GameId != 0L) {
        GameId = other.GameId;
      }
      if (other.Text.Length != 0) {
        Text = other.Text;
      }
      recipientIds_.Add(other.recipientIds_);
      if (other.Code != 0) {
        Code = other.Code;
      }
      _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(pb::CodedInputStream input) {
      uint tag;
      // ReadTag returns 0 at the end of the input or of the current length limit, which ends the
      // loop.
      while ((tag = input.ReadTag()) != 0) {
      if ((tag & 7) == 4) {
        // Abort on any end group tag.
        return;
      }
      switch(tag) {
          default:
            // Unrecognised tags are stored rather than dropped, including a known field number
            // sent with an unexpected wire type.
            _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, input);
            break;
          case 8: {
            // Each occurrence of tag 8 overwrites the previous one, so the last GameId on the wire
            // wins.
            GameId = input.ReadInt64();
            break;
          }
          case 18: {
            Text = input.ReadString();
            break;
          }
          // Accepts both the packed form (26) and the one-id-per-tag form (24), so either encoding
          // produces the same list.
          case 26:
          case 24: {
            recipientIds_.AddEntriesFrom(input, _repeated_recipientIds_codec);
            break;
          }
          case 32: {
            Code = input.ReadInt32();
            break;
          }
        }
      }
    }

  }

}

#endregion Designer generated code
