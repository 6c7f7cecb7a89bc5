/*
 * AsyncBuddyList is a protobuf message holding three repeated fields: AsyncBuddy entries (field
 * 1), Player entries (field 2) and int values in Present (field 3). Each list has a static
 * FieldCodec that carries its tag and element encoding. WriteTo, CalculateSize and MergeFrom all
 * use the same codec, so sizes, output and parsing agree. The lists are readonly and never null;
 * callers change them through the RepeatedField API, not by assignment. Merging, whether from
 * another instance or from bytes, appends rather than replaces, so merging the same data twice
 * doubles the entries.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace com.zenmerix.async {

  public sealed class AsyncBuddyList : pb::IMessage<AsyncBuddyList> {
    private static readonly pb::MessageParser<AsyncBuddyList> _parser = new pb::MessageParser<AsyncBuddyList>(() => new AsyncBuddyList());
    private pb::UnknownFieldSet _unknownFields;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pb::MessageParser<AsyncBuddyList> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pbr::MessageDescriptor Descriptor {
      // Index 3 in the reflection descriptor's message list; it must match that list's order.
      get { return global::com.zenmerix.async.AsyncReflection.Descriptor.MessageTypes[3]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public AsyncBuddyList() {
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public AsyncBuddyList(AsyncBuddyList other) : this() {
      // Each list is cloned, so adding or removing entries on the copy leaves the source's lists
      // unchanged.
      buddy_ = other.buddy_.Clone();
      player_ = other.player_.Clone();
      present_ = other.present_.Clone();
      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public AsyncBuddyList Clone() {
      return new AsyncBuddyList(this);
    }

    /// <summary>Field number for the "buddy" field.</summary>
    public const int BuddyFieldNumber = 1;
    private static readonly pb::FieldCodec<global::com.zenmerix.async.AsyncBuddy> _repeated_buddy_codec
        = pb::FieldCodec.ForMessage(10, global::com.zenmerix.async.AsyncBuddy.Parser);
    private readonly pbc::RepeatedField<global::com.zenmerix.async.AsyncBuddy> buddy_ = new pbc::RepeatedField<global::com.zenmerix.async.AsyncBuddy>();
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public pbc::RepeatedField<global::com.zenmerix.async.AsyncBuddy> Buddy {
      get { return buddy_; }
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

    /// <summary>Field number for the "present" field.</summary>
    public const int PresentFieldNumber = 3;
    private static readonly pb::FieldCodec<int> _repeated_present_codec
        = pb::FieldCodec.ForInt32(26);
    private readonly pbc::RepeatedField<int> present_ = new pbc::RepeatedField<int>();
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public pbc::RepeatedField<int> Present {
      get { return present_; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override bool Equals(object other) {
      return Equals(other as AsyncBuddyList);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool Equals(AsyncBuddyList other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      // RepeatedField equality compares counts and then elements in order, so the same entries in
      // a different order are unequal.
      if(!buddy_.Equals(other.buddy_)) return false;
      if(!player_.Equals(other.player_)) return false;
      if(!present_.Equals(other.present_)) return false;
      return Equals(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override int GetHashCode() {
      int hash = 1;
      // The lists are hashed unconditionally because they are never null; an empty list still
      // contributes its own hash.
      hash ^= buddy_.GetHashCode();
      hash ^= player_.GetHashCode();
      hash ^= present_.GetHashCode();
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
      // Fields go out in field-number order, and an empty list writes nothing at all.
      buddy_.WriteTo(output, _repeated_buddy_codec);
      player_.WriteTo(output, _repeated_player_codec);
      present_.WriteTo(output, _repeated_present_codec);
      if (_unknownFields != null) {
        _unknownFields.WriteTo(output);
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int CalculateSize() {
      int size = 0;
      size += buddy_.CalculateSize(_repeated_buddy_codec);
      size += player_.CalculateSize(_repeated_player_codec);
      size += present_.CalculateSize(_repeated_present_codec);
      if (_unknownFields != null) {
        size += _unknownFields.CalculateSize();
      }
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(AsyncBuddyList other) {
      if (other == null) {
        return;
      }
      // Add appends other's entries after the existing ones, so duplicates are kept and order is
      // source-then-other.
      buddy_.Add(other.buddy_);
      player_.Add(other.player_);
      present_.Add(other.present_);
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
          case 10: {
            // Each tag-10 entry parses one AsyncBuddy and appends it.
            buddy_.AddEntriesFrom(input, _repeated_buddy_codec);
            break;
          }
          case 18: {
            player_.AddEntriesFrom(input, _repeated_player_codec);
            break;
          }
          // Both tags reach field 3: 26 is the packed form and 24 ((3 << 3) | 0) a single unpacked
          // varint. AddEntriesFrom handles either, so data in either encoding is accepted.
          case 26:
          case 24: {
            present_.AddEntriesFrom(input, _repeated_present_codec);
            break;
          }
        }
      }
    }

  }

}

#endregion Designer generated code
