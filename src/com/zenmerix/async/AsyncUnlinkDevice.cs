/*
 * Defines two protobuf messages, AsyncUnlinkDeviceRequest and AsyncDeviceUnlinkedRequest, each
 * wrapping one optional DeviceType sub-message as field 1. Both work the same way: WriteTo emits
 * tag 10 and the device only when it is set, CalculateSize predicts those bytes, and the two
 * MergeFrom overloads merge a device from another instance or from the wire. Unrecognized fields
 * are kept in _unknownFields and written back out. The two types differ in name and in their
 * descriptor index, 8 versus 9, so bytes written by one parse as the other.
 */
#region Designer generated code

using pb = global::Google.Protobuf;
using pbr = global::Google.Protobuf.Reflection;
namespace com.zenmerix.@async {

  #region Messages

  public sealed class AsyncUnlinkDeviceRequest : pb::IMessage<AsyncUnlinkDeviceRequest> {
    private static readonly pb::MessageParser<AsyncUnlinkDeviceRequest> _parser = new pb::MessageParser<AsyncUnlinkDeviceRequest>(() => new AsyncUnlinkDeviceRequest());
    /// <summary>
    /// Null until a field this class has no case for is read or merged in.
    /// </summary>
    private pb::UnknownFieldSet _unknownFields;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public static pb::MessageParser<AsyncUnlinkDeviceRequest> Parser { get { return _parser; } }
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public static pbr::MessageDescriptor Descriptor {
      // Index 8 among the async descriptor's top-level message types; the sibling type uses 9, and
      // both must follow the descriptor's order.
      get { return global::com.zenmerix.@async.AsyncReflection.Descriptor.MessageTypes[8]; }
    }
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }
    
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public AsyncUnlinkDeviceRequest() {}
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public AsyncUnlinkDeviceRequest(AsyncUnlinkDeviceRequest other) : this() {
      // Clones the device so the copy owns a separate sub-message.
      device_ = other.device_ != null ? other.device_.Clone() : null;
      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public AsyncUnlinkDeviceRequest Clone() {
      return new AsyncUnlinkDeviceRequest(this);
    }
    
    /// <summary>Field number for the "device" field.</summary>
    public const int DeviceFieldNumber = 1;
    private global::com.zenmerix.game.push.DeviceType device_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public global::com.zenmerix.game.push.DeviceType Device {
      get { return device_; }
      set {
        // Null is allowed and marks the device as absent.
        device_ = value;
      }
    }
    
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public override bool Equals(object other) {
      return Equals(other as AsyncUnlinkDeviceRequest);
    }
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public bool Equals(AsyncUnlinkDeviceRequest other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      // object.Equals treats two null devices as equal and defers to the device's own Equals
      // otherwise.
      if (!object.Equals(Device, other.Device)) return false;
      return Equals(_unknownFields, other._unknownFields);
    }
    
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public override int GetHashCode() {
      // With no device and no unknown fields, the hash is 1.
      int hash = 1;
      if (device_ != null) hash ^= Device.GetHashCode();
      if (_unknownFields != null) {
        hash ^= _unknownFields.GetHashCode();
      }
      return hash;
    }
    
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public override string ToString() {
      return pb::JsonFormatter.ToDiagnosticString(this);
    }
    
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public void WriteTo(pb::CodedOutputStream output) {
      if (device_ != null) {
        // Tag 10 is field 1 with wire type 2, length-delimited: (1<<3)|2.
        output.WriteRawTag(10);
        output.WriteMessage(Device);
      }
      if (_unknownFields != null) {
        _unknownFields.WriteTo(output);
      }
    }
    
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public int CalculateSize() {
      int size = 0;
      if (device_ != null) {
        // The 1 is the single tag byte, and ComputeMessageSize adds the length prefix to the
        // device's own size, so a device encoding to 5 bytes costs 1 + 1 + 5 = 7.
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(Device);
      }
      if (_unknownFields != null) {
        size += _unknownFields.CalculateSize();
      }
      return size;
    }
    
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public void MergeFrom(AsyncUnlinkDeviceRequest other) {
      // A null source leaves this message unchanged.
      if (other == null) {
        return;
      }
      // The device merges into any existing one instead of replacing it, so fields set only on
      // this side survive.
      if (other.device_ != null) {
        if (device_ == null) {
          device_ = new global::com.zenmerix.game.push.DeviceType();
        }
        Device.MergeFrom(other.Device);
      }
      _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
    }
    
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public void MergeFrom(pb::CodedInputStream input) {
      uint tag;
      // The loop ends when ReadTag returns 0 at the end of input.
      while ((tag = input.ReadTag()) != 0) {
      switch(tag) {
          default:
            // Unknown tags are stored rather than discarded, and WriteTo replays them.
            _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, input);
            break;
          case 10: {
            // Reusing the current device makes repeated field-1 entries merge together.
            if (device_ == null) {
              device_ = new global::com.zenmerix.game.push.DeviceType();
            }
            input.ReadMessage(device_);
            break;
          }
        }
      }
    }
    
  }

  /// <summary>
  /// Same single-field layout as AsyncUnlinkDeviceRequest but a separate type, so an instance never
  /// equals one of that type, even with an identical device.
  /// </summary>
  public sealed class AsyncDeviceUnlinkedRequest : pb::IMessage<AsyncDeviceUnlinkedRequest> {
    private static readonly pb::MessageParser<AsyncDeviceUnlinkedRequest> _parser = new pb::MessageParser<AsyncDeviceUnlinkedRequest>(() => new AsyncDeviceUnlinkedRequest());
    private pb::UnknownFieldSet _unknownFields;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public static pb::MessageParser<AsyncDeviceUnlinkedRequest> Parser { get { return _parser; } }
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public static pbr::MessageDescriptor Descriptor {
      // Index 9 in the same descriptor's list of message types.
      get { return global::com.zenmerix.@async.AsyncReflection.Descriptor.MessageTypes[9]; }
    }
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }
    
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public AsyncDeviceUnlinkedRequest() {}
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public AsyncDeviceUnlinkedRequest(AsyncDeviceUnlinkedRequest other) : this() {
      // Deep-copies the device and the unknown fields.
      device_ = other.device_ != null ? other.device_.Clone() : null;
      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public AsyncDeviceUnlinkedRequest Clone() {
      return new AsyncDeviceUnlinkedRequest(this);
    }
    
    /// <summary>Field number for the "device" field.</summary>
    public const int DeviceFieldNumber = 1;
    private global::com.zenmerix.game.push.DeviceType device_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public global::com.zenmerix.game.push.DeviceType Device {
      get { return device_; }
      set {
        device_ = value;
      }
    }
    
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public override bool Equals(object other) {
      return Equals(other as AsyncDeviceUnlinkedRequest);
    }
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public bool Equals(AsyncDeviceUnlinkedRequest other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      if (!object.Equals(Device, other.Device)) return false;
      return Equals(_unknownFields, other._unknownFields);
    }
    
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public override int GetHashCode() {
      int hash = 1;
      // With no device and no unknown fields, the hash stays at 1.
      if (device_ != null) hash ^= Device.GetHashCode();
      if (_unknownFields != null) {
        hash ^= _unknownFields.GetHashCode();
      }
      return hash;
    }
    
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public override string ToString() {
      return pb::JsonFormatter.ToDiagnosticString(this);
    }
    
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public void WriteTo(pb::CodedOutputStream output) {
      if (device_ != null) {
        // Same tag 10 as the sibling type: field 1, length-delimited.
        output.WriteRawTag(10);
        output.WriteMessage(Device);
      }
      if (_unknownFields != null) {
        _unknownFields.WriteTo(output);
      }
    }
    
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public int CalculateSize() {
      int size = 0;
      if (device_ != null) {
        // One tag byte plus the length-prefixed device size, as in WriteTo.
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(Device);
      }
      if (_unknownFields != null) {
        size += _unknownFields.CalculateSize();
      }
      return size;
    }
    
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public void MergeFrom(AsyncDeviceUnlinkedRequest other) {
      if (other == null) {
        return;
      }
      if (other.device_ != null) {
        // An absent device is created empty first, so the merge always has a target.
        if (device_ == null) {
          device_ = new global::com.zenmerix.game.push.DeviceType();
        }
        Device.MergeFrom(other.Device);
      }
      _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
    }
    
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public void MergeFrom(pb::CodedInputStream input) {
      uint tag;
      while ((tag = input.ReadTag()) != 0) {
      switch(tag) {
          default:
            _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, input);
            break;
          case 10: {
            // A second field-1 entry merges into the device already read.
            if (device_ == null) {
              device_ = new global::com.zenmerix.game.push.DeviceType();
            }
            input.ReadMessage(device_);
            break;
          }
        }
      }
    }
    
  }

  #endregion
  
}

#endregion Designer generated code
