using System;
using System.Collections.Generic;
using RentaBex.WelviNor.Plugin.Domain.GameState;
using ProtoBuf;

namespace RentaBex.WelviNor.Game.Domain.GameState.Events
{
    /// <summary>
    /// A player's whole start: the corporation, the prelude cards and the research cards bought.
    /// Each part stays unset (-1 or null) until the player has chosen it.
    /// </summary>
    [Serializable]
    [ProtoContract]
    public class StartingCardEvent : GameStateEvent
    {
        #region Properties
        [ProtoMember(1, IsRequired = true)]
        public int Corporation { get; set; }

        [ProtoMember(3)]
        public List<int> SelectedCards { get; set; }

        [ProtoMember(5)]
        public List<int> SelectedPreludeCards { get; set; }

        // An empty choice is written as well, so that it is not read back as no choice.
        [ProtoMember(2)]
        private bool HasSelectedCards
        {
            get { return SelectedCards != null; }
            set { if (value && SelectedCards == null) SelectedCards = new List<int>(); }
        }

        [ProtoMember(4)]
        private bool HasSelectedPreludeCards
        {
            get { return SelectedPreludeCards != null; }
            set { if (value && SelectedPreludeCards == null) SelectedPreludeCards = new List<int>(); }
        }
        #endregion

        public StartingCardEvent() : this(-1, -1)
        {
        }

        public StartingCardEvent(int aPlayerLocalID, int aProxyPlayerLocalID) : base(aPlayerLocalID, aProxyPlayerLocalID)
        {
            Corporation = -1;
        }

        /// <summary>
        /// Takes the choice that each part of the start carries.
        /// </summary>
        public override void Copy(IEvent aSource)
        {
            base.Copy(aSource);
            if (aSource is StartingCorporationEvent corporationEvent)
            {
                Corporation = corporationEvent.Corporation;
            }
            else if (aSource is SelectPreludeCardsEvent preludeCardsEvent)
            {
                SelectedPreludeCards = preludeCardsEvent.SelectedPreludeCards == null ? null : new List<int>(preludeCardsEvent.SelectedPreludeCards);
            }
            else if (aSource is SelectResearchCardsEvent researchCardsEvent)
            {
                SelectedCards = researchCardsEvent.SelectedCards == null ? null : new List<int>(researchCardsEvent.SelectedCards);
            }
            else if (aSource is StartingCardEvent startingCardEvent)
            {
                Corporation = startingCardEvent.Corporation;
                SelectedPreludeCards = startingCardEvent.SelectedPreludeCards == null ? null : new List<int>(startingCardEvent.SelectedPreludeCards);
                SelectedCards = startingCardEvent.SelectedCards == null ? null : new List<int>(startingCardEvent.SelectedCards);
            }
        }
    }
}
