using System;
using System.Collections.Generic;
using RentaBex.WelviNor.Plugin.Domain.GameState;
using ProtoBuf;

namespace RentaBex.WelviNor.Game.Domain.GameState.Events
{
    /// <summary>
    /// The prelude cards a player keeps; null until chosen.
    /// </summary>
    [Serializable]
    [ProtoContract]
    public class SelectPreludeCardsEvent : GameStateEvent
    {
        [ProtoMember(2)]
        public List<int> SelectedPreludeCards { get; set; }

        // An empty choice is written as well, so that it is not read back as no choice.
        [ProtoMember(1)]
        private bool HasSelectedPreludeCards
        {
            get { return SelectedPreludeCards != null; }
            set { if (value && SelectedPreludeCards == null) SelectedPreludeCards = new List<int>(); }
        }

        public SelectPreludeCardsEvent() : this(-1, -1)
        {
        }

        public SelectPreludeCardsEvent(int aPlayerLocalID, int aProxyPlayerLocalID) : base(aPlayerLocalID, aProxyPlayerLocalID)
        {
        }

        /// <summary>
        /// The prelude cards part of a whole start.
        /// </summary>
        public SelectPreludeCardsEvent(StartingCardEvent aStartingCardEvent) : base(aStartingCardEvent)
        {
            SelectedPreludeCards = aStartingCardEvent.SelectedPreludeCards == null ? null : new List<int>(aStartingCardEvent.SelectedPreludeCards);
        }
    }
}
