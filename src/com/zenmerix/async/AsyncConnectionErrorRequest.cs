/*
 * Carries a single error code for a failed connection, as a protobuf message whose only field is
 * the ConnectionError enum. Reserved, value 0, is the unset default. WriteTo, CalculateSize,
 * GetHashCode and MergeFrom(other) all skip it, so a message holding Reserved writes no bytes for
 * the field. Codes read from the wire are cast straight into the enum, so numbers the enum does
 * not name survive a parse and write round trip. Unknown fields are kept and written back.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace com.zenmerix.async {

  public sealed class AsyncConnectionErrorRequest : pb::IMessage<AsyncConnectionErrorRequest> {
    private static readonly pb::MessageParser<AsyncConnectionErrorRequest> _parser = new pb::MessageParser<AsyncConnectionErrorRequest>(() => new AsyncConnectionErrorRequest());
    private pb::UnknownFieldSet _unknownFields;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pb::MessageParser<AsyncConnectionErrorRequest> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pbr::MessageDescriptor Descriptor {
      // The descriptor is looked up by position in AsyncReflection's message list; the index must
      // follow that list's order.
      get { return global::com.zenmerix.async.AsyncReflection.Descriptor.MessageTypes[11]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public AsyncConnectionErrorRequest() {
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public AsyncConnectionErrorRequest(AsyncConnectionErrorRequest other) : this() {
      // The enum is a value type, so a plain assignment copies it.
      code_ = other.code_;
      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public AsyncConnectionErrorRequest Clone() {
      return new AsyncConnectionErrorRequest(this);
    }

    /// <summary>Field number for the "code" field.</summary>
    public const int CodeFieldNumber = 1;
    /// <summary>
    /// Starts at Reserved (0), the value that counts as "no code".
    /// </summary>
    private global::com.zenmerix.async.AsyncConnectionErrorRequest.Types.ConnectionError code_ = global::com.zenmerix.async.AsyncConnectionErrorRequest.Types.ConnectionError.Reserved;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public global::com.zenmerix.async.AsyncConnectionErrorRequest.Types.ConnectionError Code {
      get { return code_; }
      set {
        code_ = value;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override bool Equals(object other) {
      return Equals(other as AsyncConnectionErrorRequest);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool Equals(AsyncConnectionErrorRequest other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      // Codes are compared by numeric value, including values the enum does not name.
      if (Code != other.Code) return false;
      return Equals(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override int GetHashCode() {
      int hash = 1;
      // Reserved is left out of the hash, just as it is left out of the output.
      if (Code != global::com.zenmerix.async.AsyncConnectionErrorRequest.Types.ConnectionError.Reserved) hash ^= Code.GetHashCode();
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
      if (Code != global::com.zenmerix.async.AsyncConnectionErrorRequest.Types.ConnectionError.Reserved) {
        // Tag 8 is field 1 with the varint wire type. Banned (7) is written as bytes 8, 7.
        output.WriteRawTag(8);
        output.WriteEnum((int) Code);
      }
      if (_unknownFields != null) {
        _unknownFields.WriteTo(output);
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int CalculateSize() {
      int size = 0;
      if (Code != global::com.zenmerix.async.AsyncConnectionErrorRequest.Types.ConnectionError.Reserved) {
        // The size is one tag byte plus the varint size. Every named code is below 128, so each
        // takes 1 + 1 = 2 bytes.
        size += 1 + pb::CodedOutputStream.ComputeEnumSize((int) Code);
      }
      if (_unknownFields != null) {
        size += _unknownFields.CalculateSize();
      }
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(AsyncConnectionErrorRequest other) {
      if (other == null) {
        return;
      }
      // Only a code other than Reserved overwrites the current one, so a merge can never reset a
      // set code back to Reserved.
      if (other.Code != global::com.zenmerix.async.AsyncConnectionErrorRequest.Types.ConnectionError.Reserved) {
        Code = other.Code;
      }
      _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(pb::CodedInputStream input) {
      uint tag;
      // The loop ends when ReadTag returns 0, at the end of input or of the current length limit.
      while ((tag = input.ReadTag()) != 0) {
      // An end-group tag returns control to the group's reader.
      if ((tag & 7) == 4) {
        // Abort on any end group tag.
        return;
      }
      switch(tag) {
          default:
            // Unrecognised tags are stored with their data so they can be written again.
            _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, input);
            break;
          case 8: {
            // The cast has no range check. An unnamed number such as 42 is stored as is and later
            // written as 8, 42.
            Code = (global::com.zenmerix.async.AsyncConnectionErrorRequest.Types.ConnectionError) input.ReadEnum();
            break;
          }
        }
      }
    }

    #region Nested types
    /// <summary>Container for nested types declared in the AsyncConnectionErrorRequest message type.</summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static class Types {
      /// <summary>
      /// Each name's number is what is sent on the wire, so changing a number changes the meaning
      /// of existing bytes.
      /// </summary>
      public enum ConnectionError {
        [global::System.ObsoleteAttribute]
        [pbr::OriginalName("RESERVED")] Reserved = 0,
        [pbr::OriginalName("ACCESS_DENIED")] AccessDenied = 1,
        [pbr::OriginalName("SERVERFULL_ERROR")] ServerfullError = 2,
        [pbr::OriginalName("MAINTENANCE_MODE")] MaintenanceMode = 3,
        [pbr::OriginalName("NEED_AUTHENTICATION")] NeedAuthentication = 4,
        [pbr::OriginalName("UNKNOWN_GAME_TYPE")] UnknownGameType = 5,
        [pbr::OriginalName("SERVER_ERROR")] ServerError = 6,
        [pbr::OriginalName("BANNED")] Banned = 7,
      }

    }
    #endregion

  }

}

#endregion Designer generated code
