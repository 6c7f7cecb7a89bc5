/*
 * AsyncBuddyListRequest is a protobuf message carrying an obsolete-marked bool Subscribe (field 1)
 * and a repeated string WebcardFilter (field 2). Like the neighbouring messages, it keeps unknown
 * fields and decodes through MergeFrom(CodedInputStream). It encodes through CalculateSize and
 * WriteTo, which must skip and include the same fields. The filter list is readonly and never
 * null; an empty list writes nothing. Both merge paths append to the list rather than replacing
 * it.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace com.zenmerix.async {

  public sealed class AsyncBuddyListRequest : pb::IMessage<AsyncBuddyListRequest> {
    private static readonly pb::MessageParser<AsyncBuddyListRequest> _parser = new pb::MessageParser<AsyncBuddyListRequest>(() => new AsyncBuddyListRequest());
    private pb::UnknownFieldSet _unknownFields;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pb::MessageParser<AsyncBuddyListRequest> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pbr::MessageDescriptor Descriptor {
      // Index 43 in the reflection descriptor's message list; it must match that list's order.
      get { return global::com.zenmerix.async.AsyncReflection.Descriptor.MessageTypes[43]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public AsyncBuddyListRequest() {
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public AsyncBuddyListRequest(AsyncBuddyListRequest other) : this() {
      subscribe_ = other.subscribe_;
      // The filter list is copied into a new RepeatedField so edits to the clone do not reach the
      // source; strings are immutable, so sharing them between the two is harmless.
      webcardFilter_ = other.webcardFilter_.Clone();
      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public AsyncBuddyListRequest Clone() {
      return new AsyncBuddyListRequest(this);
    }

    /// <summary>Field number for the "subscribe" field.</summary>
    public const int SubscribeFieldNumber = 1;
    private bool subscribe_;
    [global::System.ObsoleteAttribute]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool Subscribe {
      get { return subscribe_; }
      set {
        subscribe_ = value;
      }
    }

    /// <summary>Field number for the "webcard_filter" field.</summary>
    public const int WebcardFilterFieldNumber = 2;
    private static readonly pb::FieldCodec<string> _repeated_webcardFilter_codec
        = pb::FieldCodec.ForString(18);
    private readonly pbc::RepeatedField<string> webcardFilter_ = new pbc::RepeatedField<string>();
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public pbc::RepeatedField<string> WebcardFilter {
      get { return webcardFilter_; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override bool Equals(object other) {
      return Equals(other as AsyncBuddyListRequest);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool Equals(AsyncBuddyListRequest other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      if (Subscribe != other.Subscribe) return false;
      // List equality is order-sensitive, so ["a","b"] and ["b","a"] are unequal.
      if(!webcardFilter_.Equals(other.webcardFilter_)) return false;
      return Equals(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override int GetHashCode() {
      int hash = 1;
      if (Subscribe != false) hash ^= Subscribe.GetHashCode();
      // The list is hashed unconditionally because it is never null.
      hash ^= webcardFilter_.GetHashCode();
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
      // Tag 8 is field 1 as a varint; false is the default and is never written.
      if (Subscribe != false) {
        output.WriteRawTag(8);
        output.WriteBool(Subscribe);
      }
      // Writes one tagged entry per filter, in list order, and nothing for an empty list.
      webcardFilter_.WriteTo(output, _repeated_webcardFilter_codec);
      if (_unknownFields != null) {
        _unknownFields.WriteTo(output);
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int CalculateSize() {
      int size = 0;
      if (Subscribe != false) {
        // A true bool costs one tag byte and one value byte.
        size += 1 + 1;
      }
      // Each entry costs one tag byte plus its length prefix and UTF-8 byte count; for example
      // "abc" adds 1 + 1 + 3 = 5.
      size += webcardFilter_.CalculateSize(_repeated_webcardFilter_codec);
      if (_unknownFields != null) {
        size += _unknownFields.CalculateSize();
      }
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(AsyncBuddyListRequest other) {
      if (other == null) {
        return;
      }
      // A false in other never clears a true here.
      if (other.Subscribe != false) {
        Subscribe = other.Subscribe;
      }
      // other's filters are appended after the current ones, so duplicates survive.
      webcardFilter_.Add(other.webcardFilter_);
      _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(pb::CodedInputStream input) {
      uint tag;
      while ((tag = input.ReadTag()) != 0) {
      // A wire type of 4 ends a group, so decoding stops with what has been read.
      if ((tag & 7) == 4) {
        // Abort on any end group tag.
        return;
      }
      switch(tag) {
          default:
            // Unknown tags are kept for WriteTo to emit again.
            _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, input);
            break;
          case 8: {
            // An explicit false on the wire is assigned, overwriting any earlier true.
            Subscribe = input.ReadBool();
            break;
          }
          case 18: {
            // Each tag-18 entry appends one string, in wire order, after any already present.
            webcardFilter_.AddEntriesFrom(input, _repeated_webcardFilter_codec);
            break;
          }
        }
      }
    }

  }

}

#endregion Designer generated code
