using System;
using System.Collections.Generic;
using RentaBex.WelviNor.Plugin.Domain.GameState;
using ProtoBuf;

namespace RentaBex.WelviNor.Game.Domain.GameState.Events
{
    /// <summary>
    /// The research cards a player buys; null until chosen, an empty list when none is bought.
    /// </summary>
    [Serializable]
    [ProtoContract]
    public class SelectResearchCardsEvent : GameStateEvent
    {
        [ProtoMember(2)]
        public List<int> SelectedCards { get; set; }

        // An empty choice is written as well, so that it is not read back as no choice.
        [ProtoMember(1)]
        private bool HasSelectedCards
        {
            get { return SelectedCards != null; }
            set { if (value && SelectedCards == null) SelectedCards = new List<int>(); }
        }

        public SelectResearchCardsEvent() : this(-1, -1)
        {
        }

        public SelectResearchCardsEvent(int aPlayerLocalID, int aProxyPlayerLocalID) : base(aPlayerLocalID, aProxyPlayerLocalID)
        {
        }

        /// <summary>
        /// The research cards part of a whole start.
        /// </summary>
        public SelectResearchCardsEvent(StartingCardEvent aStartingCardEvent) : base(aStartingCardEvent)
        {
            SelectedCards = aStartingCardEvent.SelectedCards == null ? null : new List<int>(aStartingCardEvent.SelectedCards);
        }
    }
}
