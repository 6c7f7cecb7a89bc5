#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace com.zenmerix.async {

  public sealed class AsyncBuddy : pb::IMessage<AsyncBuddy> {
    private static readonly pb::MessageParser<AsyncBuddy> _parser = new pb::MessageParser<AsyncBuddy>(() => new AsyncBuddy());
    private pb::UnknownFieldSet _unknownFields;
    /// <summary>
    /// DebuggerNonUserCode makes debuggers step over these members by default, so stepping lands in
    /// caller code instead.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pb::MessageParser<AsyncBuddy> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pbr::MessageDescriptor Descriptor {
      // Index 2 is this message's position in the reflection descriptor's message list; it must
      // stay in step with that list or reflection and JSON output will describe the wrong type.
      get { return global::com.zenmerix.async.AsyncReflection.Descriptor.MessageTypes[2]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public AsyncBuddy() {
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public AsyncBuddy(AsyncBuddy other) : this() {
      playerId_ = other.playerId_;
      // Activity is cloned rather than shared, so the copy and the source can be changed
      // independently; a null stays null.
      activity_ = other.activity_ != null ? other.activity_.Clone() : null;
      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public AsyncBuddy Clone() {
      return new AsyncBuddy(this);
    }

    /// <summary>Field number for the "player_id" field.</summary>
    public const int PlayerIdFieldNumber = 1;
    private int playerId_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int PlayerId {
      get { return playerId_; }
      set {
        playerId_ = value;
      }
    }

    /// <summary>Field number for the "activity" field.</summary>
    public const int ActivityFieldNumber = 2;
    private global::com.zenmerix.PlayerActivity activity_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public global::com.zenmerix.PlayerActivity Activity {
      get { return activity_; }
      set {
        activity_ = value;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override bool Equals(object other) {
      return Equals(other as AsyncBuddy);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool Equals(AsyncBuddy other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      if (PlayerId != other.PlayerId) return false;
      if (!object.Equals(Activity, other.Activity)) return false;
      return Equals(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override int GetHashCode() {
      int hash = 1;
      // Default values are left out of the hash, matching how WriteTo omits them.
      if (PlayerId != 0) hash ^= PlayerId.GetHashCode();
      if (activity_ != null) hash ^= Activity.GetHashCode();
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
      // Tag 8 is field 1 with varint wire type ((1 << 3) | 0); a zero id writes nothing and reads
      // back as 0.
      if (PlayerId != 0) {
        output.WriteRawTag(8);
        output.WriteInt32(PlayerId);
      }
      if (activity_ != null) {
        // Tag 18 is field 2, length-delimited ((2 << 3) | 2); WriteMessage writes the
        // sub-message's byte count before its body.
        output.WriteRawTag(18);
        output.WriteMessage(Activity);
      }
      if (_unknownFields != null) {
        _unknownFields.WriteTo(output);
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int CalculateSize() {
      int size = 0;
      if (PlayerId != 0) {
        // One tag byte plus the varint size of the id: 300 needs 2 varint bytes, so 3 in all,
        // while a negative id is sign-extended and always takes 10.
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(PlayerId);
      }
      if (activity_ != null) {
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(Activity);
      }
      if (_unknownFields != null) {
        size += _unknownFields.CalculateSize();
      }
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(AsyncBuddy other) {
      if (other == null) {
        return;
      }
      // Scalars are only copied when non-zero, so merging a message whose id is 0 keeps the
      // current id.
      if (other.PlayerId != 0) {
        PlayerId = other.PlayerId;
      }
      if (other.activity_ != null) {
        // The sub-message is merged into rather than replaced: fields set in other.Activity
        // overwrite or extend the existing one.
        if (activity_ == null) {
          Activity = new global::com.zenmerix.PlayerActivity();
        }
        Activity.MergeFrom(other.Activity);
      }
      _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(pb::CodedInputStream input) {
      uint tag;
      while ((tag = input.ReadTag()) != 0) {
      // Returning here leaves whatever fields were read so far in place; the caller that opened
      // the group checks the end tag.
      if ((tag & 7) == 4) {
        // Abort on any end group tag.
        return;
      }
      switch(tag) {
          default:
            // Unrecognised tags, including a known field number arriving with an unexpected wire
            // type, are kept in _unknownFields rather than dropped, and WriteTo emits them again.
            _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, input);
            break;
          case 8: {
            // If field 1 appears more than once on the wire, the last value wins.
            PlayerId = input.ReadInt32();
            break;
          }
          case 18: {
            // Repeated occurrences of field 2 merge into the same Activity instead of replacing
            // it, the same rule MergeFrom(AsyncBuddy) follows.
            if (activity_ == null) {
              Activity = new global::com.zenmerix.PlayerActivity();
            }
            input.ReadMessage(Activity);
            break;
          }
        }
      }
    }

  }

}

#endregion Designer generated code
