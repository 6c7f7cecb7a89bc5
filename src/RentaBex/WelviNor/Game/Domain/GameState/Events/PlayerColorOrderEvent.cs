using System;
using System.Collections.Generic;
using RentaBex.WelviNor.Plugin.Domain.GameState;
using ProtoBuf;

namespace RentaBex.WelviNor.Game.Domain.GameState.Events
{
    /// <summary>
    /// The players' colours: ColorOrder[i] (an EPlayerColor value) belongs to local player i + 1.
    /// </summary>
    [Serializable]
    [ProtoContract]
    public class PlayerColorOrderEvent : GameStateEvent
    {
        [ProtoMember(1)]
        public List<int> ColorOrder { get; set; }

        public PlayerColorOrderEvent() : this(-1, -1)
        {
        }

        public PlayerColorOrderEvent(int aPlayerLocalID, int aProxyPlayerLocalID) : base(aPlayerLocalID, aProxyPlayerLocalID)
        {
            ColorOrder = new List<int>();
        }
    }
}
