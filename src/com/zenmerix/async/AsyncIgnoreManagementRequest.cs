/*
 * Pairs an Operation with an AsyncIgnore entry as one protobuf message. Field 1 holds the
 * operation as an enum varint, and field 2 holds the entry as a submessage. Noop, value 0, is the
 * default and counts as unset, so it is never written or hashed, and a merge never copies it over
 * another operation. The entry is optional and null when absent, and both merging and reading
 * create it when needed and merge into it. Nothing here checks that an Add or Remove request
 * carries an entry.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace com.zenmerix.async {

  public sealed class AsyncIgnoreManagementRequest : pb::IMessage<AsyncIgnoreManagementRequest> {
    private static readonly pb::MessageParser<AsyncIgnoreManagementRequest> _parser = new pb::MessageParser<AsyncIgnoreManagementRequest>(() => new AsyncIgnoreManagementRequest());
    private pb::UnknownFieldSet _unknownFields;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pb::MessageParser<AsyncIgnoreManagementRequest> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pbr::MessageDescriptor Descriptor {
      // This is an index into AsyncReflection's message list and must match this message's
      // position there.
      get { return global::com.zenmerix.async.AsyncReflection.Descriptor.MessageTypes[85]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public AsyncIgnoreManagementRequest() {
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public AsyncIgnoreManagementRequest(AsyncIgnoreManagementRequest other) : this() {
      operation_ = other.operation_;
      // The entry is deep-copied only when it is set. The operation is a plain value, so assigning
      // it is enough.
      ignore_ = other.ignore_ != null ? other.ignore_.Clone() : null;
      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public AsyncIgnoreManagementRequest Clone() {
      return new AsyncIgnoreManagementRequest(this);
    }

    /// <summary>Field number for the "operation" field.</summary>
    public const int OperationFieldNumber = 1;
    /// <summary>
    /// The field starts at Noop, so a new request, or one decoded from empty input, holds the value
    /// 0.
    /// </summary>
    private global::com.zenmerix.async.AsyncIgnoreManagementRequest.Types.Operation operation_ = global::com.zenmerix.async.AsyncIgnoreManagementRequest.Types.Operation.Noop;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public global::com.zenmerix.async.AsyncIgnoreManagementRequest.Types.Operation Operation {
      get { return operation_; }
      set {
        operation_ = value;
      }
    }

    /// <summary>Field number for the "ignore" field.</summary>
    public const int IgnoreFieldNumber = 2;
    private global::com.zenmerix.async.AsyncIgnore ignore_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public global::com.zenmerix.async.AsyncIgnore Ignore {
      get { return ignore_; }
      set {
        ignore_ = value;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override bool Equals(object other) {
      return Equals(other as AsyncIgnoreManagementRequest);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool Equals(AsyncIgnoreManagementRequest other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      if (Operation != other.Operation) return false;
      if (!object.Equals(Ignore, other.Ignore)) return false;
      return Equals(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override int GetHashCode() {
      int hash = 1;
      // Noop and a null entry add nothing to the hash, so an empty request hashes to 1.
      if (Operation != global::com.zenmerix.async.AsyncIgnoreManagementRequest.Types.Operation.Noop) hash ^= Operation.GetHashCode();
      if (ignore_ != null) hash ^= Ignore.GetHashCode();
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
      if (Operation != global::com.zenmerix.async.AsyncIgnoreManagementRequest.Types.Operation.Noop) {
        // Tag 8 is field 1 with the varint wire type. WriteEnum sends the numeric value, for
        // example 2 for Remove.
        output.WriteRawTag(8);
        output.WriteEnum((int) Operation);
      }
      if (ignore_ != null) {
        // Tag 18 is field 2 with wire type 2, written as a length-prefixed AsyncIgnore.
        output.WriteRawTag(18);
        output.WriteMessage(Ignore);
      }
      if (_unknownFields != null) {
        _unknownFields.WriteTo(output);
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int CalculateSize() {
      int size = 0;
      if (Operation != global::com.zenmerix.async.AsyncIgnoreManagementRequest.Types.Operation.Noop) {
        // The declared enum values each fit in one varint byte, so a Remove operation costs 2
        // bytes: one tag byte plus the value.
        size += 1 + pb::CodedOutputStream.ComputeEnumSize((int) Operation);
      }
      if (ignore_ != null) {
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(Ignore);
      }
      if (_unknownFields != null) {
        size += _unknownFields.CalculateSize();
      }
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(AsyncIgnoreManagementRequest other) {
      if (other == null) {
        return;
      }
      // A Noop in other cannot reset an Add or Remove already held here.
      if (other.Operation != global::com.zenmerix.async.AsyncIgnoreManagementRequest.Types.Operation.Noop) {
        Operation = other.Operation;
      }
      if (other.ignore_ != null) {
        // The entry is created on demand so that other's entry is merged into a separate instance
        // rather than shared.
        if (ignore_ == null) {
          Ignore = new global::com.zenmerix.async.AsyncIgnore();
        }
        Ignore.MergeFrom(other.Ignore);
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
          case 8: {
            // The raw integer is cast without a range check. A number outside the three declared
            // values, such as 7, is kept as an undeclared Operation value.
            Operation = (global::com.zenmerix.async.AsyncIgnoreManagementRequest.Types.Operation) input.ReadEnum();
            break;
          }
          case 18: {
            // Repeated occurrences of field 2 merge into one AsyncIgnore, where the last player_id
            // read wins.
            if (ignore_ == null) {
              Ignore = new global::com.zenmerix.async.AsyncIgnore();
            }
            input.ReadMessage(Ignore);
            break;
          }
        }
      }
    }

    #region Nested types
    /// <summary>Container for nested types declared in the AsyncIgnoreManagementRequest message type.</summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static class Types {
      /// <summary>
      /// These numbers are the values sent on the wire. Renumbering them would change what stored
      /// or in-flight messages mean.
      /// </summary>
      public enum Operation {
        /// <summary>
        /// Noop is marked obsolete and is the zero default, so it acts as the marker for no
        /// operation being set.
        /// </summary>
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
