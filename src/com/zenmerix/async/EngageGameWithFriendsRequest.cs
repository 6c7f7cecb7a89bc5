/*
 * Holds a request with a list of friend ids, a turn timeout, an optional GameConfiguration and
 * three byte blobs, and converts it to and from the protobuf wire format. Parsing goes through
 * Parser into MergeFrom(CodedInputStream), which sets fields by wire tag. Output goes through
 * CalculateSize and WriteTo, which must skip exactly the same default values so the computed size
 * matches the bytes written. Fields at their zero or empty default are never written and never
 * copied by MergeFrom, so neither path can clear a field. Unrecognised fields are kept in
 * _unknownFields and written back. Disabling warning 0612 lets the class use its own obsolete
 * TurnTimeout without warnings.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace com.zenmerix.async {

  public sealed class EngageGameWithFriendsRequest : pb::IMessage<EngageGameWithFriendsRequest> {
    private static readonly pb::MessageParser<EngageGameWithFriendsRequest> _parser = new pb::MessageParser<EngageGameWithFriendsRequest>(() => new EngageGameWithFriendsRequest());
    private pb::UnknownFieldSet _unknownFields;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pb::MessageParser<EngageGameWithFriendsRequest> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pbr::MessageDescriptor Descriptor {
      // Found by position in the message list of AsyncReflection.Descriptor, so the index must
      // stay in step with that list's order.
      get { return global::com.zenmerix.async.AsyncReflection.Descriptor.MessageTypes[14]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public EngageGameWithFriendsRequest() {
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public EngageGameWithFriendsRequest(EngageGameWithFriendsRequest other) : this() {
      // The list and the nested configuration are cloned, so the copy can change without touching
      // the source. The ByteString fields can be shared because ByteString is immutable.
      friends_ = other.friends_.Clone();
      turnTimeout_ = other.turnTimeout_;
      configuration_ = other.configuration_ != null ? other.configuration_.Clone() : null;
      userData_ = other.userData_;
      initialState_ = other.initialState_;
      initialSummaryData_ = other.initialSummaryData_;
      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public EngageGameWithFriendsRequest Clone() {
      return new EngageGameWithFriendsRequest(this);
    }

    /// <summary>Field number for the "friends" field.</summary>
    public const int FriendsFieldNumber = 1;
    /// <summary>
    /// Tag 10 is field 1 with wire type 2, so WriteTo emits the ints as one packed, length-prefixed
    /// block. For example, friends 1, 2, 3 become tag 10, length 3, then bytes 1, 2, 3: five bytes
    /// in all.
    /// </summary>
    private static readonly pb::FieldCodec<int> _repeated_friends_codec
        = pb::FieldCodec.ForInt32(10);
    private readonly pbc::RepeatedField<int> friends_ = new pbc::RepeatedField<int>();
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public pbc::RepeatedField<int> Friends {
      get { return friends_; }
    }

    /// <summary>Field number for the "turn_timeout" field.</summary>
    public const int TurnTimeoutFieldNumber = 2;
    private int turnTimeout_;
    [global::System.ObsoleteAttribute]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int TurnTimeout {
      get { return turnTimeout_; }
      set {
        turnTimeout_ = value;
      }
    }

    /// <summary>Field number for the "configuration" field.</summary>
    public const int ConfigurationFieldNumber = 3;
    private global::com.zenmerix.async.GameConfiguration configuration_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public global::com.zenmerix.async.GameConfiguration Configuration {
      get { return configuration_; }
      set {
        configuration_ = value;
      }
    }

    /// <summary>Field number for the "user_data" field.</summary>
    public const int UserDataFieldNumber = 4;
    private pb::ByteString userData_ = pb::ByteString.Empty;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public pb::ByteString UserData {
      get { return userData_; }
      set {
        // Null is rejected with an exception. An empty ByteString stands for no data, and WriteTo
        // treats it as absent.
        userData_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "initial_state" field.</summary>
    public const int InitialStateFieldNumber = 5;
    private pb::ByteString initialState_ = pb::ByteString.Empty;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public pb::ByteString InitialState {
      get { return initialState_; }
      set {
        initialState_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "initial_summary_data" field.</summary>
    public const int InitialSummaryDataFieldNumber = 6;
    private pb::ByteString initialSummaryData_ = pb::ByteString.Empty;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public pb::ByteString InitialSummaryData {
      get { return initialSummaryData_; }
      set {
        initialSummaryData_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override bool Equals(object other) {
      return Equals(other as EngageGameWithFriendsRequest);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool Equals(EngageGameWithFriendsRequest other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      // RepeatedField compares element by element in order, and ByteString's != compares contents.
      // Two requests built separately from the same data are therefore equal.
      if(!friends_.Equals(other.friends_)) return false;
      if (TurnTimeout != other.TurnTimeout) return false;
      if (!object.Equals(Configuration, other.Configuration)) return false;
      if (UserData != other.UserData) return false;
      if (InitialState != other.InitialState) return false;
      if (InitialSummaryData != other.InitialSummaryData) return false;
      return Equals(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override int GetHashCode() {
      // Defaults are skipped so they add nothing to the XOR. Equal messages have the same
      // non-default fields, so they get equal hashes.
      int hash = 1;
      hash ^= friends_.GetHashCode();
      if (TurnTimeout != 0) hash ^= TurnTimeout.GetHashCode();
      if (configuration_ != null) hash ^= Configuration.GetHashCode();
      if (UserData.Length != 0) hash ^= UserData.GetHashCode();
      if (InitialState.Length != 0) hash ^= InitialState.GetHashCode();
      if (InitialSummaryData.Length != 0) hash ^= InitialSummaryData.GetHashCode();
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
      friends_.WriteTo(output, _repeated_friends_codec);
      // Each tag byte is the field number shifted left three bits plus the wire type. 16 is field
      // 2 as a varint; 26, 34, 42 and 50 are fields 3 to 6 as length-prefixed data.
      if (TurnTimeout != 0) {
        output.WriteRawTag(16);
        output.WriteInt32(TurnTimeout);
      }
      if (configuration_ != null) {
        output.WriteRawTag(26);
        output.WriteMessage(Configuration);
      }
      if (UserData.Length != 0) {
        output.WriteRawTag(34);
        output.WriteBytes(UserData);
      }
      if (InitialState.Length != 0) {
        output.WriteRawTag(42);
        output.WriteBytes(InitialState);
      }
      if (InitialSummaryData.Length != 0) {
        output.WriteRawTag(50);
        output.WriteBytes(InitialSummaryData);
      }
      if (_unknownFields != null) {
        _unknownFields.WriteTo(output);
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int CalculateSize() {
      int size = 0;
      size += friends_.CalculateSize(_repeated_friends_codec);
      if (TurnTimeout != 0) {
        // The 1 is the one-byte tag, which is enough for field numbers up to 15. A timeout of 300
        // needs a two-byte varint, giving 3; any negative value takes a ten-byte varint, giving
        // 11.
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(TurnTimeout);
      }
      if (configuration_ != null) {
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(Configuration);
      }
      if (UserData.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeBytesSize(UserData);
      }
      if (InitialState.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeBytesSize(InitialState);
      }
      if (InitialSummaryData.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeBytesSize(InitialSummaryData);
      }
      if (_unknownFields != null) {
        size += _unknownFields.CalculateSize();
      }
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(EngageGameWithFriendsRequest other) {
      if (other == null) {
        return;
      }
      // Friend ids are appended, not replaced: merging [4] into [1, 2] gives [1, 2, 4]. The scalar
      // and bytes fields below are overwritten only when the source holds a non-default value.
      friends_.Add(other.friends_);
      if (other.TurnTimeout != 0) {
        TurnTimeout = other.TurnTimeout;
      }
      if (other.configuration_ != null) {
        // The nested message is merged field by field rather than replaced. An empty one is
        // created first so there is a target to merge into.
        if (configuration_ == null) {
          Configuration = new global::com.zenmerix.async.GameConfiguration();
        }
        Configuration.MergeFrom(other.Configuration);
      }
      if (other.UserData.Length != 0) {
        UserData = other.UserData;
      }
      if (other.InitialState.Length != 0) {
        InitialState = other.InitialState;
      }
      if (other.InitialSummaryData.Length != 0) {
        InitialSummaryData = other.InitialSummaryData;
      }
      _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(pb::CodedInputStream input) {
      uint tag;
      // ReadTag returns 0 at the end of the input or of the current length limit, which ends the
      // loop.
      while ((tag = input.ReadTag()) != 0) {
      if ((tag & 7) == 4) {
        // Abort on any end group tag.
        return;
      }
      switch(tag) {
          default:
            // Any tag not listed is stored in _unknownFields so WriteTo can emit it again. This
            // includes a known field number sent with an unexpected wire type.
            _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, input);
            break;
          // Both encodings of field 1 are accepted: 10 for a packed block and 8 for a single
          // unpacked int. AddEntriesFrom appends in either case.
          case 10:
          case 8: {
            friends_.AddEntriesFrom(input, _repeated_friends_codec);
            break;
          }
          case 16: {
            TurnTimeout = input.ReadInt32();
            break;
          }
          case 26: {
            // Reusing an existing configuration means repeated occurrences of field 3 in the input
            // merge together, as in MergeFrom(other).
            if (configuration_ == null) {
              Configuration = new global::com.zenmerix.async.GameConfiguration();
            }
            input.ReadMessage(Configuration);
            break;
          }
          case 34: {
            // For these bytes fields, a later occurrence in the input replaces an earlier one.
            UserData = input.ReadBytes();
            break;
          }
          case 42: {
            InitialState = input.ReadBytes();
            break;
          }
          case 50: {
            InitialSummaryData = input.ReadBytes();
            break;
          }
        }
      }
    }

  }

}

#endregion Designer generated code
