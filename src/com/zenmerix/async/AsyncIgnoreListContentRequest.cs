/*
 * Wraps one AsyncIgnoreList as field 1 of a protobuf message and adds no fields of its own beyond
 * unknown fields. A null list means no list was sent, which differs from an empty list. An empty
 * but present list is still written, as tag 10 followed by a length of zero. Reading and merging
 * both create the list when first needed and then merge into it. Two occurrences of field 1
 * therefore have their entries appended together, rather than the second replacing the first.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace com.zenmerix.async {

  public sealed class AsyncIgnoreListContentRequest : pb::IMessage<AsyncIgnoreListContentRequest> {
    private static readonly pb::MessageParser<AsyncIgnoreListContentRequest> _parser = new pb::MessageParser<AsyncIgnoreListContentRequest>(() => new AsyncIgnoreListContentRequest());
    private pb::UnknownFieldSet _unknownFields;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pb::MessageParser<AsyncIgnoreListContentRequest> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pbr::MessageDescriptor Descriptor {
      // This is an index into AsyncReflection's message list and must match this message's
      // position there.
      get { return global::com.zenmerix.async.AsyncReflection.Descriptor.MessageTypes[84]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public AsyncIgnoreListContentRequest() {
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public AsyncIgnoreListContentRequest(AsyncIgnoreListContentRequest other) : this() {
      // The list is deep-copied only when it is set. Cloning it copies both of its repeated
      // fields.
      ignores_ = other.ignores_ != null ? other.ignores_.Clone() : null;
      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public AsyncIgnoreListContentRequest Clone() {
      return new AsyncIgnoreListContentRequest(this);
    }

    /// <summary>Field number for the "ignores" field.</summary>
    public const int IgnoresFieldNumber = 1;
    private global::com.zenmerix.async.AsyncIgnoreList ignores_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public global::com.zenmerix.async.AsyncIgnoreList Ignores {
      get { return ignores_; }
      set {
        // The list is stored by reference, so later changes made through the caller's instance
        // show up here.
        ignores_ = value;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override bool Equals(object other) {
      return Equals(other as AsyncIgnoreListContentRequest);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool Equals(AsyncIgnoreListContentRequest other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      // The nested lists are compared by value through AsyncIgnoreList.Equals, and two nulls count
      // as equal.
      if (!object.Equals(Ignores, other.Ignores)) return false;
      return Equals(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override int GetHashCode() {
      int hash = 1;
      if (ignores_ != null) hash ^= Ignores.GetHashCode();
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
      if (ignores_ != null) {
        // Tag 10 is field 1 with wire type 2. The list's bytes follow after their length prefix.
        output.WriteRawTag(10);
        output.WriteMessage(Ignores);
      }
      if (_unknownFields != null) {
        _unknownFields.WriteTo(output);
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int CalculateSize() {
      int size = 0;
      if (ignores_ != null) {
        // A present but empty list still costs 2 bytes: 1 tag byte plus a 1-byte length of 0.
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(Ignores);
      }
      if (_unknownFields != null) {
        size += _unknownFields.CalculateSize();
      }
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(AsyncIgnoreListContentRequest other) {
      if (other == null) {
        return;
      }
      if (other.ignores_ != null) {
        // A list is created on demand so that other's entries are appended into this message's own
        // list and never shared with other.
        if (ignores_ == null) {
          Ignores = new global::com.zenmerix.async.AsyncIgnoreList();
        }
        Ignores.MergeFrom(other.Ignores);
      }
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
            if (ignores_ == null) {
              Ignores = new global::com.zenmerix.async.AsyncIgnoreList();
            }
            // ReadMessage reads the length prefix and merges that many bytes into the existing
            // list, which appends its entries.
            input.ReadMessage(Ignores);
            break;
          }
        }
      }
    }

  }

}

#endregion Designer generated code
