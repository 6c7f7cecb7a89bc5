/*
 * A tutorial dependency satisfied once the configured player plays a card; it subscribes to
 * CardPlayerAction.OnCardPlayed on Initialize and unsubscribes on Cease.
 */
using UnityEngine;

namespace LorvaTor.TutorialModule
{
    public class UseCardDependency : TutorialDependency
    {
        [SerializeField] private int m_CardId;
        [SerializeField] private int PlayerLocalID;

        protected override void Initialize()
        {
            base.Initialize();
            CardPlayerAction.OnCardPlayed += OnCardPlayed;
        }

        private void OnCardPlayed(CardPlayedArgs aArgs)
        {
            if (aArgs.PlayerID == PlayerLocalID)
            {
                // An m_CardId of 0 matches any card; otherwise the played card's CardId must equal
                // it.
                if (m_CardId == 0 || aArgs.CardData.CardId == m_CardId)
                {
                    IsSatisfied = true;
                }
            }
        }

        public override void Cease()
        {
            CardPlayerAction.OnCardPlayed -= OnCardPlayed;
        }
    }
}
