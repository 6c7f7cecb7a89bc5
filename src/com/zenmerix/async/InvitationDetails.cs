/*
 * Encodes a message made of an inviting player id, a timeout value and a repeated list of nested
 * Confirmation entries, each pairing a player id with an accepted flag, to and from protobuf wire
 * bytes. The outer type drives the list through one shared static FieldCodec, which writes, sizes
 * and reads every Confirmation using tag 18 and Confirmation.Parser. The scalars follow the rule
 * that a default value is treated as absent. The list has no such check: an empty list simply
 * writes nothing, and merging appends to it. Both types keep unrecognised tags in their own
 * unknown-field sets for round-tripping.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace com.zenmerix.async {

  public sealed class InvitationDetails : pb::IMessage<InvitationDetails> {
    private static readonly pb::MessageParser<InvitationDetails> _parser = new pb::MessageParser<InvitationDetails>(() => new InvitationDetails());
    /// <summary>
    /// Null until unknown data is read or merged; every use checks for null first.
    /// </summary>
    private pb::UnknownFieldSet _unknownFields;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pb::MessageParser<InvitationDetails> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pbr::MessageDescriptor Descriptor {
      // Fetched by position from AsyncReflection's descriptor, so it depends on the order of
      // message types recorded there.
      get { return global::com.zenmerix.async.AsyncReflection.Descriptor.MessageTypes[106]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public InvitationDetails() {
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public InvitationDetails(InvitationDetails other) : this() {
      invitedBy_ = other.invitedBy_;
      // Clone gives the copy its own list, so adding or removing entries on one does not change
      // the other's list.
      confirmation_ = other.confirmation_.Clone();
      timeout_ = other.timeout_;
      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public InvitationDetails Clone() {
      return new InvitationDetails(this);
    }

    /// <summary>Field number for the "invited_by" field.</summary>
    public const int InvitedByFieldNumber = 1;
    private int invitedBy_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int InvitedBy {
      get { return invitedBy_; }
      set {
        invitedBy_ = value;
      }
    }

    /// <summary>Field number for the "confirmation" field.</summary>
    public const int ConfirmationFieldNumber = 2;
    /// <summary>
    /// Tag 18 is field 2 with wire type 2 (2&lt;&lt;3|2); the codec writes it before every element,
    /// because repeated message fields get one tag per entry and are never packed.
    /// </summary>
    private static readonly pb::FieldCodec<global::com.zenmerix.async.InvitationDetails.Types.Confirmation> _repeated_confirmation_codec
        = pb::FieldCodec.ForMessage(18, global::com.zenmerix.async.InvitationDetails.Types.Confirmation.Parser);
    /// <summary>
    /// Readonly and created up front, so the list is never null; with no setter, callers change it
    /// in place through the property.
    /// </summary>
    private readonly pbc::RepeatedField<global::com.zenmerix.async.InvitationDetails.Types.Confirmation> confirmation_ = new pbc::RepeatedField<global::com.zenmerix.async.InvitationDetails.Types.Confirmation>();
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public pbc::RepeatedField<global::com.zenmerix.async.InvitationDetails.Types.Confirmation> Confirmation {
      get { return confirmation_; }
    }

    /// <summary>Field number for the "timeout" field.</summary>
    public const int TimeoutFieldNumber = 3;
    private long timeout_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public long Timeout {
      get { return timeout_; }
      set {
        timeout_ = value;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override bool Equals(object other) {
      return Equals(other as InvitationDetails);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool Equals(InvitationDetails other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      if (InvitedBy != other.InvitedBy) return false;
      // RepeatedField compares element by element in order, so the same entries in a different
      // order are not Equal.
      if(!confirmation_.Equals(other.confirmation_)) return false;
      if (Timeout != other.Timeout) return false;
      return Equals(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override int GetHashCode() {
      int hash = 1;
      if (InvitedBy != 0) hash ^= InvitedBy.GetHashCode();
      // Mixed in unconditionally, unlike the scalars; every empty list hashes alike, so Equal
      // messages still hash alike.
      hash ^= confirmation_.GetHashCode();
      if (Timeout != 0L) hash ^= Timeout.GetHashCode();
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
      if (InvitedBy != 0) {
        output.WriteRawTag(8);
        output.WriteInt32(InvitedBy);
      }
      // Writes each Confirmation in list order as tag 18, its length, then its bytes; an empty
      // list writes nothing.
      confirmation_.WriteTo(output, _repeated_confirmation_codec);
      if (Timeout != 0L) {
        output.WriteRawTag(24);
        output.WriteInt64(Timeout);
      }
      if (_unknownFields != null) {
        _unknownFields.WriteTo(output);
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int CalculateSize() {
      int size = 0;
      if (InvitedBy != 0) {
        // The int32 is a varint, so InvitedBy 5 adds 2 and a negative id adds 11 because of sign
        // extension.
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(InvitedBy);
      }
      // Each element costs one tag byte, its length varint and its own size; one Confirmation with
      // PlayerId 5 and Accepted true is 4 bytes, so the list adds 1 + 1 + 4 = 6.
      size += confirmation_.CalculateSize(_repeated_confirmation_codec);
      if (Timeout != 0L) {
        size += 1 + pb::CodedOutputStream.ComputeInt64Size(Timeout);
      }
      if (_unknownFields != null) {
        size += _unknownFields.CalculateSize();
      }
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(InvitationDetails other) {
      if (other == null) {
        return;
      }
      if (other.InvitedBy != 0) {
        InvitedBy = other.InvitedBy;
      }
      // Entries from other are appended rather than replacing existing ones, so merging the same
      // message twice doubles the list.
      confirmation_.Add(other.confirmation_);
      if (other.Timeout != 0L) {
        Timeout = other.Timeout;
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
            // Unrecognised tags are preserved so that WriteTo can emit them again.
            _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, input);
            break;
          case 8: {
            InvitedBy = input.ReadInt32();
            break;
          }
          case 18: {
            // Each occurrence of tag 18 reads one length-delimited Confirmation and appends it, so
            // entries build up in wire order even when they are interleaved with other fields.
            confirmation_.AddEntriesFrom(input, _repeated_confirmation_codec);
            break;
          }
          case 24: {
            // As with InvitedBy, a later occurrence on the wire replaces the earlier value.
            Timeout = input.ReadInt64();
            break;
          }
        }
      }
    }

    #region Nested types
    /// <summary>Container for nested types declared in the InvitationDetails message type.</summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static class Types {
      /// <summary>
      /// Message type for one list entry; it is parsed and written through the outer codec, and can
      /// also be handled on its own through Parser.
      /// </summary>
      public sealed class Confirmation : pb::IMessage<Confirmation>
      {
        private static readonly pb::MessageParser<Confirmation> _parser = new pb::MessageParser<Confirmation>(() => new Confirmation());
        /// <summary>
        /// Null until unknown data is read or merged; every use checks for null first.
        /// </summary>
        private pb::UnknownFieldSet _unknownFields;
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public static pb::MessageParser<Confirmation> Parser { get { return _parser; } }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public static pbr::MessageDescriptor Descriptor {
          // Resolved as the first nested type of the InvitationDetails descriptor, so it depends
          // on the declaration order there.
          get { return global::com.zenmerix.async.InvitationDetails.Descriptor.NestedTypes[0]; }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        pbr::MessageDescriptor pb::IMessage.Descriptor {
          get { return Descriptor; }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public Confirmation() {
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public Confirmation(Confirmation other) : this() {
          playerId_ = other.playerId_;
          accepted_ = other.accepted_;
          // Both fields are value types; only the unknown-field set needs its own clone.
          _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public Confirmation Clone() {
          return new Confirmation(this);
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

        /// <summary>Field number for the "accepted" field.</summary>
        public const int AcceptedFieldNumber = 2;
        private bool accepted_;
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public bool Accepted {
          get { return accepted_; }
          set {
            accepted_ = value;
          }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public override bool Equals(object other) {
          return Equals(other as Confirmation);
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public bool Equals(Confirmation other) {
          if (ReferenceEquals(other, null)) {
            return false;
          }
          if (ReferenceEquals(other, this)) {
            return true;
          }
          if (PlayerId != other.PlayerId) return false;
          if (Accepted != other.Accepted) return false;
          // Unknown fields take part in equality, so entries that differ only in unrecognised data
          // are not Equal, and neither are the lists holding them.
          return Equals(_unknownFields, other._unknownFields);
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public override int GetHashCode() {
          // XOR from a seed of 1 over the non-default fields only, consistent with Equals.
          int hash = 1;
          if (PlayerId != 0) hash ^= PlayerId.GetHashCode();
          if (Accepted != false) hash ^= Accepted.GetHashCode();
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
          if (PlayerId != 0) {
            // Tags 8 and 16 are fields 1 and 2 as varints; they share values with the outer
            // message's tags but refer to Confirmation's own fields.
            output.WriteRawTag(8);
            output.WriteInt32(PlayerId);
          }
          if (Accepted != false) {
            output.WriteRawTag(16);
            output.WriteBool(Accepted);
          }
          if (_unknownFields != null) {
            _unknownFields.WriteTo(output);
          }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public int CalculateSize() {
          int size = 0;
          if (PlayerId != 0) {
            // PlayerId 5 adds 1 + 1 = 2, and a true Accepted adds another 2, giving the 4 bytes
            // used in the outer size example.
            size += 1 + pb::CodedOutputStream.ComputeInt32Size(PlayerId);
          }
          if (Accepted != false) {
            size += 1 + 1;
          }
          if (_unknownFields != null) {
            size += _unknownFields.CalculateSize();
          }
          return size;
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public void MergeFrom(Confirmation other) {
          if (other == null) {
            return;
          }
          if (other.PlayerId != 0) {
            PlayerId = other.PlayerId;
          }
          // A false Accepted in other leaves a true one here untouched.
          if (other.Accepted != false) {
            Accepted = other.Accepted;
          }
          _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public void MergeFrom(pb::CodedInputStream input) {
          uint tag;
          // When this entry is read as a list element, the reader is limited to the entry's
          // length, so ReadTag returns 0 at that boundary and the loop stops.
          while ((tag = input.ReadTag()) != 0) {
          if ((tag & 7) == 4) {
            // Abort on any end group tag.
            return;
          }
          switch(tag) {
              default:
                // Unrecognised tags inside the entry are kept on the entry itself, not on the
                // outer message.
                _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, input);
                break;
              case 8: {
                // A repeated field 1 inside one entry replaces the earlier value.
                PlayerId = input.ReadInt32();
                break;
              }
              case 16: {
                Accepted = input.ReadBool();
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
