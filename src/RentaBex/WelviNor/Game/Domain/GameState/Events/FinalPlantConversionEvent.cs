using System;
using System.Collections.Generic;
using RentaBex.WelviNor.Plugin.Domain.GameState;
using ProtoBuf;

namespace RentaBex.WelviNor.Game.Domain.GameState.Events
{
    /// <summary>
    /// The greenery tiles a player places with the plants left at the end of the game; null
    /// until chosen, an empty list when none is placed.
    /// </summary>
    [Serializable]
    [ProtoContract]
    public class FinalPlantConversionEvent : GameStateEvent
    {
        [ProtoMember(2)]
        public List<int> GreeneryTilePositions { get; set; }

        // An empty choice is written as well, so that it is not read back as no choice.
        [ProtoMember(1)]
        private bool HasGreeneryTilePositions
        {
            get { return GreeneryTilePositions != null; }
            set { if (value && GreeneryTilePositions == null) GreeneryTilePositions = new List<int>(); }
        }

        public FinalPlantConversionEvent() : this(-1, -1)
        {
        }

        public FinalPlantConversionEvent(int aPlayerLocalID, int aProxyPlayerLocalID) : base(aPlayerLocalID, aProxyPlayerLocalID)
        {
        }
    }
}
