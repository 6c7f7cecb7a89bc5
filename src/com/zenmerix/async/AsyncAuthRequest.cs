/*
 * Defines the AsyncAuthRequest protobuf message and its nested UserAgent message. Each can copy,
 * compare, hash, size, write and read itself in the protobuf wire format. Callers build a request
 * through the setters or Parser, then WriteTo emits only fields that differ from their defaults,
 * in ascending field-number order, and CalculateSize predicts that same byte count.
 * MergeFrom(CodedInputStream) reads tags until the input ends, routes each known tag to its field,
 * and keeps every other tag in _unknownFields so it is written back out unchanged. Sub-messages
 * are created lazily the first time they are merged or read.
 */
#region Designer generated code

using pb = global::Google.Protobuf;
using pbr = global::Google.Protobuf.Reflection;
namespace com.zenmerix.@async {

  #region Messages

  public sealed class AsyncAuthRequest : pb::IMessage<AsyncAuthRequest> {
    /// <summary>
    /// Shared parser whose factory yields a fresh empty AsyncAuthRequest for each parse; being
    /// static and readonly, one instance serves every caller.
    /// </summary>
    private static readonly pb::MessageParser<AsyncAuthRequest> _parser = new pb::MessageParser<AsyncAuthRequest>(() => new AsyncAuthRequest());
    /// <summary>
    /// Holds wire fields that have no case in the reader, such as field 2. It stays null until the
    /// first such field arrives, and it takes part in copying, equality, hashing, sizing and
    /// writing.
    /// </summary>
    private pb::UnknownFieldSet _unknownFields;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public static pb::MessageParser<AsyncAuthRequest> Parser { get { return _parser; } }
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public static pbr::MessageDescriptor Descriptor {
      // Index 7 selects this message among the top-level message types of the async reflection
      // descriptor; reflection and JSON formatting describe this class only while that position
      // matches.
      get { return global::com.zenmerix.@async.AsyncReflection.Descriptor.MessageTypes[7]; }
    }
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }
    
