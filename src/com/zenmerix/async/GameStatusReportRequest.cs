/*
 * Holds a repeated list of StatusReport messages and implements the Google.Protobuf message
 * contract for it. Parser and MergeFrom(CodedInputStream) read the wire format, and WriteTo and
 * CalculateSize write it. Clone, Equals and GetHashCode copy and compare by value. Fields with
 * tags the class does not read are kept in _unknownFields, so a read-then-write round trip carries
 * them through. The reports_ list is created once and is readonly, so callers change its contents
 * through Reports rather than replacing the list.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace com.zenmerix.async {

  public sealed class GameStatusReportRequest : pb::IMessage<GameStatusReportRequest> {
    /// <summary>
    /// The factory lambda gives the parser a fresh empty instance to merge each input into.
    /// </summary>
    private static readonly pb::MessageParser<GameStatusReportRequest> _parser = new pb::MessageParser<GameStatusReportRequest>(() => new GameStatusReportRequest());
    private pb::UnknownFieldSet _unknownFields;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pb::MessageParser<GameStatusReportRequest> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pbr::MessageDescriptor Descriptor {
      // Looks up this message's descriptor by its position in the AsyncReflection descriptor's
      // message type list.
      get { return global::com.zenmerix.async.AsyncReflection.Descriptor.MessageTypes[42]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public GameStatusReportRequest() {
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public GameStatusReportRequest(GameStatusReportRequest other) : this() {
      // Cloning the list means the copy and the source never share one RepeatedField, so a later
      // Add on either side leaves the other unchanged.
      reports_ = other.reports_.Clone();
      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public GameStatusReportRequest Clone() {
      return new GameStatusReportRequest(this);
    }

    /// <summary>Field number for the "reports" field.</summary>
    public const int ReportsFieldNumber = 1;
    /// <summary>
    /// Tag 10 is field number 1 shifted left three bits with wire type 2 (length-delimited): 1
    /// &lt;&lt; 3 | 2 = 10. Each report is therefore written as its own length-prefixed
    /// StatusReport entry.
    /// </summary>
    private static readonly pb::FieldCodec<global::com.zenmerix.async.StatusReport> _repeated_reports_codec
        = pb::FieldCodec.ForMessage(10, global::com.zenmerix.async.StatusReport.Parser);
    private readonly pbc::RepeatedField<global::com.zenmerix.async.StatusReport> reports_ = new pbc::RepeatedField<global::com.zenmerix.async.StatusReport>();
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public pbc::RepeatedField<global::com.zenmerix.async.StatusReport> Reports {
      get { return reports_; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override bool Equals(object other) {
      return Equals(other as GameStatusReportRequest);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool Equals(GameStatusReportRequest other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      // RepeatedField equality compares count and elements in order, so the same reports in a
      // different order make two messages unequal.
      if(!reports_.Equals(other.reports_)) return false;
      return Equals(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override int GetHashCode() {
      int hash = 1;
      // The list hash is always mixed in, even when the list is empty; an empty list and no
      // unknown fields still yield a value derived from 1.
      hash ^= reports_.GetHashCode();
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
      // Reports are written before unknown fields, so re-serialised output can order fields
      // differently from the bytes it was parsed from.
      reports_.WriteTo(output, _repeated_reports_codec);
      if (_unknownFields != null) {
        _unknownFields.WriteTo(output);
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int CalculateSize() {
      int size = 0;
      // This total must match what WriteTo emits byte for byte. A field added to one of the two
      // methods but not the other breaks that match.
      size += reports_.CalculateSize(_repeated_reports_codec);
      if (_unknownFields != null) {
        size += _unknownFields.CalculateSize();
      }
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(GameStatusReportRequest other) {
      if (other == null) {
        return;
      }
      // Merging appends the other message's reports after the current ones instead of replacing
      // them, so merging the same message twice duplicates every report.
      reports_.Add(other.reports_);
      _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(pb::CodedInputStream input) {
      uint tag;
      // ReadTag returns 0 at the end of the input, which ends the loop.
      while ((tag = input.ReadTag()) != 0) {
      if ((tag & 7) == 4) {
        // Abort on any end group tag.
        return;
      }
      switch(tag) {
          default:
            // Any tag other than 10, including field 1 arriving with another wire type, is kept as
            // an unknown field rather than rejected.
            _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, input);
            break;
          case 10: {
            // Each occurrence of tag 10 adds one StatusReport, so reports split across several
            // runs in the input all accumulate.
            reports_.AddEntriesFrom(input, _repeated_reports_codec);
            break;
          }
        }
      }
    }

  }

}

#endregion Designer generated code
