/*
 * Completes when a handled game-action event carries action type 1 from player PlayerLocalID, seen
 * through the static handled-event hook for GameActionEvent.
 */
using RentaBex.WelviNor.Game.Domain.GameState.Events;
using UnityEngine;

namespace LorvaTor.TutorialModule
{
	public class SkipPassTurnDependency : TutorialDependency
	{
		public int PlayerLocalID;
		protected override void Initialize()
		{
			HandleEventState<GameActionEvent>.GameStateEventHandled += OnGameStateEventHandled;

		}
		private void OnGameStateEventHandled(GameActionEvent aHandledEvent)
		{
			// Both the action type and the player id must match; any other handled action is
			// ignored.
			if (aHandledEvent.ActionType == 1 && aHandledEvent.PlayerLocalID == PlayerLocalID)
			{
				IsSatisfied = true;
			}
		}

		public override void Cease()
		{
			HandleEventState<GameActionEvent>.GameStateEventHandled -= OnGameStateEventHandled;
		}
	}
}
