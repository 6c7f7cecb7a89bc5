using System;
using RentaBex.WelviNor.Plugin.Domain.Message;
using ProtoBuf;

namespace RentaBex.WelviNor.Game.Domain.Message
{
    /// <summary>
    /// Tells the other players that this player has sent their input.
    /// </summary>
    [Serializable]
    [ProtoContract]
    public class PlayerReadyMessage : IMessage
    {
        [ProtoMember(1)]
        public int PlayerLocalID { get; set; }

        public PlayerReadyMessage()
        {
        }

        public PlayerReadyMessage(int aPlayerLocalID)
        {
            PlayerLocalID = aPlayerLocalID;
        }
    }
}
