/*
 * Becomes satisfied when input is requested while the game's current player is the configured one;
 * it subscribes to input requests on Initialize and unsubscribes on Cease.
 */
using RentaBex.WelviNor.Game.Domain.GameState.Events;
using UnityEngine;

namespace LorvaTor.TutorialModule
{
    [System.Serializable]
    public class WaitForPlayerTurnDependency : TutorialDependency
    {
        public int PlayerLocalID;

        protected override void Initialize()
        {
            RequestInputState<GameActionEvent>.InputRequested += OnPlayersTurn;
        }

        public void OnPlayersTurn(InputRequestedArgs aArgs)
        {
            // The request's arguments are ignored; the current player id is read from the game
            // info at the moment of the request.
            if (MonoSingleton<GameManager>.Instance.Game.GameInfo.CurrentPlayerLocalId == PlayerLocalID)
            {
                IsSatisfied = true;
            }
        }

        public override void Cease()
        {
            RequestInputState<GameActionEvent>.InputRequested -= OnPlayersTurn;
        }
    }
}
