/*
 * A tutorial dependency that becomes satisfied when the configured player plays a blue-card
 * action, optionally limited to one card id; it subscribes to BlueCardPlayerAction only when
 * IsBlueCardAction is set, and Cease unsubscribes under the same condition.
 */
using UnityEngine;

namespace LorvaTor.TutorialModule
{
    public class UseActionDependency : TutorialDependency
    {
        public int PlayerLocalID;
        public bool IsBlueCardAction;
        [SerializeField] private int m_CardId;

        protected override void Initialize()
        {
            if (IsBlueCardAction)
            {
                BlueCardPlayerAction.OnBlueCardActionPlayed += OnBlueCardActionPlayed;
            }
        }

        public override void Cease()
        {
            if (IsBlueCardAction)
            {
                BlueCardPlayerAction.OnBlueCardActionPlayed -= OnBlueCardActionPlayed;
            }
        }

        private void OnBlueCardActionPlayed(int aPlayerLocalID, int aCardId)
        {
            if (aPlayerLocalID == PlayerLocalID)
            {
                // A card id of 0 accepts any card: with m_CardId 0, any blue-card action by the
                // matching player sets IsSatisfied, which this code never resets to false.
                if (m_CardId == 0 || aCardId == m_CardId)
                {
                    IsSatisfied = true;
                }
            }
        }
    }
}
