/*
 * Pairs a GameStateBase with a MessageType for protobuf-net, with GameState as field 1 and
 * MessageType as field 2. The empty constructor lets a deserializer build the object and then set
 * both properties.
 */
using System;
using RentaBex.WelviNor.Game.Domain.Message;
using RentaBex.WelviNor.Plugin.Domain.GameState;
using ProtoBuf;

namespace RentaBex.WelviNor.Plugin.Domain.Message
{
    /// <summary>
    /// The full game state with what the sender has just done.
    /// </summary>
    [Serializable]
    [ProtoContract]
    public class Message : IMessage
    {
        [ProtoMember(1)]
        public GameStateBase GameState { get; set; }

        [ProtoMember(2)]
        public MessageType MessageType { get; set; }

        public Message()
        {
        }

        public Message(GameStateBase aGameState, MessageType aMessageType)
        {
            GameState = aGameState;
            MessageType = aMessageType;
        }
    }
}
