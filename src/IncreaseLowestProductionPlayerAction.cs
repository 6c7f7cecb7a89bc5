/*
 * Offers a production increase limited to the resource types currently tied for the player's
 * lowest production. The constructor builds one optional child action from each choice on the card
 * action. When input is needed, AskUserForInput narrows the children to those lowest types. With a
 * single candidate it selects that child at once; otherwise it prunes the card action's choices
 * and opens a choice screen whose callback is OnActionChosen. Both the player path and the AI path
 * record the chosen child's event as the only sub-event and its ID as the target.
 */
using System;
using System.Collections.Generic;
using RentaBex.WelviNor.Game.Domain;
using RentaBex.WelviNor.Game.Domain.GameState.Events;
using TorsaNix.Utils;
using LorvaTor;

public class IncreaseLowestProductionPlayerAction : PlayerAction
{
	public IncreaseLowestProductionPlayerAction(int aPlayerID, int aCardID, IncreaseLowestProductionAction aIncreaseLowestProductionAction) : base(aPlayerID)
	{
		m_CardID = aCardID;
		m_IncreaseLowestProductionAction = aIncreaseLowestProductionAction;
		m_CardID = aCardID;
		PlayerActionCreationArgs aCreationArgs = new PlayerActionCreationArgs
		{
			PlayerID = aPlayerID,
			CardID = aCardID
		};
		for (int i = 0; i < m_IncreaseLowestProductionAction.ChoiceActions.Count; i++)
		{
			// Choices that return null produce no child, so the child count can be smaller than
			// ChoiceActions.Count.
			PlayerAction playerAction = m_IncreaseLowestProductionAction.ChoiceActions[i].CreatePlayerAction(aCreationArgs);
			if (playerAction != null)
			{
				// Each generated child is flagged as not mandatory, because at most one of them is
				// ever targeted.
				playerAction.IsMandatory = false;
				base.AddChildAction(playerAction);
			}
		}
	}

	protected override bool EvaluateCanPlayActionSpecific()
	{
		return true;
	}

	public override bool RequireInputToCompleteAction(GameActionEvent aGameActionEvent)
	{
		// Input is needed only while no child is targeted; OnActionChosen and
		// EvaluateAIValueSpecific are the two places in this class that set TargetChildActionID.
		return aGameActionEvent.TargetChildActionID == -1;
	}

	public override void AskUserForInput(Action aCallback)
	{
		SetEndOfPlayCallback(aCallback);
		// Clears any earlier selection so it cannot remain next to the new one.
		GetActionEvent().SubActionEvents.Clear();
		List<EResourceType> lowestProductions = m_PlayerBoardData.ResourceBank.GetLowestProductions();
		UpdateChildActionsWithLowestProduction(lowestProductions);
		// A single lowest type needs no screen. Passing -1 tells OnActionChosen that nothing was
		// shown, so it uses index 0 and skips hiding the screen.
		if (lowestProductions.Count == 1)
		{
			OnActionChosen(-1);
			return;
		}
		// The card action's own choice list is rebuilt and reduced to the same lowest types before
		// the screen opens.
		UpdateChoiceActionsOfIncreaseLowestProductionActionWithLowestProductions(lowestProductions);
		ChooseCardActionInitInfo screenInitInfo = new ChooseCardActionInitInfo
		{
			PlayerID = PlayerID,
			CardID = m_CardID,
			CorporationType = m_PlayerBoardData.Corporation,
			PlayerActionChoices = ChildActionsWithLowestProduction,
			Callback = OnActionChosen
		};
		MonoSingleton<GameManager>.Instance.Game.HUD.HUDScreenManager.ShowScreen(EScreen.ChooseCardActionCardScreen, "", screenInitInfo, null);
	}

