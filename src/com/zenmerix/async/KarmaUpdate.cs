/*
 * Holds a player id together with an old and a new karma value as one protobuf message, and
 * converts it to and from the protobuf wire format. WriteTo and CalculateSize must agree field by
 * field, because Google.Protobuf uses the CalculateSize result as the length of the bytes WriteTo
 * produces. MergeFrom(CodedInputStream) reads the same tags back. A field left at zero is skipped
 * on write, on hashing and on merge. Tags the class does not recognize are kept in _unknownFields,
 * so they survive a read and a rewrite.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace com.zenmerix.async {

  public sealed class KarmaUpdate : pb::IMessage<KarmaUpdate> {
    private static readonly pb::MessageParser<KarmaUpdate> _parser = new pb::MessageParser<KarmaUpdate>(() => new KarmaUpdate());
    /// <summary>
    /// Stays null until a tag other than 8, 16 or 24 is read or merged in. Every method treats null
    /// as having no unknown fields.
    /// </summary>
    private pb::UnknownFieldSet _unknownFields;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pb::MessageParser<KarmaUpdate> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pbr::MessageDescriptor Descriptor {
      // Looks the message type up by its position in the AsyncReflection file descriptor, so this
      // index has to stay in step with that descriptor's message order.
      get { return global::com.zenmerix.async.AsyncReflection.Descriptor.MessageTypes[6]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public KarmaUpdate() {
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public KarmaUpdate(KarmaUpdate other) : this() {
      playerId_ = other.playerId_;
      oldKarma_ = other.oldKarma_;
      newKarma_ = other.newKarma_;
      // The int fields copy by value and the unknown-field set is cloned rather than shared, so
      // changing the copy leaves the source alone.
      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public KarmaUpdate Clone() {
      return new KarmaUpdate(this);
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

    /// <summary>Field number for the "old_karma" field.</summary>
    public const int OldKarmaFieldNumber = 2;
    private int oldKarma_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int OldKarma {
      get { return oldKarma_; }
      set {
        oldKarma_ = value;
      }
    }

    /// <summary>Field number for the "new_karma" field.</summary>
    public const int NewKarmaFieldNumber = 3;
    private int newKarma_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int NewKarma {
      get { return newKarma_; }
      set {
        newKarma_ = value;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override bool Equals(object other) {
      return Equals(other as KarmaUpdate);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool Equals(KarmaUpdate other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      // Compares the three ints, then the kept unknown fields. Two updates with equal karma values
      // still differ if only one of them carried an unrecognized tag.
      if (PlayerId != other.PlayerId) return false;
      if (OldKarma != other.OldKarma) return false;
      if (NewKarma != other.NewKarma) return false;
      return Equals(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override int GetHashCode() {
      int hash = 1;
      // Zero fields stay out of the XOR, matching WriteTo, which also skips them. Because XOR
      // ignores order, swapping the OldKarma and NewKarma values gives the same hash, but Equals
      // still tells the two apart.
      if (PlayerId != 0) hash ^= PlayerId.GetHashCode();
      if (OldKarma != 0) hash ^= OldKarma.GetHashCode();
      if (NewKarma != 0) hash ^= NewKarma.GetHashCode();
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
        // Tag 8 is (1 << 3) | 0, which means field 1 with the varint wire type. Tags 16 and 24 are
        // fields 2 and 3 built the same way.
        output.WriteRawTag(8);
        output.WriteInt32(PlayerId);
      }
      if (OldKarma != 0) {
        output.WriteRawTag(16);
        output.WriteInt32(OldKarma);
      }
      if (NewKarma != 0) {
        output.WriteRawTag(24);
        output.WriteInt32(NewKarma);
      }
      if (_unknownFields != null) {
        _unknownFields.WriteTo(output);
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int CalculateSize() {
      int size = 0;
      if (PlayerId != 0) {
        // Each field costs one tag byte plus its varint. For example, PlayerId 150 takes 1 + 2 = 3
        // bytes. Any negative int32 is sign-extended to a 10-byte varint, so it takes 11 bytes.
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(PlayerId);
      }
      if (OldKarma != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(OldKarma);
      }
      if (NewKarma != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(NewKarma);
      }
      if (_unknownFields != null) {
        size += _unknownFields.CalculateSize();
      }
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(KarmaUpdate other) {
      if (other == null) {
        return;
      }
      // Only non-zero source values overwrite, so merging can never reset a karma value back to
      // zero.
      if (other.PlayerId != 0) {
        PlayerId = other.PlayerId;
      }
      if (other.OldKarma != 0) {
        OldKarma = other.OldKarma;
      }
      if (other.NewKarma != 0) {
        NewKarma = other.NewKarma;
      }
      _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(pb::CodedInputStream input) {
      uint tag;
      while ((tag = input.ReadTag()) != 0) {
      // Wire type 4 marks the end of a group. The loop returns there and leaves the rest of the
      // stream to the caller.
      if ((tag & 7) == 4) {
        // Abort on any end group tag.
        return;
      }
      switch(tag) {
          default:
            _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, input);
            break;
          // If a tag repeats, its later value overwrites the earlier one, so the last PlayerId in
          // the stream wins.
          case 8: {
            PlayerId = input.ReadInt32();
            break;
          }
          case 16: {
            OldKarma = input.ReadInt32();
            break;
          }
          case 24: {
            NewKarma = input.ReadInt32();
            break;
          }
        }
      }
    }

  }

}

#endregion Designer generated code
