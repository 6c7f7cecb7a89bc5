#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace com.zenmerix.async {

  public sealed class AsyncBuddyListContentRequest : pb::IMessage<AsyncBuddyListContentRequest> {
    private static readonly pb::MessageParser<AsyncBuddyListContentRequest> _parser = new pb::MessageParser<AsyncBuddyListContentRequest>(() => new AsyncBuddyListContentRequest());
    private pb::UnknownFieldSet _unknownFields;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pb::MessageParser<AsyncBuddyListContentRequest> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pbr::MessageDescriptor Descriptor {
      // Index 44 in the reflection descriptor's message list; it must match that list's order.
      get { return global::com.zenmerix.async.AsyncReflection.Descriptor.MessageTypes[44]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public AsyncBuddyListContentRequest() {
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public AsyncBuddyListContentRequest(AsyncBuddyListContentRequest other) : this() {
      subscribed_ = other.subscribed_;
      // The nested list is cloned, so the copy's Buddies can be changed without touching the
      // source; null stays null.
      buddies_ = other.buddies_ != null ? other.buddies_.Clone() : null;
      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public AsyncBuddyListContentRequest Clone() {
      return new AsyncBuddyListContentRequest(this);
    }

    /// <summary>Field number for the "subscribed" field.</summary>
    public const int SubscribedFieldNumber = 1;
    private bool subscribed_;
    /// <summary>
    /// The attribute only warns callers at compile time; the field is still compared, hashed,
    /// written and parsed like any other.
    /// </summary>
    [global::System.ObsoleteAttribute]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool Subscribed {
      get { return subscribed_; }
      set {
        subscribed_ = value;
      }
    }

    /// <summary>Field number for the "buddies" field.</summary>
    public const int BuddiesFieldNumber = 2;
    private global::com.zenmerix.async.AsyncBuddyList buddies_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public global::com.zenmerix.async.AsyncBuddyList Buddies {
      get { return buddies_; }
      set {
        buddies_ = value;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override bool Equals(object other) {
      return Equals(other as AsyncBuddyListContentRequest);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool Equals(AsyncBuddyListContentRequest other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      if (Subscribed != other.Subscribed) return false;
      if (!object.Equals(Buddies, other.Buddies)) return false;
      return Equals(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override int GetHashCode() {
      int hash = 1;
      // false is the default and is left out of the hash, as WriteTo leaves it off the wire.
      if (Subscribed != false) hash ^= Subscribed.GetHashCode();
      if (buddies_ != null) hash ^= Buddies.GetHashCode();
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
      if (Subscribed != false) {
        // Tag 8 is field 1 as a varint; false is never written and reads back as false.
        output.WriteRawTag(8);
        output.WriteBool(Subscribed);
      }
      if (buddies_ != null) {
        output.WriteRawTag(18);
        output.WriteMessage(Buddies);
      }
      if (_unknownFields != null) {
        _unknownFields.WriteTo(output);
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int CalculateSize() {
      int size = 0;
      if (Subscribed != false) {
        // A bool takes one tag byte and one value byte, so true always adds exactly 2.
        size += 1 + 1;
      }
      if (buddies_ != null) {
        // One tag byte plus the nested list's length prefix and body.
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(Buddies);
      }
      if (_unknownFields != null) {
        size += _unknownFields.CalculateSize();
      }
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(AsyncBuddyListContentRequest other) {
      if (other == null) {
        return;
      }
      // A false in other never clears a true here; merging can only turn Subscribed on.
      if (other.Subscribed != false) {
        Subscribed = other.Subscribed;
      }
      if (other.buddies_ != null) {
        // The nested list is merged into, so its repeated fields gain other's entries appended.
        if (buddies_ == null) {
          Buddies = new global::com.zenmerix.async.AsyncBuddyList();
        }
        Buddies.MergeFrom(other.Buddies);
      }
      _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(pb::CodedInputStream input) {
      uint tag;
      while ((tag = input.ReadTag()) != 0) {
      if ((tag & 7) == 4) {
        // Abort on any end group tag.
        return;
      }
      switch(tag) {
          default:
            _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, input);
            break;
          case 8: {
            // Reading an explicit false from the wire does assign it, overwriting an earlier true.
            Subscribed = input.ReadBool();
            break;
          }
          case 18: {
            // A repeated field 2 merges into the same AsyncBuddyList, so its lists accumulate
            // across occurrences.
            if (buddies_ == null) {
              Buddies = new global::com.zenmerix.async.AsyncBuddyList();
            }
            input.ReadMessage(Buddies);
            break;
          }
        }
      }
    }

  }

}

#endregion Designer generated code
