using System;
using System.Collections.Generic;
using System.Linq;
using RentaBex.WelviNor.Plugin.Domain.GameState;
using Newtonsoft.Json;
using ProtoBuf;

namespace RentaBex.WelviNor.Game.Domain.GameState.Events
{
    /// <summary>
    /// One draft turn: the cards the player is offered, and every card the player has drafted so
    /// far this phase, this turn's picks included.
    /// </summary>
    [Serializable]
    [ProtoContract]
    public class DraftCardEvent : GameStateEvent
    {
        [ProtoMember(1)]
        public HashSet<int> AvailableCards { get; set; }

        [ProtoMember(2)]
        public HashSet<int> SelectedCards { get; set; }

        /// <summary>
        /// The cards picked this turn: earlier picks already left the offered cards, this turn's
        /// picks leave them only once the event is handled.
        /// </summary>
        [JsonIgnore]
        public List<int> TurnSelectedCards
        {
            get { return SelectedCards.Where(cardID => AvailableCards.Contains(cardID)).ToList(); }
        }

        public DraftCardEvent() : this(-1, -1)
        {
        }

        public DraftCardEvent(int aPlayerLocalID, int aProxyPlayerLocalID) : base(aPlayerLocalID, aProxyPlayerLocalID)
        {
            AvailableCards = new HashSet<int>();
            SelectedCards = new HashSet<int>();
        }
    }
}