	private void OnActionChosen(int aActionIndex)
	{
		// -1 only arrives from the single-candidate path in AskUserForInput, where the filtered
		// list holds exactly one child.
		if (aActionIndex == -1)
		{
			aActionIndex = 0;
		}
		else
		{
			MonoSingleton<GameManager>.Instance.Game.HUD.HUDScreenManager.HideScreen(EScreen.ChooseCardActionCardScreen, false, null, null);
		}
		GameActionEvent actionEvent = GetActionEvent();
		// Indexes into the filtered list built by UpdateChildActionsWithLowestProduction, not into
		// ChildActions.
		actionEvent.TargetChildActionID = ChildActionsWithLowestProduction[aActionIndex].ActionID;
		actionEvent.SubActionEvents.Clear();
		actionEvent.SubActionEvents.Add(ChildActionsWithLowestProduction[aActionIndex].GetActionEvent());
		MonoSingleton<GameManager>.Instance.Game.HUD.PlayerTabs.HideResourcePanel();
		// Ends the play through the callback stored by SetEndOfPlayCallback in AskUserForInput.
		ConsumeEndOfPlayCallback();
	}

	protected override float EvaluateAICostSpecific()
	{
		return 0f;
	}

	public override float EvaluateAIValueSpecific()
	{
		// Collects the indices of every candidate that shares the best AI value so far.
		List<int> list = new List<int>();
		// Starts at float.MinValue; if no child is playable and among the lowest types, that value
		// is returned and the event is left untouched.
		float num = float.MinValue;
		List<EResourceType> lowestProductions = m_PlayerBoardData.ResourceBank.GetLowestProductions();
		for (int i = 0; i < ChildActions.Count; i++)
		{
			if (ChildActions[i].CanPlayAction(false))
			{
				// Casts every child to IncreaseResourcePlayerAction, so all children must be of
				// that type.
				if (lowestProductions.Contains(((IncreaseResourcePlayerAction)ChildActions[i]).ResourceType))
				{
					float aiValue = ChildActions[i].GetAIValue();
					if (num < aiValue)
					{
						list.Clear();
						list.Add(i);
						num = aiValue;
					}
					else if (num == aiValue)
					{
						list.Add(i);
					}
				}
			}
		}
		if (list.Count > 0)
		{
			RandomGeneratorService randomGeneratorService = MonoSingleton<GameManager>.Instance.Game.GetRandomGeneratorService();
			// Next(list.Count) returns 0 to Count-1, so ties are broken uniformly at random.
			int index = list[randomGeneratorService.LocalRandom.Next(list.Count)];
			GameActionEvent actionEvent = GetActionEvent();
			actionEvent.SubActionEvents.Clear();
			actionEvent.SubActionEvents.Add(ChildActions[index].GetActionEvent());
			actionEvent.TargetChildActionID = ChildActions[index].ActionID;
		}
		return num;
	}

	protected override bool IsAIValueRecursive()
	{
		return false;
	}

	public override GameActionEvent CreateActionEventSpecific()
	{
		return new GameActionEvent(PlayerID, MonoSingleton<GameManager>.Instance.Game.GameInfo.UserAllowedToPlayLocalID, 29);
	}

	public override void HandleGameActionEvent(GameActionEvent aGameActionEvent, Action aCallback)
	{
		// Nothing is applied here; the callback is invoked right away.
		if (aCallback != null)
		{
			aCallback();
		}
	}

	private void UpdateChildActionsWithLowestProduction(List<EResourceType> aLowestResources)
	{
		// A fresh list is built on each call, so earlier filters never accumulate.
		ChildActionsWithLowestProduction = new List<PlayerAction>();
		for (int i = 0; i < ChildActions.Count; i++)
		{
			if (aLowestResources.Contains(((IncreaseResourcePlayerAction)ChildActions[i]).ResourceType))
			{
				ChildActionsWithLowestProduction.Add(ChildActions[i]);
			}
		}
	}

	private void UpdateChoiceActionsOfIncreaseLowestProductionActionWithLowestProductions(List<EResourceType> aLowestResources)
	{
		m_IncreaseLowestProductionAction.InitializeChoiceActions();
		List<TM_CardAction> choiceActions = m_IncreaseLowestProductionAction.ChoiceActions;
		// Iterates backwards so that RemoveAt does not shift entries that have not been checked
		// yet.
		for (int i = choiceActions.Count - 1; i >= 0; i--)
		{
			if (!aLowestResources.Contains(((IncreaseResourceAction)choiceActions[i]).ResourceType))
			{
				choiceActions.RemoveAt(i);
			}
		}
	}

	private int m_CardID;

	private List<PlayerAction> ChildActionsWithLowestProduction = new List<PlayerAction>();

	private readonly IncreaseLowestProductionAction m_IncreaseLowestProductionAction;
}
