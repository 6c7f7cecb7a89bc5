/*
 * AsyncBuddyAddedRequest is a protobuf message wrapping one optional Player sub-message in field
 * 1, plus any unknown fields that arrive with it. The static Parser creates instances and
 * MergeFrom(CodedInputStream) decodes into them. CalculateSize and WriteTo encode, and must agree
 * so that enclosing messages get the right length prefix. Clone gives a copy whose Player is
 * independent of the source. A null AddedBuddy is the unset state: it is neither hashed nor
 * written, and it compares equal only to another null.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace com.zenmerix.async {

  public sealed class AsyncBuddyAddedRequest : pb::IMessage<AsyncBuddyAddedRequest> {
    private static readonly pb::MessageParser<AsyncBuddyAddedRequest> _parser = new pb::MessageParser<AsyncBuddyAddedRequest>(() => new AsyncBuddyAddedRequest());
    private pb::UnknownFieldSet _unknownFields;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pb::MessageParser<AsyncBuddyAddedRequest> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pbr::MessageDescriptor Descriptor {
      // Position 47 in the reflection descriptor's message list; this must match the descriptor's
      // ordering.
      get { return global::com.zenmerix.async.AsyncReflection.Descriptor.MessageTypes[47]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public AsyncBuddyAddedRequest() {
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public AsyncBuddyAddedRequest(AsyncBuddyAddedRequest other) : this() {
      // The Player is cloned so edits to the copy do not reach the original; null is preserved.
      addedBuddy_ = other.addedBuddy_ != null ? other.addedBuddy_.Clone() : null;
      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public AsyncBuddyAddedRequest Clone() {
      return new AsyncBuddyAddedRequest(this);
    }

    /// <summary>Field number for the "added_buddy" field.</summary>
    public const int AddedBuddyFieldNumber = 1;
    private global::com.zenmerix.Player addedBuddy_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public global::com.zenmerix.Player AddedBuddy {
      get { return addedBuddy_; }
      set {
        addedBuddy_ = value;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override bool Equals(object other) {
      return Equals(other as AsyncBuddyAddedRequest);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool Equals(AsyncBuddyAddedRequest other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      // object.Equals returns true when both are null and false when only one is; otherwise it
      // calls Player's Equals.
      if (!object.Equals(AddedBuddy, other.AddedBuddy)) return false;
      return Equals(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override int GetHashCode() {
      int hash = 1;
      if (addedBuddy_ != null) hash ^= AddedBuddy.GetHashCode();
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
      if (addedBuddy_ != null) {
        // Tag 10 is field 1 with length-delimited wire type ((1 << 3) | 2).
        output.WriteRawTag(10);
        output.WriteMessage(AddedBuddy);
      }
      if (_unknownFields != null) {
        _unknownFields.WriteTo(output);
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int CalculateSize() {
      int size = 0;
      if (addedBuddy_ != null) {
        // One tag byte plus ComputeMessageSize, which counts the length prefix as well as the
        // Player's own bytes.
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(AddedBuddy);
      }
      if (_unknownFields != null) {
        size += _unknownFields.CalculateSize();
      }
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(AsyncBuddyAddedRequest other) {
      if (other == null) {
        return;
      }
      if (other.addedBuddy_ != null) {
        // An existing Player is merged into rather than swapped for other's, so fields set only
        // here survive.
        if (addedBuddy_ == null) {
          AddedBuddy = new global::com.zenmerix.Player();
        }
        AddedBuddy.MergeFrom(other.AddedBuddy);
      }
      _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(pb::CodedInputStream input) {
      uint tag;
      while ((tag = input.ReadTag()) != 0) {
      // A wire type of 4 ends a group, so decoding stops with the fields read so far.
      if ((tag & 7) == 4) {
        // Abort on any end group tag.
        return;
      }
      switch(tag) {
          default:
            // Unknown tags are kept and written back out by WriteTo.
            _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, input);
            break;
          case 10: {
            // If field 1 appears more than once, later occurrences merge into the Player already
            // read rather than replacing it.
            if (addedBuddy_ == null) {
              AddedBuddy = new global::com.zenmerix.Player();
            }
            input.ReadMessage(AddedBuddy);
            break;
          }
        }
      }
    }

  }

}

#endregion Designer generated code
