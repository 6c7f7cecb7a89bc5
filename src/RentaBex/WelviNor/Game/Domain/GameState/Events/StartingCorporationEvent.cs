using System;
using RentaBex.WelviNor.Plugin.Domain.GameState;
using ProtoBuf;

namespace RentaBex.WelviNor.Game.Domain.GameState.Events
{
    /// <summary>
    /// The corporation (an ECorporationType value) a player starts with; -1 until chosen.
    /// </summary>
    [Serializable]
    [ProtoContract]
    public class StartingCorporationEvent : GameStateEvent
    {
        [ProtoMember(1, IsRequired = true)]
        public int Corporation { get; set; }

        public StartingCorporationEvent() : this(-1, -1)
        {
        }

        public StartingCorporationEvent(int aPlayerLocalID, int aProxyPlayerLocalID) : base(aPlayerLocalID, aProxyPlayerLocalID)
        {
            Corporation = -1;
        }

        /// <summary>
        /// The corporation part of a whole start.
        /// </summary>
        public StartingCorporationEvent(StartingCardEvent aStartingCardEvent) : base(aStartingCardEvent)
        {
            Corporation = aStartingCardEvent.Corporation;
        }
    }
}
