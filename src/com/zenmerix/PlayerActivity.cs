/*
 * Carries one enum value of type Activity.Types.Code as a protocol buffer message, together with
 * any unrecognised fields read from the wire. MergeFrom(CodedInputStream) reads the value from tag
 * 8 into code_, and WriteTo writes it back under the same tag only when it differs from
 * Code.Unknown. Equality, hashing, sizing and object merging all treat Unknown as the unset value,
 * so a message holding Unknown serialises to no bytes for this field.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace com.zenmerix {

  public sealed class PlayerActivity : pb::IMessage<PlayerActivity> {
    private static readonly pb::MessageParser<PlayerActivity> _parser = new pb::MessageParser<PlayerActivity>(() => new PlayerActivity());
    private pb::UnknownFieldSet _unknownFields;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pb::MessageParser<PlayerActivity> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pbr::MessageDescriptor Descriptor {
      get { return global::com.zenmerix.GameReflection.Descriptor.MessageTypes[0]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public PlayerActivity() {
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public PlayerActivity(PlayerActivity other) : this() {
      code_ = other.code_;
      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public PlayerActivity Clone() {
      return new PlayerActivity(this);
    }

    /// <summary>Field number for the "code" field.</summary>
    public const int CodeFieldNumber = 1;
    /// <summary>
    /// Defaults to Unknown, the value that WriteTo, CalculateSize, GetHashCode and MergeFrom treat
    /// as absent.
    /// </summary>
    private global::com.zenmerix.Activity.Types.Code code_ = global::com.zenmerix.Activity.Types.Code.Unknown;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public global::com.zenmerix.Activity.Types.Code Code {
      get { return code_; }
      set {
        code_ = value;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override bool Equals(object other) {
      return Equals(other as PlayerActivity);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool Equals(PlayerActivity other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      // Compares the enum values directly, so an Unknown on one side and any other value on the
      // other makes the messages unequal.
      if (Code != other.Code) return false;
      return Equals(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override int GetHashCode() {
      int hash = 1;
      // Skipping the default keeps the hash of an otherwise empty message at 1, consistent with
      // equal messages hashing alike.
      if (Code != global::com.zenmerix.Activity.Types.Code.Unknown) hash ^= Code.GetHashCode();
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
      if (Code != global::com.zenmerix.Activity.Types.Code.Unknown) {
        // Tag 8 is field number 1 shifted left by three bits with wire type 0 (varint); the enum
        // goes out as its integer value.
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
      if (Code != global::com.zenmerix.Activity.Types.Code.Unknown) {
        // The leading 1 is the one-byte tag and the enum's varint follows, so a value of 3 costs 1
        // + 1 = 2 bytes and a value of 200 costs 1 + 2 = 3.
        size += 1 + pb::CodedOutputStream.ComputeEnumSize((int) Code);
      }
      if (_unknownFields != null) {
        size += _unknownFields.CalculateSize();
      }
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(PlayerActivity other) {
      if (other == null) {
        return;
      }
      // A source still at Unknown leaves the current value untouched, so merging can never reset
      // Code back to Unknown.
      if (other.Code != global::com.zenmerix.Activity.Types.Code.Unknown) {
        Code = other.Code;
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
            // The C# cast does not check the integer against the enum's named members, so a number
            // with no named member here is still stored as that number.
            Code = (global::com.zenmerix.Activity.Types.Code) input.ReadEnum();
            break;
          }
        }
      }
    }

  }

}

#endregion Designer generated code
