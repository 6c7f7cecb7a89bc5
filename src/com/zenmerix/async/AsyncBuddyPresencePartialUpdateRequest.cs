/*
 * Carries two lists of ints, Present and Absent, as a protobuf message whose fields are both
 * repeated int32. Each list is a readonly field created with the object, so callers change its
 * contents but never replace it. The static codecs bind each list to its wire tag and are shared
 * by WriteTo, CalculateSize and the stream MergeFrom. Reading accepts both the packed and the
 * one-value-per-tag encodings, while writing always uses the packed form. Unknown fields are kept
 * and written back.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace com.zenmerix.async {

  public sealed class AsyncBuddyPresencePartialUpdateRequest : pb::IMessage<AsyncBuddyPresencePartialUpdateRequest> {
    private static readonly pb::MessageParser<AsyncBuddyPresencePartialUpdateRequest> _parser = new pb::MessageParser<AsyncBuddyPresencePartialUpdateRequest>(() => new AsyncBuddyPresencePartialUpdateRequest());
    private pb::UnknownFieldSet _unknownFields;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pb::MessageParser<AsyncBuddyPresencePartialUpdateRequest> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pbr::MessageDescriptor Descriptor {
      get { return global::com.zenmerix.async.AsyncReflection.Descriptor.MessageTypes[45]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public AsyncBuddyPresencePartialUpdateRequest() {
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public AsyncBuddyPresencePartialUpdateRequest(AsyncBuddyPresencePartialUpdateRequest other) : this() {
      // RepeatedField.Clone copies the list, so the clone and the source can then change
      // independently.
      present_ = other.present_.Clone();
      absent_ = other.absent_.Clone();
      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public AsyncBuddyPresencePartialUpdateRequest Clone() {
      return new AsyncBuddyPresencePartialUpdateRequest(this);
    }

    /// <summary>Field number for the "present" field.</summary>
    public const int PresentFieldNumber = 1;
    /// <summary>
    /// Tag 10 is field 1 with the length-delimited wire type, which makes the codec write the list
    /// packed: one tag, a byte length, then the varints.
    /// </summary>
    private static readonly pb::FieldCodec<int> _repeated_present_codec
        = pb::FieldCodec.ForInt32(10);
    /// <summary>
    /// Because it is initialised here and readonly, Present is never null. An empty list simply
    /// writes nothing.
    /// </summary>
    private readonly pbc::RepeatedField<int> present_ = new pbc::RepeatedField<int>();
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public pbc::RepeatedField<int> Present {
      get { return present_; }
    }

    /// <summary>Field number for the "absent" field.</summary>
    public const int AbsentFieldNumber = 2;
    private static readonly pb::FieldCodec<int> _repeated_absent_codec
        = pb::FieldCodec.ForInt32(18);
    /// <summary>
    /// Like present_, this list is never null; it uses tag 18 (field 2, packed).
    /// </summary>
    private readonly pbc::RepeatedField<int> absent_ = new pbc::RepeatedField<int>();
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public pbc::RepeatedField<int> Absent {
      get { return absent_; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override bool Equals(object other) {
      return Equals(other as AsyncBuddyPresencePartialUpdateRequest);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool Equals(AsyncBuddyPresencePartialUpdateRequest other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      // RepeatedField equality compares elements in order, so the same values in a different order
      // are unequal.
      if(!present_.Equals(other.present_)) return false;
      if(!absent_.Equals(other.absent_)) return false;
      return Equals(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override int GetHashCode() {
      int hash = 1;
      // Both lists are always hashed, even when empty, because they are never null.
      hash ^= present_.GetHashCode();
      hash ^= absent_.GetHashCode();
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
      // Fields are written in field-number order, and an empty list adds no bytes. For example,
      // Present {1, 300} writes tag 10, length 3, then 1 and the two-byte varint for 300.
      present_.WriteTo(output, _repeated_present_codec);
      absent_.WriteTo(output, _repeated_absent_codec);
      if (_unknownFields != null) {
        _unknownFields.WriteTo(output);
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int CalculateSize() {
      int size = 0;
      // For that same list the size is 1 tag byte + 1 length byte + 3 data bytes = 5. A negative
      // int takes 10 data bytes.
      size += present_.CalculateSize(_repeated_present_codec);
      size += absent_.CalculateSize(_repeated_absent_codec);
      if (_unknownFields != null) {
        size += _unknownFields.CalculateSize();
      }
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(AsyncBuddyPresencePartialUpdateRequest other) {
      if (other == null) {
        return;
      }
      // Merging appends other's entries instead of replacing them, so duplicates are kept: merging
      // {1, 2} into {2} gives {2, 1, 2}.
      present_.Add(other.present_);
      absent_.Add(other.absent_);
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
          // Tag 10 is the packed form and tag 8 a single unpacked varint. AddEntriesFrom handles
          // both, so either encoding from a sender is accepted.
          case 10:
          case 8: {
            present_.AddEntriesFrom(input, _repeated_present_codec);
            break;
          }
          // Absent follows the same rule: 18 is packed and 16 is unpacked.
          case 18:
          case 16: {
            absent_.AddEntriesFrom(input, _repeated_absent_codec);
            break;
          }
        }
      }
    }

  }

}

#endregion Designer generated code
