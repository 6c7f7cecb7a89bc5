/*
 * Describes one game event aimed at a recipient, as a Protocol Buffers message: a 64-bit game id,
 * an Event enum value, a turn index and a 32-bit RecipientDowId. MergeFrom(CodedInputStream) reads
 * the four varint fields from tags 8, 16, 24 and 32. WriteTo writes back the non-default ones in
 * that order, and CalculateSize must match WriteTo's output exactly. NoEvent (0) is the enum's
 * default and, like a zero integer, counts as absent when writing, hashing and merging.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace com.zenmerix.async {

  public sealed class GameNotification : pb::IMessage<GameNotification> {
    private static readonly pb::MessageParser<GameNotification> _parser = new pb::MessageParser<GameNotification>(() => new GameNotification());
    private pb::UnknownFieldSet _unknownFields;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pb::MessageParser<GameNotification> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pbr::MessageDescriptor Descriptor {
      // Index 101 selects this message's descriptor from the shared file descriptor's message list
      // and must match its position there.
      get { return global::com.zenmerix.async.AsyncReflection.Descriptor.MessageTypes[101]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public GameNotification() {
    }

    /// <summary>
    /// Every field is a value type or an enum, so plain assignment copies them fully; only the
    /// unknown-field set is cloned.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public GameNotification(GameNotification other) : this() {
      gameId_ = other.gameId_;
      event_ = other.event_;
      turnIndex_ = other.turnIndex_;
      recipientDowId_ = other.recipientDowId_;
      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public GameNotification Clone() {
      return new GameNotification(this);
    }

    /// <summary>Field number for the "game_id" field.</summary>
    public const int GameIdFieldNumber = 1;
    private long gameId_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public long GameId {
      get { return gameId_; }
      set {
        gameId_ = value;
      }
    }

    /// <summary>Field number for the "event" field.</summary>
    public const int EventFieldNumber = 2;
    /// <summary>
    /// Starts at NoEvent, whose value is 0, so a new or empty message reads as NoEvent.
    /// </summary>
    private global::com.zenmerix.async.GameNotification.Types.Event event_ = global::com.zenmerix.async.GameNotification.Types.Event.NoEvent;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public global::com.zenmerix.async.GameNotification.Types.Event Event {
      get { return event_; }
      set {
        event_ = value;
      }
    }

    /// <summary>Field number for the "turn_index" field.</summary>
    public const int TurnIndexFieldNumber = 3;
    private int turnIndex_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int TurnIndex {
      get { return turnIndex_; }
      set {
        turnIndex_ = value;
      }
    }

    /// <summary>Field number for the "recipientDowId" field.</summary>
    public const int RecipientDowIdFieldNumber = 4;
    private int recipientDowId_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int RecipientDowId {
      get { return recipientDowId_; }
      set {
        recipientDowId_ = value;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override bool Equals(object other) {
      return Equals(other as GameNotification);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool Equals(GameNotification other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      if (GameId != other.GameId) return false;
      if (Event != other.Event) return false;
      if (TurnIndex != other.TurnIndex) return false;
      if (RecipientDowId != other.RecipientDowId) return false;
      return Equals(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override int GetHashCode() {
      int hash = 1;
      if (GameId != 0L) hash ^= GameId.GetHashCode();
      // Only an event other than NoEvent affects the hash, the same default-skipping rule used for
      // the integer fields.
      if (Event != global::com.zenmerix.async.GameNotification.Types.Event.NoEvent) hash ^= Event.GetHashCode();
      if (TurnIndex != 0) hash ^= TurnIndex.GetHashCode();
      if (RecipientDowId != 0) hash ^= RecipientDowId.GetHashCode();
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
      if (GameId != 0L) {
        output.WriteRawTag(8);
        output.WriteInt64(GameId);
      }
      if (Event != global::com.zenmerix.async.GameNotification.Types.Event.NoEvent) {
        output.WriteRawTag(16);
        // The enum goes out as its integer value, so any numeric value held in Event is written
        // just the same, named in Types.Event or not.
        output.WriteEnum((int) Event);
      }
      if (TurnIndex != 0) {
        output.WriteRawTag(24);
        output.WriteInt32(TurnIndex);
      }
      if (RecipientDowId != 0) {
        output.WriteRawTag(32);
        output.WriteInt32(RecipientDowId);
      }
      if (_unknownFields != null) {
        _unknownFields.WriteTo(output);
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int CalculateSize() {
      int size = 0;
      if (GameId != 0L) {
        size += 1 + pb::CodedOutputStream.ComputeInt64Size(GameId);
      }
      if (Event != global::com.zenmerix.async.GameNotification.Types.Event.NoEvent) {
        // Enum size is the varint size of its integer value; every listed member from 1 to 7 takes
        // one byte, so each adds 2 with the tag.
        size += 1 + pb::CodedOutputStream.ComputeEnumSize((int) Event);
      }
      if (TurnIndex != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(TurnIndex);
      }
      if (RecipientDowId != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(RecipientDowId);
      }
      if (_unknownFields != null) {
        size += _unknownFields.CalculateSize();
      }
      return size;
    }

    /// <summary>
    /// Non-default values in other overwrite this instance, so an Event of NoEvent or a TurnIndex
    /// of 0 in other leaves the current value in place. A null other does nothing.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(GameNotification other) {
      if (other == null) {
        return;
      }
      if (other.GameId != 0L) {
        GameId = other.GameId;
      }
      if (other.Event != global::com.zenmerix.async.GameNotification.Types.Event.NoEvent) {
        Event = other.Event;
      }
      if (other.TurnIndex != 0) {
        TurnIndex = other.TurnIndex;
      }
      if (other.RecipientDowId != 0) {
        RecipientDowId = other.RecipientDowId;
      }
      _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(pb::CodedInputStream input) {
      uint tag;
      while ((tag = input.ReadTag()) != 0) {
      // An end-group tag (wire type 4) stops reading and returns to the enclosing reader.
      if ((tag & 7) == 4) {
        // Abort on any end group tag.
        return;
      }
      switch(tag) {
          default:
            _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, input);
            break;
          case 8: {
            GameId = input.ReadInt64();
            break;
          }
          case 16: {
            // The cast keeps whatever integer was read, so a value outside the members listed in
            // Types.Event is held as-is rather than rejected or moved to unknown fields.
            Event = (global::com.zenmerix.async.GameNotification.Types.Event) input.ReadEnum();
            break;
          }
          case 24: {
            TurnIndex = input.ReadInt32();
            break;
          }
          case 32: {
            RecipientDowId = input.ReadInt32();
            break;
          }
        }
      }
    }

    #region Nested types
    /// <summary>Container for nested types declared in the GameNotification message type.</summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static class Types {
      /// <summary>
      /// Members travel as the numbers given here, while OriginalName keeps the upper-case names
      /// used by reflection and JSON formatting. Renaming a member does not change the wire, but
      /// changing a number breaks agreement with any peer still using the old one.
      /// </summary>
      public enum Event {
        [global::System.ObsoleteAttribute]
        [pbr::OriginalName("NO_EVENT")] NoEvent = 0,
        [pbr::OriginalName("YOUR_TURN")] YourTurn = 1,
        [pbr::OriginalName("GAME_OVER")] GameOver = 2,
        [pbr::OriginalName("YOUR_TURN_INVITE")] YourTurnInvite = 3,
        [pbr::OriginalName("YOUR_TURN_ROBOT")] YourTurnRobot = 4,
        [pbr::OriginalName("CONFIRM_INVITATION")] ConfirmInvitation = 5,
        [pbr::OriginalName("INVITEE_ACCEPTED")] InviteeAccepted = 6,
        [pbr::OriginalName("INVITEE_DECLINED")] InviteeDeclined = 7,
      }

    }
    #endregion

  }

}

#endregion Designer generated code
