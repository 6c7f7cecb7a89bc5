/*
 * Protobuf message types for a list of access rights, each Right carrying one name string.
 * AccessRights reads and writes its list as repeated length-delimited entries under tag 10 and
 * hands each entry's encoding to Right, whose only field is also tag 10. Both keep unrecognised
 * fields in an UnknownFieldSet so they survive a parse and re-serialise, and both take their
 * descriptors from GameReflection at fixed indices.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace com.zenmerix {

  public sealed class AccessRights : pb::IMessage<AccessRights> {
    /// <summary>
    /// One shared parser whose factory creates empty instances for ParseFrom to fill through
    /// MergeFrom(CodedInputStream).
    /// </summary>
    private static readonly pb::MessageParser<AccessRights> _parser = new pb::MessageParser<AccessRights>(() => new AccessRights());
    /// <summary>
    /// Stays null until an unrecognised field is read or merged; every method null-checks it before
    /// use.
    /// </summary>
    private pb::UnknownFieldSet _unknownFields;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pb::MessageParser<AccessRights> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pbr::MessageDescriptor Descriptor {
      // Index 6 is AccessRights' position in the type list GameReflection registers; reordering
      // that list without updating this would return another type's descriptor.
      get { return global::com.zenmerix.GameReflection.Descriptor.MessageTypes[6]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public AccessRights() {
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public AccessRights(AccessRights other) : this() {
      // The copy gets its own list rather than sharing this one, so adding to either later leaves
      // the other alone.
      rights_ = other.rights_.Clone();
      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public AccessRights Clone() {
      return new AccessRights(this);
    }

    /// <summary>Field number for the "rights" field.</summary>
    public const int RightsFieldNumber = 1;
    /// <summary>
    /// Tag 10 is field number 1 shifted left three bits with wire type 2, length-delimited, as
    /// every embedded message uses.
    /// </summary>
    private static readonly pb::FieldCodec<global::com.zenmerix.AccessRights.Types.Right> _repeated_rights_codec
        = pb::FieldCodec.ForMessage(10, global::com.zenmerix.AccessRights.Types.Right.Parser);
    /// <summary>
    /// Readonly and never null: callers change the contents through Rights but can't swap the list.
    /// </summary>
    private readonly pbc::RepeatedField<global::com.zenmerix.AccessRights.Types.Right> rights_ = new pbc::RepeatedField<global::com.zenmerix.AccessRights.Types.Right>();
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public pbc::RepeatedField<global::com.zenmerix.AccessRights.Types.Right> Rights {
      get { return rights_; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override bool Equals(object other) {
      return Equals(other as AccessRights);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool Equals(AccessRights other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      // Lists compare element by element in order, so the same rights in another order are
      // unequal.
      if(!rights_.Equals(other.rights_)) return false;
      return Equals(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override int GetHashCode() {
      int hash = 1;
      hash ^= rights_.GetHashCode();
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
      // Each Right is written as tag 10, a length prefix, then its bytes; an empty list writes
      // nothing.
      rights_.WriteTo(output, _repeated_rights_codec);
      if (_unknownFields != null) {
        _unknownFields.WriteTo(output);
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int CalculateSize() {
      int size = 0;
      // Must agree with WriteTo byte for byte, since the size is used to allocate the output
      // before writing.
      size += rights_.CalculateSize(_repeated_rights_codec);
      if (_unknownFields != null) {
        size += _unknownFields.CalculateSize();
      }
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(AccessRights other) {
      if (other == null) {
        return;
      }
      // Appends rather than replaces: merging a message holding [b] into one holding [a] yields
      // [a, b].
      rights_.Add(other.rights_);
      _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(pb::CodedInputStream input) {
      uint tag;
      while ((tag = input.ReadTag()) != 0) {
      // The low three bits of a tag are the wire type; type 4 ends a group, so reading stops and
      // control returns to the enclosing parser.
      if ((tag & 7) == 4) {
        // Abort on any end group tag.
        return;
      }
      switch(tag) {
          default:
            _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, input);
            break;
          case 10: {
            // Each tag-10 occurrence appends one parsed Right, so occurrences spread through the
            // stream accumulate.
            rights_.AddEntriesFrom(input, _repeated_rights_codec);
            break;
          }
        }
      }
    }

    #region Nested types
    /// <summary>Container for nested types declared in the AccessRights message type.</summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static class Types {
      public sealed class Right : pb::IMessage<Right>
      {
        private static readonly pb::MessageParser<Right> _parser = new pb::MessageParser<Right>(() => new Right());
        private pb::UnknownFieldSet _unknownFields;
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public static pb::MessageParser<Right> Parser { get { return _parser; } }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public static pbr::MessageDescriptor Descriptor {
          // Entry 0 of the parent's nested types, so it depends on AccessRights.Descriptor and
          // hence on GameReflection's table.
          get { return global::com.zenmerix.AccessRights.Descriptor.NestedTypes[0]; }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        pbr::MessageDescriptor pb::IMessage.Descriptor {
          get { return Descriptor; }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public Right() {
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public Right(Right other) : this() {
          name_ = other.name_;
          _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public Right Clone() {
          return new Right(this);
        }

        /// <summary>Field number for the "name" field.</summary>
        public const int NameFieldNumber = 1;
        /// <summary>
        /// Starts empty rather than null, matching proto3's default for strings, so Name is never
        /// null.
        /// </summary>
        private string name_ = "";
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public string Name {
          get { return name_; }
          set {
            // Rejects null with an ArgumentNullException; clear a name by assigning the empty
            // string.
            name_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
          }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public override bool Equals(object other) {
          return Equals(other as Right);
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public bool Equals(Right other) {
          if (ReferenceEquals(other, null)) {
            return false;
          }
          if (ReferenceEquals(other, this)) {
            return true;
          }
          if (Name != other.Name) return false;
          return Equals(_unknownFields, other._unknownFields);
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public override int GetHashCode() {
          int hash = 1;
          // An empty name is left out, so a fresh Right hashes to 1 plus only its unknown fields.
          if (Name.Length != 0) hash ^= Name.GetHashCode();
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
          // proto3 omits defaults: an empty name writes no bytes at all, and reading gives back
          // the empty string.
          if (Name.Length != 0) {
            output.WriteRawTag(10);
            output.WriteString(Name);
          }
          if (_unknownFields != null) {
            _unknownFields.WriteTo(output);
          }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public int CalculateSize() {
          int size = 0;
          if (Name.Length != 0) {
            // One tag byte plus the length prefix and UTF-8 bytes; the name "abc" costs 1 + 1 + 3
            // = 5 bytes.
            size += 1 + pb::CodedOutputStream.ComputeStringSize(Name);
          }
          if (_unknownFields != null) {
            size += _unknownFields.CalculateSize();
          }
          return size;
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public void MergeFrom(Right other) {
          if (other == null) {
            return;
          }
          if (other.Name.Length != 0) {
            // An empty name in other can't overwrite a set one here, since empty can't be told
            // apart from unset.
            Name = other.Name;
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
              case 10: {
                // A repeated tag 10 overwrites, so the last name in the stream wins.
                Name = input.ReadString();
                break;
              }
            }
          }
        }

      }

    }
    #endregion

  }

}

#endregion Designer generated code
