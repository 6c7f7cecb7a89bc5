/*
 * Pairs one player id with an opaque byte payload and converts the pair to and from the protobuf
 * wire format. MergeFrom(CodedInputStream) reads tags 8 and 18 into the two fields and keeps
 * anything else in _unknownFields. WriteTo and CalculateSize follow the same order and skip a zero
 * id or an empty payload, so those values are indistinguishable from absent fields. The copy
 * constructor, Equals, GetHashCode and the message merge each cover both fields and the unknown
 * set.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace com.zenmerix.async {

  public sealed class PlayerPregameData : pb::IMessage<PlayerPregameData> {
    private static readonly pb::MessageParser<PlayerPregameData> _parser = new pb::MessageParser<PlayerPregameData>(() => new PlayerPregameData());
    private pb::UnknownFieldSet _unknownFields;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pb::MessageParser<PlayerPregameData> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pbr::MessageDescriptor Descriptor {
      // Index 107 is this message's position in AsyncReflection's message list.
      get { return global::com.zenmerix.async.AsyncReflection.Descriptor.MessageTypes[107]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public PlayerPregameData() {
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public PlayerPregameData(PlayerPregameData other) : this() {
      // Both fields can be shared: the id is a value and ByteString is immutable.
      playerId_ = other.playerId_;
      data_ = other.data_;
      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public PlayerPregameData Clone() {
      return new PlayerPregameData(this);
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

    /// <summary>Field number for the "data" field.</summary>
    public const int DataFieldNumber = 2;
    /// <summary>
    /// Begins as the shared empty ByteString, which means no data and is never written.
    /// </summary>
    private pb::ByteString data_ = pb::ByteString.Empty;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public pb::ByteString Data {
      get { return data_; }
      set {
        // Null is rejected with an exception, so the Length checks below never meet null.
        data_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override bool Equals(object other) {
      return Equals(other as PlayerPregameData);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool Equals(PlayerPregameData other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      if (PlayerId != other.PlayerId) return false;
      // Compares payload contents, not references.
      if (Data != other.Data) return false;
      return Equals(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override int GetHashCode() {
      int hash = 1;
      // A zero id and an empty payload add nothing to the hash, matching how WriteTo omits them.
      if (PlayerId != 0) hash ^= PlayerId.GetHashCode();
      if (Data.Length != 0) hash ^= Data.GetHashCode();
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
        // Tag 8 is field 1 as a varint. A negative id is sign-extended and takes ten bytes.
        output.WriteRawTag(8);
        output.WriteInt32(PlayerId);
      }
      if (Data.Length != 0) {
        output.WriteRawTag(18);
        // The payload is written with a varint length prefix ahead of its bytes.
        output.WriteBytes(Data);
      }
      if (_unknownFields != null) {
        _unknownFields.WriteTo(output);
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int CalculateSize() {
      int size = 0;
      if (PlayerId != 0) {
        // PlayerId 1 costs 2 bytes with its tag; PlayerId 150 needs a two-byte varint, so it costs
        // 3.
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(PlayerId);
      }
      if (Data.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeBytesSize(Data);
      }
      if (_unknownFields != null) {
        size += _unknownFields.CalculateSize();
      }
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(PlayerPregameData other) {
      if (other == null) {
        return;
      }
      // Only a non-zero id or non-empty data overwrites, so merging cannot reset either field.
      if (other.PlayerId != 0) {
        PlayerId = other.PlayerId;
      }
      if (other.Data.Length != 0) {
        Data = other.Data;
      }
      _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(pb::CodedInputStream input) {
      uint tag;
      // ReadTag returns 0 at the end of the input, which ends the loop.
      while ((tag = input.ReadTag()) != 0) {
      if ((tag & 7) == 4) {
        // Abort on any end group tag.
        return;
      }
      switch(tag) {
          default:
            // Unrecognised tags are kept so they are written back out unchanged.
            _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, input);
            break;
          case 8: {
            PlayerId = input.ReadInt32();
            break;
          }
          case 18: {
            // Each tag 18 replaces Data, so if the field appears twice the last payload wins.
            Data = input.ReadBytes();
            break;
          }
        }
      }
    }

  }

}

#endregion Designer generated code
