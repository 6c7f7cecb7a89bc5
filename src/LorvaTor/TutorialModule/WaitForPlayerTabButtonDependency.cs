/*
 * Polls the HUD instead of listening for events: Verify reports whether the end-turn panel on the
 * player tab at index PlayerLocalID is enabled.
 */
using UnityEngine;

namespace LorvaTor.TutorialModule
{
    public class WaitForPlayerTabButtonDependency : TutorialDependency
    {
        public int PlayerLocalID;

        protected override void Initialize()
        {
            base.Initialize();
        }

        public override bool Verify()
        {
            return MonoSingleton<GameManager>.Instance.Game.HUD.PlayerTabs.m_PlayerTabs[PlayerLocalID].EndTurnPanel.IsEnabled;
        }

        /// <summary>
        /// Nothing was subscribed, so there is nothing to release.
        /// </summary>
        public override void Cease()
        {
        }
    }
}
