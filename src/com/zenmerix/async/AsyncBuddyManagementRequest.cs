#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace com.zenmerix.async {

  public sealed class AsyncBuddyManagementRequest : pb::IMessage<AsyncBuddyManagementRequest> {
    /// <summary>
    /// Parser creates an empty instance through the parameterless constructor and then fills it
    /// with MergeFrom(CodedInputStream).
    /// </summary>
    private static readonly pb::MessageParser<AsyncBuddyManagementRequest> _parser = new pb::MessageParser<AsyncBuddyManagementRequest>(() => new AsyncBuddyManagementRequest());
    private pb::UnknownFieldSet _unknownFields;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pb::MessageParser<AsyncBuddyManagementRequest> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pbr::MessageDescriptor Descriptor {
      // The descriptor is looked up by its position in AsyncReflection's message list, so this
      // index must match the order of messages in that descriptor.
      get { return global::com.zenmerix.async.AsyncReflection.Descriptor.MessageTypes[46]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public AsyncBuddyManagementRequest() {
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public AsyncBuddyManagementRequest(AsyncBuddyManagementRequest other) : this() {
      operation_ = other.operation_;
      // Buddy is deep-copied, so changing the clone's sub-message cannot alter the source; a null
      // Buddy stays null.
      buddy_ = other.buddy_ != null ? other.buddy_.Clone() : null;
      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public AsyncBuddyManagementRequest Clone() {
      return new AsyncBuddyManagementRequest(this);
    }

    /// <summary>Field number for the "operation" field.</summary>
    public const int OperationFieldNumber = 1;
    /// <summary>
    /// Defaults to Noop (0), which counts as unset: it is never written, never hashed and never
    /// copied by a merge.
    /// </summary>
    private global::com.zenmerix.async.AsyncBuddyManagementRequest.Types.Operation operation_ = global::com.zenmerix.async.AsyncBuddyManagementRequest.Types.Operation.Noop;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public global::com.zenmerix.async.AsyncBuddyManagementRequest.Types.Operation Operation {
      get { return operation_; }
      set {
        operation_ = value;
      }
    }

    /// <summary>Field number for the "buddy" field.</summary>
    public const int BuddyFieldNumber = 2;
    /// <summary>
    /// Null means the field is absent, and nothing is written for it.
    /// </summary>
    private global::com.zenmerix.async.AsyncBuddy buddy_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public global::com.zenmerix.async.AsyncBuddy Buddy {
      get { return buddy_; }
      set {
        buddy_ = value;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override bool Equals(object other) {
      return Equals(other as AsyncBuddyManagementRequest);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool Equals(AsyncBuddyManagementRequest other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      if (Operation != other.Operation) return false;
      // object.Equals returns true when both sides are null and otherwise uses AsyncBuddy's
      // field-by-field equality.
      if (!object.Equals(Buddy, other.Buddy)) return false;
      return Equals(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override int GetHashCode() {
      int hash = 1;
      // The hash is an XOR of the hashes of fields that are set. Skipping Noop keeps equal
      // messages hashing alike, since Equals also treats two Noop values as equal.
      if (Operation != global::com.zenmerix.async.AsyncBuddyManagementRequest.Types.Operation.Noop) hash ^= Operation.GetHashCode();
      if (buddy_ != null) hash ^= Buddy.GetHashCode();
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
      if (Operation != global::com.zenmerix.async.AsyncBuddyManagementRequest.Types.Operation.Noop) {
        // Tag 8 is field 1 with the varint wire type (1 << 3 | 0). Add is written as bytes 8, 1
        // and Remove as bytes 8, 2.
        output.WriteRawTag(8);
        output.WriteEnum((int) Operation);
      }
      if (buddy_ != null) {
        // Tag 18 is field 2 with the length-delimited wire type (2 << 3 | 2). WriteMessage writes
        // the nested message's size and then its bytes.
        output.WriteRawTag(18);
        output.WriteMessage(Buddy);
      }
      if (_unknownFields != null) {
        _unknownFields.WriteTo(output);
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int CalculateSize() {
      int size = 0;
      if (Operation != global::com.zenmerix.async.AsyncBuddyManagementRequest.Types.Operation.Noop) {
        // The size is one tag byte plus the varint size of the enum number. Remove (2) gives 1 + 1
        // = 2.
        size += 1 + pb::CodedOutputStream.ComputeEnumSize((int) Operation);
      }
      if (buddy_ != null) {
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(Buddy);
      }
      if (_unknownFields != null) {
        size += _unknownFields.CalculateSize();
      }
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(AsyncBuddyManagementRequest other) {
      if (other == null) {
        return;
      }
      // Operation is overwritten only when the source holds something other than Noop, so merging
      // an empty message leaves this one unchanged.
      if (other.Operation != global::com.zenmerix.async.AsyncBuddyManagementRequest.Types.Operation.Noop) {
        Operation = other.Operation;
      }
      if (other.buddy_ != null) {
        // A new AsyncBuddy is created instead of taking other's instance, so the two messages
        // never share a sub-message. An existing Buddy has other's fields merged into it.
        if (buddy_ == null) {
          Buddy = new global::com.zenmerix.async.AsyncBuddy();
        }
        Buddy.MergeFrom(other.Buddy);
      }
      _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(pb::CodedInputStream input) {
      uint tag;
      // The loop runs until ReadTag returns 0, which marks the end of the input or of the current
      // length limit.
      while ((tag = input.ReadTag()) != 0) {
      // Wire type 4 ends a group; returning here hands control back to whoever is reading that
      // group.
      if ((tag & 7) == 4) {
        // Abort on any end group tag.
        return;
      }
      switch(tag) {
          default:
            // Unrecognised tags are stored together with their data, so WriteTo can emit them
            // again.
            _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, input);
            break;
          case 8: {
            // The number read is cast without a range check, so values the enum does not name are
            // kept and written back unchanged.
            Operation = (global::com.zenmerix.async.AsyncBuddyManagementRequest.Types.Operation) input.ReadEnum();
            break;
          }
          case 18: {
            // When field 2 appears again, it is merged into the existing Buddy instead of
            // replacing it.
            if (buddy_ == null) {
              Buddy = new global::com.zenmerix.async.AsyncBuddy();
            }
            input.ReadMessage(Buddy);
            break;
          }
        }
      }
    }

    #region Nested types
    /// <summary>Container for nested types declared in the AsyncBuddyManagementRequest message type.</summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static class Types {
      /// <summary>
      /// Values travel as their integer numbers, so renumbering them changes what existing bytes
      /// mean.
      /// </summary>
      public enum Operation {
        [global::System.ObsoleteAttribute]
        [pbr::OriginalName("NOOP")] Noop = 0,
        [pbr::OriginalName("ADD")] Add = 1,
        [pbr::OriginalName("REMOVE")] Remove = 2,
      }

    }
    #endregion

  }

}

#endregion Designer generated code
