/*
 * Becomes satisfied when a handled game action event belongs to the configured player, listening
 * for handled events between Initialize and Cease.
 */
using RentaBex.WelviNor.Game.Domain.GameState.Events;
using UnityEngine;

namespace LorvaTor.TutorialModule
{
    [System.Serializable]
    public class WaitForActionToFinishDependency : TutorialDependency
    {
        public int PlayerLocalID;

        protected override void Initialize()
        {
            HandleEventState<GameActionEvent>.GameStateEventHandled += OnGameStateEventHandled;
        }

        public override void Cease()
        {
            HandleEventState<GameActionEvent>.GameStateEventHandled -= OnGameStateEventHandled;
        }

        private void OnGameStateEventHandled(GameActionEvent aHandledEvent)
        {
            // Any handled action of that player counts; nothing in the event beyond its player id
            // is checked.
            if (aHandledEvent.PlayerLocalID == PlayerLocalID)
            {
                IsSatisfied = true;
            }
        }
    }
}
