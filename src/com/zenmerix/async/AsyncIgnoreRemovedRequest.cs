/*
 * Carries one optional AsyncIgnore sub-message under field 1 and converts it to and from the
 * Protocol Buffers wire format. Parser builds empty instances for decoding, and
 * MergeFrom(CodedInputStream) fills them tag by tag. WriteTo and CalculateSize together produce
 * the encoding. Fields that are not recognised are kept in _unknownFields, so they survive a read
 * and write round trip. Clone, Equals and GetHashCode all take both the sub-message and the
 * unknown fields into account.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace com.zenmerix.async {

  public sealed class AsyncIgnoreRemovedRequest : pb::IMessage<AsyncIgnoreRemovedRequest> {
    /// <summary>
    /// Shared parser. Its factory lambda gives every parse a new empty instance, so parsed messages
    /// never share state.
    /// </summary>
    private static readonly pb::MessageParser<AsyncIgnoreRemovedRequest> _parser = new pb::MessageParser<AsyncIgnoreRemovedRequest>(() => new AsyncIgnoreRemovedRequest());
    private pb::UnknownFieldSet _unknownFields;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pb::MessageParser<AsyncIgnoreRemovedRequest> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pbr::MessageDescriptor Descriptor {
      // Looks up this type's descriptor at position 87 in the message list of AsyncReflection's
      // file descriptor. The index must match this message's place in that list.
      get { return global::com.zenmerix.async.AsyncReflection.Descriptor.MessageTypes[87]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public AsyncIgnoreRemovedRequest() {
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public AsyncIgnoreRemovedRequest(AsyncIgnoreRemovedRequest other) : this() {
      // Deep copy: the sub-message is cloned rather than shared, so editing the copy's
      // RemovedIgnore leaves the source untouched. A null sub-message stays null.
      removedIgnore_ = other.removedIgnore_ != null ? other.removedIgnore_.Clone() : null;
      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public AsyncIgnoreRemovedRequest Clone() {
      return new AsyncIgnoreRemovedRequest(this);
    }

    /// <summary>Field number for the "removed_ignore" field.</summary>
    public const int RemovedIgnoreFieldNumber = 1;
    /// <summary>
    /// Null means the field is absent. WriteTo and CalculateSize skip it entirely in that case.
    /// </summary>
    private global::com.zenmerix.async.AsyncIgnore removedIgnore_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public global::com.zenmerix.async.AsyncIgnore RemovedIgnore {
      get { return removedIgnore_; }
      set {
        removedIgnore_ = value;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override bool Equals(object other) {
      return Equals(other as AsyncIgnoreRemovedRequest);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool Equals(AsyncIgnoreRemovedRequest other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      // object.Equals handles one or both sides being null before it delegates to AsyncIgnore's
      // own Equals.
      if (!object.Equals(RemovedIgnore, other.RemovedIgnore)) return false;
      return Equals(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override int GetHashCode() {
      int hash = 1;
      // Fields are folded in with XOR, starting from 1. An absent sub-message contributes nothing.
      if (removedIgnore_ != null) hash ^= RemovedIgnore.GetHashCode();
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
      if (removedIgnore_ != null) {
        // Tag 10 is field number 1 shifted left three bits (8) plus wire type 2 for
        // length-delimited data. WriteMessage then writes the sub-message's size as a length
        // prefix, followed by its bytes.
        output.WriteRawTag(10);
        output.WriteMessage(RemovedIgnore);
      }
      if (_unknownFields != null) {
        _unknownFields.WriteTo(output);
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int CalculateSize() {
      int size = 0;
      if (removedIgnore_ != null) {
        // The 1 counts the single tag byte for field 1. This sum must stay in step with WriteTo,
        // because an enclosing message uses it as the length prefix.
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(RemovedIgnore);
      }
      if (_unknownFields != null) {
        size += _unknownFields.CalculateSize();
      }
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(AsyncIgnoreRemovedRequest other) {
      if (other == null) {
        return;
      }
      if (other.removedIgnore_ != null) {
        // Merging is recursive. An empty target is created first, so the other side's set fields
        // are merged into it instead of replacing fields already present.
        if (removedIgnore_ == null) {
          RemovedIgnore = new global::com.zenmerix.async.AsyncIgnore();
        }
        RemovedIgnore.MergeFrom(other.RemovedIgnore);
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
            // Any tag not matched below is stored in _unknownFields rather than dropped. This
            // includes field 1 arriving with a wire type other than 2.
            _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, input);
            break;
          case 10: {
            if (removedIgnore_ == null) {
              // A repeated occurrence of field 1 merges into the existing instance rather than
              // replacing it.
              RemovedIgnore = new global::com.zenmerix.async.AsyncIgnore();
            }
            input.ReadMessage(RemovedIgnore);
            break;
          }
        }
      }
    }

  }

}

#endregion Designer generated code
