/*
 * Applies each step's TM_TutorialStep settings to the running game on enter and undoes the
 * temporary ones on exit. CustomEnterStep records the start time, may pause play, hide the overlay
 * or a screen, shows the step popup and optional blocker, forces tile positions, refreshes card
 * selection, changes a player's resources and disables buttons, keeping them in DisabledButtons.
 * CustomExitStep records the timing, clears forced tiles, resumes play, hides popup and blocker,
 * and re-enables the buttons that the matching enter stored.
 */
using System;
using System.Linq;
using TorsaNix.Utils;
using LorvaTor.ScreenModule;
using LorvaTor.TutorialModule;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Tutorial Step Behaviour
/// </summary>
public class TM_TutorialStepBehaviour : TutorialStepBehaviour
{
	/// <summary>
	/// The TM data.
	/// </summary>
	public TM_TutorialStep TMData
	{
		// Null when Data is not a TM_TutorialStep; every member below assumes it is one.
		get { return this.Data as TM_TutorialStep; }
	}

	/// <summary>
	/// The custom behaviour when entering a new tutorial step.
	/// </summary>
	protected override void CustomEnterStep()
	{
		AsmoLogger.Info("Tutorial", "Enter Tutorial Step : " + TMData.Name);
		//Track time of step start.
		TMData.StepStartTime = Time.time;



		// Game Flow Pause //
		if (TMData.PauseGameFlowOnStep)
		{
			// CustomExitStep resumes the flow whether or not this step paused it.
			GameManager.Instance.Game.GameFlow.Pause();
		}

        if(TMData.HideHUDBlackOverlay)
        {
            GameManager.Instance.Game.HUD.ShowBlackOverlay(false);
        }
		// Checked first so that only a screen that is shown gets hidden.
		if (TMData.CloseScreen &&
			ScreenManager.Instance.IsScreenShown(this.TMData.ScreenToClose))
		{
			ScreenManager.Instance.HideScreen(this.TMData.ScreenToClose);
		}

		// Popup //
		TM_TutorialManager.Instance.TutorialScreen.ShowPopup(this.TMData as TM_TutorialStep);



		// Blocker //
		if (TMData.ActivateBlocker)
		{
			TM_TutorialManager.Instance.TutorialScreen.ShowBlocker(TMData.UseBlackOpacity);
		}


		// Tile forcing //
		if (TMData.ForceTilePosition)
		{
			// A copy is stored, so clearing it on exit leaves the step's own list intact.
			PlaceTilePlayerAction.TutorialForcedIds = new System.Collections.Generic.List<int>(TMData.ForcedTilePositions);
		}

        // The expanded cards screen is refreshed only if it is already open.
        if(TMData.SpecificCardSelection && ScreenManager.Instance.IsScreenShown(EScreen.ExpandPlayerCardsScreen))
        {
            (ScreenManager.Instance.GetScreen(EScreen.ExpandPlayerCardsScreen) as ExpandPlayerCardsScreen).UpdateBasedOnTutorialSelectableCards();
        }

		// Resource increment //
		if (TMData.ResInc_Use)
		{
            // Three cases on the target player's board: production, a card when ResInc_CardID is
            // not -1, or the plain resource bank; ResInc_ForceSetRes picks set over increment for
            // the first and last.
            TM_PlayerBoardData playerBoard = GameManager.Instance.Game.GameData.GetPlayerBoardData(TMData.ResInc_TargetPlayerID);
			if (TMData.ResInc_IsProd)
			{
				TM_PlayerProductionResourceData playerProductionResourceData = playerBoard.ResourceBank[TMData.ResInc_Type];

				if (TMData.ResInc_ForceSetRes)
				{
                    playerProductionResourceData.SetProductionQuantityValue(TMData.ResInc_Quantity);
				}
				else
				{
                    playerProductionResourceData.IncrementProductionQuantityValue(TMData.ResInc_Quantity);
				}

				// The HUD tray holds one player's data, so it is updated only when that player is
				// the target.
				if(GameManager.Instance.Game.HUD.PlayerTray.m_PlayerData.PlayerLocalID == TMData.ResInc_TargetPlayerID)
                {
                    GameManager.Instance.Game.HUD.PlayerTray.GetResource(TMData.ResInc_Type).SetProduction(playerProductionResourceData.ProductionQuantity);
                }
			}
            else if(TMData.ResInc_CardID != -1)
            {
                //If the target is a card.
                playerBoard.AddResourceToCard(TMData.ResInc_CardID, TMData.ResInc_Type, TMData.ResInc_Quantity);
            }
			else 
			{
				TM_PlayerResourceData playerResourceData = playerBoard.ResourceBank[TMData.ResInc_Type];

				if (TMData.ResInc_ForceSetRes)
				{
                    playerResourceData.SetQuantityValue(TMData.ResInc_Quantity);
				}
				else
				{
                    playerResourceData.IncrementQuantityValue(TMData.ResInc_Quantity);
				}

				if (GameManager.Instance.Game.HUD.PlayerTray.m_PlayerData.PlayerLocalID == TMData.ResInc_TargetPlayerID)
				{
                    GameManager.Instance.Game.HUD.PlayerTray.GetResource(TMData.ResInc_Type).SetValue(playerResourceData.Quantity);
				}
			}
		}


		// UI Buttons //
		if (TMData.BlockUIButtons)
		{
			TMData.DisabledButtons = new System.Collections.Generic.List<Button>();

            var activeScreensList = ScreenManager.Instance.GetActiveScreens();

            for (int i = 0; i < activeScreensList.Count; i++)
            {
                EScreen screen = activeScreensList[i].ScreenEnumValue;

				switch (screen)
				{
					// Debug, tutorial and option screens keep their buttons usable.
					case EScreen.DebugScreen:
					case EScreen.TutorialScreen:
					case EScreen.GameOptionScreen:
						continue;
				}

				// Get all the buttons, including the inactive ones.
                var lButtons = activeScreensList[i].transform.GetComponentsInChildren<Button>(true).ToList();

				foreach (Button button in lButtons)
				{
					// A button stays enabled if any of its TutorialButton components matches
					// AllowedButton or has AlwaysKeep; every other button is disabled.
					var lTutoButtons = button.GetComponents<TutorialButton>().ToList();
					if (lTutoButtons.Count > 0)
					{
						// This button is allowed to be pressed, we can skip.
						if (lTutoButtons.Exists(x => x.ButtonType == TMData.AllowedButton))
						{
							continue;
						}

						// This is a back button, we allow it to be pressed.
						if (lTutoButtons.Exists(x => x.AlwaysKeep))
						{
							continue;
						}
					}

					// Only the first TutorialButton's CanvasGroup is turned off.
					if (lTutoButtons.Count > 0 && lTutoButtons[0].CanvasGroup != null)
					{
						lTutoButtons[0].CanvasGroup.interactable = false;
					}

					button.interactable = false;
					// Recorded so that CustomExitStep re-enables exactly these buttons.
					TMData.DisabledButtons.Add(button);
				}
			}

			AsmoLogger.Info("Tutorial", "Disabling " + TMData.DisabledButtons.Count + " Buttons");
		}
	}

