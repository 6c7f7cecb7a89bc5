/*
 * Reports a removed buddy through one optional AsyncBuddy sub-message, RemovedBuddy, encoded as
 * protobuf field 1. A null field means the value is absent, and WriteTo, CalculateSize,
 * GetHashCode and both MergeFrom methods all branch on that. Parsing goes through Parser into
 * MergeFrom(CodedInputStream), which keeps unrecognised fields so that WriteTo can emit them
 * again.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace com.zenmerix.async {

  public sealed class AsyncBuddyRemovedRequest : pb::IMessage<AsyncBuddyRemovedRequest> {
    private static readonly pb::MessageParser<AsyncBuddyRemovedRequest> _parser = new pb::MessageParser<AsyncBuddyRemovedRequest>(() => new AsyncBuddyRemovedRequest());
    private pb::UnknownFieldSet _unknownFields;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pb::MessageParser<AsyncBuddyRemovedRequest> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pbr::MessageDescriptor Descriptor {
      // The descriptor is found by position in AsyncReflection's message list, so this index must
      // follow that list's order.
      get { return global::com.zenmerix.async.AsyncReflection.Descriptor.MessageTypes[48]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public AsyncBuddyRemovedRequest() {
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public AsyncBuddyRemovedRequest(AsyncBuddyRemovedRequest other) : this() {
      // RemovedBuddy is deep-copied so the clone never shares the sub-message with the source;
      // null stays null.
      removedBuddy_ = other.removedBuddy_ != null ? other.removedBuddy_.Clone() : null;
      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public AsyncBuddyRemovedRequest Clone() {
      return new AsyncBuddyRemovedRequest(this);
    }

    /// <summary>Field number for the "removed_buddy" field.</summary>
    public const int RemovedBuddyFieldNumber = 1;
    /// <summary>
    /// Null means not set. A non-null but empty AsyncBuddy still writes a tag and a zero length.
    /// </summary>
    private global::com.zenmerix.async.AsyncBuddy removedBuddy_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public global::com.zenmerix.async.AsyncBuddy RemovedBuddy {
      get { return removedBuddy_; }
      set {
        removedBuddy_ = value;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override bool Equals(object other) {
      return Equals(other as AsyncBuddyRemovedRequest);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool Equals(AsyncBuddyRemovedRequest other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      // object.Equals treats two nulls as equal and otherwise compares the sub-messages by value.
      if (!object.Equals(RemovedBuddy, other.RemovedBuddy)) return false;
      return Equals(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override int GetHashCode() {
      int hash = 1;
      // RemovedBuddy's hash is folded in only when it is set, matching the null check in WriteTo.
      if (removedBuddy_ != null) hash ^= RemovedBuddy.GetHashCode();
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
      if (removedBuddy_ != null) {
        // Tag 10 is field 1 with the length-delimited wire type. WriteMessage then writes the
        // sub-message's length and its bytes.
        output.WriteRawTag(10);
        output.WriteMessage(RemovedBuddy);
      }
      if (_unknownFields != null) {
        _unknownFields.WriteTo(output);
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int CalculateSize() {
      int size = 0;
      if (removedBuddy_ != null) {
        // The size is one tag byte, plus the varint length prefix, plus the body. A 5-byte buddy
        // gives 1 + 1 + 5 = 7.
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(RemovedBuddy);
      }
      if (_unknownFields != null) {
        size += _unknownFields.CalculateSize();
      }
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(AsyncBuddyRemovedRequest other) {
      if (other == null) {
        return;
      }
      // Only a set field in the source changes this one. A missing local buddy is created first,
      // so the source's instance is never shared.
      if (other.removedBuddy_ != null) {
        if (removedBuddy_ == null) {
          RemovedBuddy = new global::com.zenmerix.async.AsyncBuddy();
        }
        RemovedBuddy.MergeFrom(other.RemovedBuddy);
      }
      _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(pb::CodedInputStream input) {
      uint tag;
      // Reading stops when ReadTag returns 0, at the end of the input or of the enclosing length
      // limit.
      while ((tag = input.ReadTag()) != 0) {
      // An end-group tag returns control to the reader of the enclosing group.
      if ((tag & 7) == 4) {
        // Abort on any end group tag.
        return;
      }
      switch(tag) {
          default:
            // Unrecognised fields are kept with their data for later output.
            _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, input);
            break;
          case 10: {
            // A repeated field 1 merges into the buddy already read instead of discarding it.
            if (removedBuddy_ == null) {
              RemovedBuddy = new global::com.zenmerix.async.AsyncBuddy();
            }
            input.ReadMessage(RemovedBuddy);
            break;
          }
        }
      }
    }

  }

}

#endregion Designer generated code
