/*
 * Bundles two separate repeated lists into one protobuf message: AsyncIgnore entries in field 1
 * and Player entries in field 2. Both lists are readonly and never null, and callers edit them
 * through the Ignore and Player getters rather than replacing them. Each list has a static codec
 * that fixes its tag. WriteTo, CalculateSize and the stream MergeFrom all go through these codecs,
 * so the tags they use always agree. This message does not link the two lists, and their lengths
 * and orders are independent of each other.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace com.zenmerix.async {

  public sealed class AsyncIgnoreList : pb::IMessage<AsyncIgnoreList> {
    private static readonly pb::MessageParser<AsyncIgnoreList> _parser = new pb::MessageParser<AsyncIgnoreList>(() => new AsyncIgnoreList());
    private pb::UnknownFieldSet _unknownFields;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pb::MessageParser<AsyncIgnoreList> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pbr::MessageDescriptor Descriptor {
      // This is an index into AsyncReflection's message list and must match this message's
      // position there.
      get { return global::com.zenmerix.async.AsyncReflection.Descriptor.MessageTypes[5]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public AsyncIgnoreList() {
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public AsyncIgnoreList(AsyncIgnoreList other) : this() {
      // RepeatedField.Clone makes deep copies of message elements, so the copy's entries are
      // independent of the source.
      ignore_ = other.ignore_.Clone();
      player_ = other.player_.Clone();
      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public AsyncIgnoreList Clone() {
      return new AsyncIgnoreList(this);
    }

    /// <summary>Field number for the "ignore" field.</summary>
    public const int IgnoreFieldNumber = 1;
    private static readonly pb::FieldCodec<global::com.zenmerix.async.AsyncIgnore> _repeated_ignore_codec
        = pb::FieldCodec.ForMessage(10, global::com.zenmerix.async.AsyncIgnore.Parser);
    /// <summary>
    /// The list is readonly and created here, so Ignore is never null, and an empty list writes
    /// nothing.
    /// </summary>
    private readonly pbc::RepeatedField<global::com.zenmerix.async.AsyncIgnore> ignore_ = new pbc::RepeatedField<global::com.zenmerix.async.AsyncIgnore>();
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public pbc::RepeatedField<global::com.zenmerix.async.AsyncIgnore> Ignore {
      get { return ignore_; }
    }

    /// <summary>Field number for the "player" field.</summary>
    public const int PlayerFieldNumber = 2;
    private static readonly pb::FieldCodec<global::com.zenmerix.Player> _repeated_player_codec
        = pb::FieldCodec.ForMessage(18, global::com.zenmerix.Player.Parser);
    private readonly pbc::RepeatedField<global::com.zenmerix.Player> player_ = new pbc::RepeatedField<global::com.zenmerix.Player>();
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public pbc::RepeatedField<global::com.zenmerix.Player> Player {
      get { return player_; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override bool Equals(object other) {
      return Equals(other as AsyncIgnoreList);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool Equals(AsyncIgnoreList other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      // RepeatedField equality compares elements one by one in order. The same entries in a
      // different order compare unequal.
      if(!ignore_.Equals(other.ignore_)) return false;
      if(!player_.Equals(other.player_)) return false;
      return Equals(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override int GetHashCode() {
      int hash = 1;
      hash ^= ignore_.GetHashCode();
      hash ^= player_.GetHashCode();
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
      // Ignore entries are written before Player entries. MergeFrom switches on each tag, so a
      // reader accepts either order.
      ignore_.WriteTo(output, _repeated_ignore_codec);
      player_.WriteTo(output, _repeated_player_codec);
      if (_unknownFields != null) {
        _unknownFields.WriteTo(output);
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int CalculateSize() {
      int size = 0;
      // Each element costs its tag byte, its length prefix and its body. For example, two entries
      // of 3 bytes each add 2 × (1 + 1 + 3) = 10.
      size += ignore_.CalculateSize(_repeated_ignore_codec);
      size += player_.CalculateSize(_repeated_player_codec);
      if (_unknownFields != null) {
        size += _unknownFields.CalculateSize();
      }
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(AsyncIgnoreList other) {
      if (other == null) {
        return;
      }
      // Other's entries are appended after the existing ones and are neither matched nor
      // de-duplicated. Merging the same list twice therefore lists its entries twice.
      ignore_.Add(other.ignore_);
      player_.Add(other.player_);
      _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(pb::CodedInputStream input) {
      uint tag;
      while ((tag = input.ReadTag()) != 0) {
      // Wire type 4 is an end-group tag. Returning here leaves it for the enclosing group decoder.
      if ((tag & 7) == 4) {
        // Abort on any end group tag.
        return;
      }
      switch(tag) {
          default:
            _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, input);
            break;
          case 10: {
            // AddEntriesFrom reads one element for each occurrence of tag 10 and appends it.
            // Entries scattered through the stream keep their wire order.
            ignore_.AddEntriesFrom(input, _repeated_ignore_codec);
            break;
          }
          case 18: {
            player_.AddEntriesFrom(input, _repeated_player_codec);
            break;
          }
        }
      }
    }

  }

}

#endregion Designer generated code