    /// <summary>
    /// The proto3 string default is the empty string, never null, and the Length checks in WriteTo,
    /// CalculateSize, GetHashCode and MergeFrom rely on that.
    /// </summary>
    private string name_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public AsyncAuthRequest() {}
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public AsyncAuthRequest(AsyncAuthRequest other) : this() {
      name_ = other.name_;
      partnerToken_ = other.partnerToken_ != null ? other.partnerToken_.Clone() : null;
      userAgent_ = other.userAgent_ != null ? other.userAgent_.Clone() : null;
      session_ = other.session_ != null ? other.session_.Clone() : null;
      gameType_ = other.gameType_;
      device_ = other.device_ != null ? other.device_.Clone() : null;
      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public AsyncAuthRequest Clone() {
      return new AsyncAuthRequest(this);
    }
    
    /// <summary>Field number for the "name" field.</summary>
    public const int NameFieldNumber = 1;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public string Name {
      get { return name_; }
      set {
        // Rejects null through the protobuf precondition helper, which keeps the non-null rule
        // that the Length checks depend on; assigning an empty string instead leaves the field out
        // of the output.
        name_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }
    
    /// <summary>Field number for the "partner_token" field.</summary>
    public const int PartnerTokenFieldNumber = 3;
    private global::com.zenmerix.@async.PartnerToken partnerToken_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public global::com.zenmerix.@async.PartnerToken PartnerToken {
      get { return partnerToken_; }
      set {
        // Message-typed fields accept null, which means the field is absent: it is skipped on
        // write, costs zero bytes and is ignored by the hash.
        partnerToken_ = value;
      }
    }
    
    /// <summary>Field number for the "user_agent" field.</summary>
    public const int UserAgentFieldNumber = 4;
    private global::com.zenmerix.@async.AsyncAuthRequest.Types.UserAgent userAgent_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public global::com.zenmerix.@async.AsyncAuthRequest.Types.UserAgent UserAgent {
      get { return userAgent_; }
      set {
        userAgent_ = value;
      }
    }
    
    /// <summary>Field number for the "session" field.</summary>
    public const int SessionFieldNumber = 5;
    private global::com.zenmerix.@async.Session session_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public global::com.zenmerix.@async.Session Session {
      get { return session_; }
      set {
        session_ = value;
      }
    }
    
    /// <summary>Field number for the "game_type" field.</summary>
    public const int GameTypeFieldNumber = 6;
    private string gameType_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public string GameType {
      get { return gameType_; }
      set {
        gameType_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }
    
    /// <summary>Field number for the "device" field.</summary>
    public const int DeviceFieldNumber = 7;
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
      // The as cast turns an object of any other type into null, which the typed overload then
      // reports as unequal.
      return Equals(other as AsyncAuthRequest);
    }
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public bool Equals(AsyncAuthRequest other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      // Strings compare by value; sub-messages go through object.Equals, so two null fields count
      // as equal while null against a set field does not.
      if (Name != other.Name) return false;
      if (!object.Equals(PartnerToken, other.PartnerToken)) return false;
      if (!object.Equals(UserAgent, other.UserAgent)) return false;
      if (!object.Equals(Session, other.Session)) return false;
      if (GameType != other.GameType) return false;
      if (!object.Equals(Device, other.Device)) return false;
      // Unknown fields count toward equality, so two requests with matching known fields but
      // different unknown data are unequal.
      return Equals(_unknownFields, other._unknownFields);
    }
    
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public override int GetHashCode() {
      // Starts at 1 and XORs in only non-default fields, so an empty request hashes to 1 and
      // requests that are Equal hash alike.
      int hash = 1;
      if (Name.Length != 0) hash ^= Name.GetHashCode();
      if (partnerToken_ != null) hash ^= PartnerToken.GetHashCode();
      if (userAgent_ != null) hash ^= UserAgent.GetHashCode();
      if (session_ != null) hash ^= Session.GetHashCode();
      if (GameType.Length != 0) hash ^= GameType.GetHashCode();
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
      // Each block writes a tag and then the value. The tag is the field number shifted left 3
      // bits OR the wire type, so Name, field 1 with length-delimited type 2, gives (1<<3)|2 = 10.
      if (Name.Length != 0) {
        output.WriteRawTag(10);
        output.WriteString(Name);
      }
      if (partnerToken_ != null) {
        // Field 3, length-delimited: (3<<3)|2 = 26.
        output.WriteRawTag(26);
        output.WriteMessage(PartnerToken);
      }
      if (userAgent_ != null) {
        output.WriteRawTag(34);
        output.WriteMessage(UserAgent);
      }
      if (session_ != null) {
        output.WriteRawTag(42);
        output.WriteMessage(Session);
      }
      if (GameType.Length != 0) {
        output.WriteRawTag(50);
        output.WriteString(GameType);
      }
      if (device_ != null) {
        // Field 7 gives (7<<3)|2 = 58; known fields go out in ascending order, and unknown ones
        // follow them.
        output.WriteRawTag(58);
        output.WriteMessage(Device);
      }
      if (_unknownFields != null) {
        // Replays fields kept from an earlier parse, so data this class has no property for
        // survives a read-then-write round trip.
        _unknownFields.WriteTo(output);
      }
    }
    
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public int CalculateSize() {
      int size = 0;
      if (Name.Length != 0) {
        // Every tag here fits in one byte because each field number is below 16, hence the 1.
        // ComputeStringSize adds the length prefix to the UTF-8 byte count, so a Name of "abc"
        // costs 1 + 1 + 3 = 5 bytes.
        size += 1 + pb::CodedOutputStream.ComputeStringSize(Name);
      }
      if (partnerToken_ != null) {
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(PartnerToken);
      }
      if (userAgent_ != null) {
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(UserAgent);
      }
      if (session_ != null) {
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(Session);
      }
      if (GameType.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(GameType);
      }
      if (device_ != null) {
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(Device);
      }
      if (_unknownFields != null) {
        size += _unknownFields.CalculateSize();
      }
      // Must stay in step with WriteTo, because a parent writing this message as a sub-message
      // takes its length prefix from this value.
      return size;
    }
    
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public void MergeFrom(AsyncAuthRequest other) {
      // A null source is ignored rather than rejected.
      if (other == null) {
        return;
      }
      // Only non-empty strings overwrite, so merging can set a string field but never clear it.
      if (other.Name.Length != 0) {
        Name = other.Name;
      }
      // A present sub-message is merged field by field into this one, with an empty target created
      // first when none exists, rather than replacing the whole object.
      if (other.partnerToken_ != null) {
        if (partnerToken_ == null) {
          partnerToken_ = new global::com.zenmerix.@async.PartnerToken();
        }
        PartnerToken.MergeFrom(other.PartnerToken);
      }
      if (other.userAgent_ != null) {
        if (userAgent_ == null) {
          userAgent_ = new global::com.zenmerix.@async.AsyncAuthRequest.Types.UserAgent();
        }
        UserAgent.MergeFrom(other.UserAgent);
      }
      if (other.session_ != null) {
        if (session_ == null) {
          session_ = new global::com.zenmerix.@async.Session();
        }
        Session.MergeFrom(other.Session);
      }
      if (other.GameType.Length != 0) {
        GameType = other.GameType;
      }
      if (other.device_ != null) {
        if (device_ == null) {
          device_ = new global::com.zenmerix.game.push.DeviceType();
        }
        Device.MergeFrom(other.Device);
      }
      // Unknown fields from the source are added to this message's set, which is created if it was
      // null.
      _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
    }
    
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public void MergeFrom(pb::CodedInputStream input) {
      uint tag;
      // ReadTag returns 0 at the end of input, which ends the loop; each pass consumes one whole
      // field.
      while ((tag = input.ReadTag()) != 0) {
      switch(tag) {
          default:
            // Any tag without a case, including field 2 or a known number sent with another wire
            // type, is stored in _unknownFields instead of being dropped.
            _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, input);
            break;
          case 10: {
            // A string field seen twice on the wire is simply overwritten, so the last occurrence
            // wins.
            Name = input.ReadString();
            break;
          }
          case 26: {
            // Reusing the existing instance makes a second occurrence of field 3 merge into the
            // first instead of replacing it.
            if (partnerToken_ == null) {
              partnerToken_ = new global::com.zenmerix.@async.PartnerToken();
            }
            input.ReadMessage(partnerToken_);
            break;
          }
          case 34: {
            if (userAgent_ == null) {
              userAgent_ = new global::com.zenmerix.@async.AsyncAuthRequest.Types.UserAgent();
            }
            input.ReadMessage(userAgent_);
            break;
          }
          case 42: {
            if (session_ == null) {
              session_ = new global::com.zenmerix.@async.Session();
            }
            input.ReadMessage(session_);
            break;
          }
          case 50: {
            GameType = input.ReadString();
            break;
          }
          case 58: {
            if (device_ == null) {
              device_ = new global::com.zenmerix.game.push.DeviceType();
            }
            input.ReadMessage(device_);
            break;
          }
        }
      }
    }
    
    #region Nested types
    /// <summary>Container for nested types declared in the AsyncAuthRequest message type.</summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public static class Types {
      /// <summary>
      /// Nested message holding two strings. It follows its parent's pattern, with tags 10 and 18
      /// for fields 1 and 2.
      /// </summary>
      public sealed class UserAgent : pb::IMessage<UserAgent> {
        private static readonly pb::MessageParser<UserAgent> _parser = new pb::MessageParser<UserAgent>(() => new UserAgent());
        private pb::UnknownFieldSet _unknownFields;
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public static pb::MessageParser<UserAgent> Parser { get { return _parser; } }
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public static pbr::MessageDescriptor Descriptor {
          // Resolved as the first nested type of the parent's descriptor, so it is only as correct
          // as AsyncAuthRequest.Descriptor.
          get { return global::com.zenmerix.@async.AsyncAuthRequest.Descriptor.NestedTypes[0]; }
        }
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        pbr::MessageDescriptor pb::IMessage.Descriptor {
          get { return Descriptor; }
        }
        
        private string userAgent_ = "";
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public UserAgent() {}
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public UserAgent(UserAgent other) : this() {
          // Both fields are immutable strings, so copying the references yields a full copy.
          userAgent_ = other.userAgent_;
          fullUserAgent_ = other.fullUserAgent_;
          _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
        }
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public UserAgent Clone() {
          return new UserAgent(this);
        }
        
        /// <summary>Field number for the "userAgent" field.</summary>
        public const int UserAgent_FieldNumber = 1;
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public string UserAgent_ {
          get { return userAgent_; }
          set {
            // Null is rejected here as in the parent, so the Length checks below never meet a null
            // string.
            userAgent_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
          }
        }
        
        /// <summary>Field number for the "fullUserAgent" field.</summary>
        public const int FullUserAgentFieldNumber = 2;
        private string fullUserAgent_ = "";
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public string FullUserAgent {
          get { return fullUserAgent_; }
          set {
            fullUserAgent_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
          }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public override bool Equals(object other) {
          return Equals(other as UserAgent);
        }
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public bool Equals(UserAgent other) {
          if (ReferenceEquals(other, null)) {
            return false;
          }
          if (ReferenceEquals(other, this)) {
            return true;
          }
          if (UserAgent_ != other.UserAgent_) return false;
          if (FullUserAgent != other.FullUserAgent) return false;
          return Equals(_unknownFields, other._unknownFields);
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public override int GetHashCode() {
          int hash = 1;
          // An empty UserAgent hashes to 1, and each non-empty string changes the result by XOR.
          if (UserAgent_.Length != 0) hash ^= UserAgent_.GetHashCode();
          if (FullUserAgent.Length != 0) hash ^= FullUserAgent.GetHashCode();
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
          if (UserAgent_.Length != 0) {
            output.WriteRawTag(10);
            output.WriteString(UserAgent_);
          }
          if (FullUserAgent.Length != 0) {
            // FullUserAgent is field 2, length-delimited: (2<<3)|2 = 18.
            output.WriteRawTag(18);
            output.WriteString(FullUserAgent);
          }
          if (_unknownFields != null) {
            _unknownFields.WriteTo(output);
          }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public int CalculateSize() {
          int size = 0;
          if (UserAgent_.Length != 0) {
            // For the strings "ab" and "", the size is 1 + 1 + 2 = 4 bytes, because the empty one
            // adds nothing.
            size += 1 + pb::CodedOutputStream.ComputeStringSize(UserAgent_);
          }
          if (FullUserAgent.Length != 0) {
            size += 1 + pb::CodedOutputStream.ComputeStringSize(FullUserAgent);
          }
          if (_unknownFields != null) {
            size += _unknownFields.CalculateSize();
          }
          return size;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public void MergeFrom(UserAgent other) {
          if (other == null) {
            return;
          }
          // A non-empty source string replaces the current one; an empty one leaves it untouched.
          if (other.UserAgent_.Length != 0) {
            UserAgent_ = other.UserAgent_;
          }
          if (other.FullUserAgent.Length != 0) {
            FullUserAgent = other.FullUserAgent;
          }
          _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public void MergeFrom(pb::CodedInputStream input) {
          uint tag;
          while ((tag = input.ReadTag()) != 0) {
          switch(tag) {
              default:
                // Unrecognized tags are kept so that WriteTo can write them back.
                _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, input);
                break;
              case 10: {
                UserAgent_ = input.ReadString();
                break;
              }
              case 18: {
                FullUserAgent = input.ReadString();
                break;
              }
            }
          }
        }
        
      }

    }
    #endregion
    
  }

  #endregion
  
}

#endregion Designer generated code
