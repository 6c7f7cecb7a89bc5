/*
 * Holds one request message with a single boolean subscribe flag and converts it to and from the
 * protobuf binary wire format. The static Parser creates an empty instance and reads input through
 * MergeFrom(CodedInputStream); CalculateSize and WriteTo both emit the flag only when it is true.
 * False is the default, so a message with the flag off and no unknown fields encodes as zero
 * bytes. Unrecognised tags go into _unknownFields and are written back by WriteTo.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace com.zenmerix.async {

  public sealed class AskServerStatisticsRequest : pb::IMessage<AskServerStatisticsRequest> {
    /// <summary>
    /// A new empty message is built for every parse.
    /// </summary>
    private static readonly pb::MessageParser<AskServerStatisticsRequest> _parser = new pb::MessageParser<AskServerStatisticsRequest>(() => new AskServerStatisticsRequest());
    /// <summary>
    /// Null until an unknown field is read or merged; every member below checks before using it.
    /// </summary>
    private pb::UnknownFieldSet _unknownFields;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pb::MessageParser<AskServerStatisticsRequest> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pbr::MessageDescriptor Descriptor {
      // Index 15 selects this message from the AsyncReflection descriptor list, so its position in
      // that list must stay the same.
      get { return global::com.zenmerix.async.AsyncReflection.Descriptor.MessageTypes[15]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public AskServerStatisticsRequest() {
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public AskServerStatisticsRequest(AskServerStatisticsRequest other) : this() {
      subscribe_ = other.subscribe_;
      // The flag is copied as a value; the unknown fields are cloned through
      // UnknownFieldSet.Clone.
      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public AskServerStatisticsRequest Clone() {
      return new AskServerStatisticsRequest(this);
    }

    /// <summary>Field number for the "subscribe" field.</summary>
    public const int SubscribeFieldNumber = 1;
    private bool subscribe_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool Subscribe {
      get { return subscribe_; }
      set {
        subscribe_ = value;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override bool Equals(object other) {
      return Equals(other as AskServerStatisticsRequest);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool Equals(AskServerStatisticsRequest other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      if (Subscribe != other.Subscribe) return false;
      // Two requests with the same flag and no unknown fields on either side compare equal.
      return Equals(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override int GetHashCode() {
      int hash = 1;
      // A false flag adds nothing, so an unset request hashes to 1 plus any unknown-field hash.
      if (Subscribe != false) hash ^= Subscribe.GetHashCode();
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
      if (Subscribe != false) {
        // Tag 8 is field 1 with wire type 0; a true bool then writes as the single byte 1.
        output.WriteRawTag(8);
        output.WriteBool(Subscribe);
      }
      if (_unknownFields != null) {
        _unknownFields.WriteTo(output);
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int CalculateSize() {
      int size = 0;
      if (Subscribe != false) {
        // One byte for the tag plus one for the bool, so a true flag always costs exactly 2 bytes.
        size += 1 + 1;
      }
      if (_unknownFields != null) {
        size += _unknownFields.CalculateSize();
      }
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(AskServerStatisticsRequest other) {
      if (other == null) {
        return;
      }
      // Merging a request whose flag is false never clears a true flag already set here.
      if (other.Subscribe != false) {
        Subscribe = other.Subscribe;
      }
      _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(pb::CodedInputStream input) {
      uint tag;
      while ((tag = input.ReadTag()) != 0) {
      // Wire type 4 in the low three bits ends a group and returns control to the caller.
      if ((tag & 7) == 4) {
        // Abort on any end group tag.
        return;
      }
      switch(tag) {
          default:
            // Any other tag, including field 1 with a non-varint wire type, is preserved as an
            // unknown field.
            _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, input);
            break;
          case 8: {
            // ReadBool reads a varint, and any non-zero value counts as true; a later occurrence
            // replaces an earlier one.
            Subscribe = input.ReadBool();
            break;
          }
        }
      }
    }

  }

}

#endregion Designer generated code
