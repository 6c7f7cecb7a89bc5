/*
 * Carries a chat message for a game and converts it to and from the Protocol Buffers wire format.
 * It holds an int64 GameId, the Text, an optional Player sender, a Profanity flag, an int32 Code
 * and a repeated list of int32 recipient ids. The layout is close to ClientChatBlockedRequest, but
 * here a single Profanity flag stands in place of the two flags, and the fields are numbered 1 to
 * 6 without a gap. Because of that, several tag values differ between the two types. Scalar fields
 * treat their defaults as unset, the sender is null when unset, and merges append recipient ids.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace com.zenmerix.async {

  public sealed class ClientChatRequest : pb::IMessage<ClientChatRequest> {
    private static readonly pb::MessageParser<ClientChatRequest> _parser = new pb::MessageParser<ClientChatRequest>(() => new ClientChatRequest());
    private pb::UnknownFieldSet _unknownFields;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pb::MessageParser<ClientChatRequest> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pbr::MessageDescriptor Descriptor {
      // Descriptor at position 25 in AsyncReflection's message list. The index must match this
      // type's place there.
      get { return global::com.zenmerix.async.AsyncReflection.Descriptor.MessageTypes[25]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public ClientChatRequest() {
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public ClientChatRequest(ClientChatRequest other) : this() {
      gameId_ = other.gameId_;
      text_ = other.text_;
      // The sender and the recipient list are cloned, so the copy shares no mutable state with the
      // source. Scalars and the immutable string are assigned directly.
      sender_ = other.sender_ != null ? other.sender_.Clone() : null;
      profanity_ = other.profanity_;
      code_ = other.code_;
      recipientIds_ = other.recipientIds_.Clone();
      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public ClientChatRequest Clone() {
      return new ClientChatRequest(this);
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
        // CheckNotNull throws ArgumentNullException for null, which keeps text_ non-null for the
        // Length checks below.
        text_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "sender" field.</summary>
    public const int SenderFieldNumber = 3;
    private global::com.zenmerix.Player sender_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public global::com.zenmerix.Player Sender {
      get { return sender_; }
      set {
        sender_ = value;
      }
    }

    /// <summary>Field number for the "profanity" field.</summary>
    public const int ProfanityFieldNumber = 4;
    private bool profanity_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool Profanity {
      get { return profanity_; }
      set {
        profanity_ = value;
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

    /// <summary>Field number for the "recipient_ids" field.</summary>
    public const int RecipientIdsFieldNumber = 6;
    /// <summary>
    /// Codec for field 6 with tag 50 (6 × 8 + wire type 2), so WriteTo emits the ids in packed
    /// form.
    /// </summary>
    private static readonly pb::FieldCodec<int> _repeated_recipientIds_codec
        = pb::FieldCodec.ForInt32(50);
    private readonly pbc::RepeatedField<int> recipientIds_ = new pbc::RepeatedField<int>();
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public pbc::RepeatedField<int> RecipientIds {
      get { return recipientIds_; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override bool Equals(object other) {
      return Equals(other as ClientChatRequest);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool Equals(ClientChatRequest other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      if (GameId != other.GameId) return false;
      if (Text != other.Text) return false;
      // object.Equals treats two null senders as equal and one null sender as unequal, before it
      // calls Player's Equals.
      if (!object.Equals(Sender, other.Sender)) return false;
      if (Profanity != other.Profanity) return false;
      if (Code != other.Code) return false;
      if(!recipientIds_.Equals(other.recipientIds_)) return false;
      return Equals(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override int GetHashCode() {
      int hash = 1;
      if (GameId != 0L) hash ^= GameId.GetHashCode();
      if (Text.Length != 0) hash ^= Text.GetHashCode();
      if (sender_ != null) hash ^= Sender.GetHashCode();
      if (Profanity != false) hash ^= Profanity.GetHashCode();
      if (Code != 0) hash ^= Code.GetHashCode();
      hash ^= recipientIds_.GetHashCode();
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
      if (Text.Length != 0) {
        output.WriteRawTag(18);
        output.WriteString(Text);
      }
      if (sender_ != null) {
        // Tag 26 is field 3 with wire type 2, followed by the Player's length and bytes. In
        // ClientChatBlockedRequest, the sender is field 4 with tag 34 instead.
        output.WriteRawTag(26);
        output.WriteMessage(Sender);
      }
      if (Profanity != false) {
        // Tag 32 is field 4 as a varint. Only true reaches this line, so the value byte is always
        // 1.
        output.WriteRawTag(32);
        output.WriteBool(Profanity);
      }
      if (Code != 0) {
        output.WriteRawTag(40);
        output.WriteInt32(Code);
      }
      // Writes nothing when the list is empty.
      recipientIds_.WriteTo(output, _repeated_recipientIds_codec);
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
      if (Text.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(Text);
      }
      if (sender_ != null) {
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(Sender);
      }
      if (Profanity != false) {
        // A set Profanity flag costs one tag byte plus one value byte.
        size += 1 + 1;
      }
      if (Code != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(Code);
      }
      // Worked example: ids [1, 300] cost 1 tag byte, 1 length byte and 1 + 2 varint bytes, 5 in
      // total.
      size += recipientIds_.CalculateSize(_repeated_recipientIds_codec);
      if (_unknownFields != null) {
        size += _unknownFields.CalculateSize();
      }
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(ClientChatRequest other) {
      if (other == null) {
        return;
      }
      if (other.GameId != 0L) {
        GameId = other.GameId;
      }
      if (other.Text.Length != 0) {
        Text = other.Text;
      }
      // The sender is merged into an existing or new Player, so fields already set on this side
      // survive unless other overrides them.
      if (other.sender_ != null) {
        if (sender_ == null) {
          Sender = new global::com.zenmerix.Player();
        }
        Sender.MergeFrom(other.Sender);
      }
      if (other.Profanity != false) {
        Profanity = other.Profanity;
      }
      if (other.Code != 0) {
        Code = other.Code;
      }
      // Appends other's recipient ids after the current ones, keeping duplicates.
      recipientIds_.Add(other.recipientIds_);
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
            Text = input.ReadString();
            break;
          }
          case 26: {
            if (sender_ == null) {
              Sender = new global::com.zenmerix.Player();
            }
            // Repeated sender records on the wire merge into the same Player.
            input.ReadMessage(Sender);
            break;
          }
          case 32: {
            Profanity = input.ReadBool();
            break;
          }
          case 40: {
            Code = input.ReadInt32();
            break;
          }
          // Tag 50 is the packed form of field 6, and 48 (6 × 8 + wire type 0) is a lone varint.
          // Both forms append to the list.
          case 50:
          case 48: {
            recipientIds_.AddEntriesFrom(input, _repeated_recipientIds_codec);
            break;
          }
        }
      }
    }

  }

}

#endregion Designer generated code