	/// <summary>
	/// The custom behaviour when exiting a tutorial step.
	/// </summary>
	protected override void CustomExitStep()
	{
		AsmoLogger.Info("Tutorial", "Exit Tutorial Step : " + TMData.Name);

		//Track time of step end.
		TMData.StepEndTime = Time.time;
		// The duration is truncated to milliseconds: 2.34567 seconds becomes 2.345.
		TMData.StepTotalTime = (float) (Math.Truncate((TMData.StepEndTime - TMData.StepStartTime)*1000)/1000);

		// Forced tiles are cleared on every exit, including steps that did not set them.
		PlaceTilePlayerAction.TutorialForcedIds.Clear();
        GameManager.Instance.Game.GameFlow.Resume(true);



		// Popup //
		TM_TutorialManager.Instance.TutorialScreen.HidePopup();

		// UI Buttons //
		if (TMData.BlockUIButtons)
		{
			foreach (var button in TMData.DisabledButtons)
			{
				// Buttons destroyed during the step compare equal to null and are skipped.
				if (button != null)
				{
					button.interactable = true;
			
					// CanvasGroups
					var tutoButton = button.GetComponent< TutorialButton >();
					// GetComponent returns the first TutorialButton, the same one whose
					// CanvasGroup was disabled on enter.
					if( tutoButton != null && tutoButton.CanvasGroup)
					{
						tutoButton.CanvasGroup.interactable = true;
					}
				}
			}
		}

		// Blocker //
		TM_TutorialManager.Instance.TutorialScreen.HideBlocker();
	}
}
