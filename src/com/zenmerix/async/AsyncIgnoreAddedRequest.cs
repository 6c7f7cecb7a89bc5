/*
 * Carries one Player, the added_ignore field, as a protobuf message. The property setter stores
 * whatever Player it is given, by reference, while the copy constructor and Clone make a deep
 * copy. Field 1 is written as a length-delimited submessage under raw tag 10. On both merge paths
 * a missing Player is created first and then merged into, so repeated occurrences combine rather
 * than replace each other. Unrecognised fields are kept for round trips.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace com.zenmerix.async {

  public sealed class AsyncIgnoreAddedRequest : pb::IMessage<AsyncIgnoreAddedRequest> {
    private static readonly pb::MessageParser<AsyncIgnoreAddedRequest> _parser = new pb::MessageParser<AsyncIgnoreAddedRequest>(() => new AsyncIgnoreAddedRequest());
    private pb::UnknownFieldSet _unknownFields;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pb::MessageParser<AsyncIgnoreAddedRequest> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pbr::MessageDescriptor Descriptor {
      // This is an index into AsyncReflection's message list and must match this message's
      // position there.
      get { return global::com.zenmerix.async.AsyncReflection.Descriptor.MessageTypes[86]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public AsyncIgnoreAddedRequest() {
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public AsyncIgnoreAddedRequest(AsyncIgnoreAddedRequest other) : this() {
      // The Player is cloned only when it is set, so copying an empty request also gives a request
      // with no Player.
      addedIgnore_ = other.addedIgnore_ != null ? other.addedIgnore_.Clone() : null;
      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public AsyncIgnoreAddedRequest Clone() {
      return new AsyncIgnoreAddedRequest(this);
    }

    /// <summary>Field number for the "added_ignore" field.</summary>
    public const int AddedIgnoreFieldNumber = 1;
    private global::com.zenmerix.Player addedIgnore_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public global::com.zenmerix.Player AddedIgnore {
      get { return addedIgnore_; }
      set {
        // No copy is taken here. The caller's instance becomes part of this message, and later
        // changes to it show up here.
        addedIgnore_ = value;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override bool Equals(object other) {
      return Equals(other as AsyncIgnoreAddedRequest);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool Equals(AsyncIgnoreAddedRequest other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      // object.Equals treats two nulls as equal and otherwise uses Player's own Equals.
      if (!object.Equals(AddedIgnore, other.AddedIgnore)) return false;
      return Equals(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override int GetHashCode() {
      int hash = 1;
      // An unset Player adds nothing to the hash, so an empty request with no unknown fields
      // hashes to 1.
      if (addedIgnore_ != null) hash ^= AddedIgnore.GetHashCode();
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
      if (addedIgnore_ != null) {
        // Tag 10 is field 1 with wire type 2 (length-delimited). WriteMessage then writes the
        // length prefix followed by the Player's bytes.
        output.WriteRawTag(10);
        output.WriteMessage(AddedIgnore);
      }
      if (_unknownFields != null) {
        _unknownFields.WriteTo(output);
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int CalculateSize() {
      int size = 0;
      if (addedIgnore_ != null) {
        // The size is one tag byte, plus the length prefix, plus the Player's own encoded size.
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(AddedIgnore);
      }
      if (_unknownFields != null) {
        size += _unknownFields.CalculateSize();
      }
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(AsyncIgnoreAddedRequest other) {
      if (other == null) {
        return;
      }
      if (other.addedIgnore_ != null) {
        // If no Player exists yet, an empty one is created and other's Player is merged into it.
        // The result is a merged copy, never a shared reference to other's Player.
        if (addedIgnore_ == null) {
          AddedIgnore = new global::com.zenmerix.Player();
        }
        AddedIgnore.MergeFrom(other.AddedIgnore);
      }
      _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(pb::CodedInputStream input) {
      uint tag;
      while ((tag = input.ReadTag()) != 0) {
      // Wire type 4 is an end-group tag. Stopping here leaves that tag for an enclosing group
      // decoder.
      if ((tag & 7) == 4) {
        // Abort on any end group tag.
        return;
      }
      switch(tag) {
          default:
            _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, input);
            break;
          case 10: {
            // If a Player already exists, ReadMessage merges the new bytes into it. A field split
            // across several occurrences is therefore combined.
            if (addedIgnore_ == null) {
              AddedIgnore = new global::com.zenmerix.Player();
            }
            input.ReadMessage(AddedIgnore);
            break;
          }
        }
      }
    }

  }

}

#endregion Designer generated code
