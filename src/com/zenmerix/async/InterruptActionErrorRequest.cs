/*
 * Reports an error for a game as a 64-bit game id plus an Error enum code, and implements the
 * protobuf message contract for both: parse, write, size, merge, clone and value comparison. The
 * enum's zero member Unknown is the default, so it behaves like an unset field and is not written,
 * hashed or merged. Types.Error lists the codes, and each carries its schema name through
 * OriginalName. Unrecognised tags go to _unknownFields and are written back after the known
 * fields.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace com.zenmerix.async {

  public sealed class InterruptActionErrorRequest : pb::IMessage<InterruptActionErrorRequest> {
    /// <summary>
    /// Every parse begins from the empty instance this factory returns.
    /// </summary>
    private static readonly pb::MessageParser<InterruptActionErrorRequest> _parser = new pb::MessageParser<InterruptActionErrorRequest>(() => new InterruptActionErrorRequest());
    private pb::UnknownFieldSet _unknownFields;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pb::MessageParser<InterruptActionErrorRequest> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pbr::MessageDescriptor Descriptor {
      get { return global::com.zenmerix.async.AsyncReflection.Descriptor.MessageTypes[94]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public InterruptActionErrorRequest() {
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public InterruptActionErrorRequest(InterruptActionErrorRequest other) : this() {
      gameId_ = other.gameId_;
      // Both fields are value types, so plain assignment copies them fully.
      errorCode_ = other.errorCode_;
      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public InterruptActionErrorRequest Clone() {
      return new InterruptActionErrorRequest(this);
    }

    /// <summary>Field number for the "game_id" field.</summary>
    public const int GameIdFieldNumber = 1;
    private long gameId_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public long GameId {
      get { return gameId_; }
      set {
        gameId_ = value;
      }
    }

    /// <summary>Field number for the "error_code" field.</summary>
    public const int ErrorCodeFieldNumber = 2;
    /// <summary>
    /// Starts at Unknown, the zero value, which is also what a field absent from the input reads
    /// as.
    /// </summary>
    private global::com.zenmerix.async.InterruptActionErrorRequest.Types.Error errorCode_ = global::com.zenmerix.async.InterruptActionErrorRequest.Types.Error.Unknown;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public global::com.zenmerix.async.InterruptActionErrorRequest.Types.Error ErrorCode {
      get { return errorCode_; }
      set {
        errorCode_ = value;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override bool Equals(object other) {
      return Equals(other as InterruptActionErrorRequest);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool Equals(InterruptActionErrorRequest other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      if (GameId != other.GameId) return false;
      // The compare uses the numeric enum value, so an out-of-range code read from input still
      // compares by its number.
      if (ErrorCode != other.ErrorCode) return false;
      return Equals(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override int GetHashCode() {
      int hash = 1;
      if (GameId != 0L) hash ^= GameId.GetHashCode();
      // Unknown is skipped like a zero scalar, keeping the hash consistent with Equals.
      if (ErrorCode != global::com.zenmerix.async.InterruptActionErrorRequest.Types.Error.Unknown) hash ^= ErrorCode.GetHashCode();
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
      if (GameId != 0L) {
        output.WriteRawTag(8);
        output.WriteInt64(GameId);
      }
      // Tag 16 is field 2 with varint wire type: 2 << 3 | 0 = 16.
      if (ErrorCode != global::com.zenmerix.async.InterruptActionErrorRequest.Types.Error.Unknown) {
        output.WriteRawTag(16);
        // The enum goes out as its int value in a varint. For example, Forbidden writes tag 16
        // then byte 3.
        output.WriteEnum((int) ErrorCode);
      }
      if (_unknownFields != null) {
        _unknownFields.WriteTo(output);
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int CalculateSize() {
      int size = 0;
      if (GameId != 0L) {
        size += 1 + pb::CodedOutputStream.ComputeInt64Size(GameId);
      }
      if (ErrorCode != global::com.zenmerix.async.InterruptActionErrorRequest.Types.Error.Unknown) {
        // ComputeEnumSize sizes the int as a varint, so each listed code takes 1 + 1 = 2 bytes.
        size += 1 + pb::CodedOutputStream.ComputeEnumSize((int) ErrorCode);
      }
      if (_unknownFields != null) {
        size += _unknownFields.CalculateSize();
      }
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(InterruptActionErrorRequest other) {
      if (other == null) {
        return;
      }
      if (other.GameId != 0L) {
        GameId = other.GameId;
      }
      // Merging an error of Unknown never clears an existing code.
      if (other.ErrorCode != global::com.zenmerix.async.InterruptActionErrorRequest.Types.Error.Unknown) {
        ErrorCode = other.ErrorCode;
      }
      _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(pb::CodedInputStream input) {
      uint tag;
      while ((tag = input.ReadTag()) != 0) {
      // The low three bits of a tag hold the wire type; the loop ends when ReadTag returns 0.
      if ((tag & 7) == 4) {
        // Abort on any end group tag.
        return;
      }
      switch(tag) {
          default:
            // Tags other than 8 and 16 are kept as unknown fields so they survive
            // re-serialisation.
            _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, input);
            break;
          case 8: {
            GameId = input.ReadInt64();
            break;
          }
          case 16: {
            // The cast keeps whatever integer was read. A code not listed in Error, such as 7, is
            // stored as it is and written back unchanged.
            ErrorCode = (global::com.zenmerix.async.InterruptActionErrorRequest.Types.Error) input.ReadEnum();
            break;
          }
        }
      }
    }

    #region Nested types
    /// <summary>Container for nested types declared in the InterruptActionErrorRequest message type.</summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static class Types {
      /// <summary>
      /// OriginalName records each member's schema name, which protobuf JSON formatting uses in
      /// place of the C# name.
      /// </summary>
      public enum Error {
        /// <summary>
        /// Zero is the default value, so Unknown is never put on the wire.
        /// </summary>
        [pbr::OriginalName("UNKNOWN")] Unknown = 0,
        [pbr::OriginalName("BAD_STATE")] BadState = 1,
        [pbr::OriginalName("INDEX_CONFLICT")] IndexConflict = 2,
        [pbr::OriginalName("FORBIDDEN")] Forbidden = 3,
      }

    }
    #endregion

  }

}

#endregion Designer generated code
