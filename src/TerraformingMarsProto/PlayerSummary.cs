/*
 * Protocol Buffers message with one int32 field, number 1, exposed as Coporation, plus a set of
 * unknown fields that keeps data this class does not recognize so it can be written back out.
 * Under proto3 rules 0 is the default value. A 0 is neither written nor counted in the size, it
 * does not overwrite during a merge, and it is skipped when hashing. The descriptor comes from the
 * file-level reflection class, and the static parser creates empty instances that
 * MergeFrom(CodedInputStream) then fills.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace TerraformingMarsProto {
  #region Messages

  public sealed class PlayerSummary : pb::IMessage<PlayerSummary> {
    private static readonly pb::MessageParser<PlayerSummary> _parser = new pb::MessageParser<PlayerSummary>(() => new PlayerSummary());
    private pb::UnknownFieldSet _unknownFields;

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pb::MessageParser<PlayerSummary> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pbr::MessageDescriptor Descriptor {
      // Index 0 matches PlayerSummary's position as the first type registered in the reflection
      // class.
      get { return global::TerraformingMarsProto.TerraformingMarsReflection.Descriptor.MessageTypes[0]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public PlayerSummary() {
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public PlayerSummary(PlayerSummary other) : this() {
      coporation_ = other.coporation_;
      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public PlayerSummary Clone() {
      return new PlayerSummary(this);
    }

    /// <summary>Field number for the "coporation" field.</summary>
    public const int CoporationFieldNumber = 1;
    private int coporation_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int Coporation {
      get { return coporation_; }
      set {
        coporation_ = value;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override bool Equals(object other) {
      return Equals(other as PlayerSummary);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool Equals(PlayerSummary other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      if (Coporation != other.Coporation) return false;
      // Unknown fields take part in equality, so two messages with the same Coporation but
      // different unknown data are not equal.
      return Equals(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override int GetHashCode() {
      int hash = 1;
      // Starts at 1 and XORs in the field's hash only when it is nonzero; Int32.GetHashCode
      // returns the value itself, so Coporation 5 gives 1 ^ 5 = 4.
      if (Coporation != 0) hash ^= Coporation.GetHashCode();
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
      if (Coporation != 0) {
        // Tag 8 is field number 1 shifted left by three bits, with wire type 0 (varint).
        output.WriteRawTag(8);
        output.WriteInt32(Coporation);
      }
      if (_unknownFields != null) {
        _unknownFields.WriteTo(output);
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int CalculateSize() {
      int size = 0;
      if (Coporation != 0) {
        // One byte for the tag plus the varint length: 5 takes 1 byte for a total of 2, while any
        // negative value takes 10 bytes, for 11.
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(Coporation);
      }
      if (_unknownFields != null) {
        size += _unknownFields.CalculateSize();
      }
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(PlayerSummary other) {
      if (other == null) {
        return;
      }
      if (other.Coporation != 0) {
        Coporation = other.Coporation;
      }
      _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(pb::CodedInputStream input) {
      uint tag;
      // ReadTag returns 0 at the end of input, which ends the loop; any tag other than 8 is kept
      // in the unknown field set.
      while ((tag = input.ReadTag()) != 0) {
      switch(tag) {
          default:
            _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, input);
            break;
          case 8: {
            Coporation = input.ReadInt32();
            break;
          }
        }
      }
    }

  }

  #endregion

}

#endregion Designer generated code
