/*
 * Lets the player pick one card among those of the listed players to gain or lose a resource on,
 * then reports the chosen player and card ids through the confirm callback. InitInfo unpacks the
 * info object into Initialize, which builds one pooled player element per id, preselects a row and
 * stores the callback. Clicks in any player element flow back to OnCardElementSelected, which
 * updates the shared selection and highlighting.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

using LorvaTor;

internal class OpponentCardResourceScreenInfo
{
	public List<int> PlayerIDs;
	public EResourceType ResourceToAdd;
	public int AmountToAdd;
	public int MinimumAmountNeeded;
	public Action<int, int> OnConfirmCallback;
}

public class OpponentCardResourceScreen : LorvaTor.ScreenModule.BaseScreen
{
	[SerializeField] PlayerCardResourceElement m_PlayerCardResourceElementPrefab;
	[SerializeField] Transform m_CardResourceSelectionContainer;
	[SerializeField] CardInfoTooltipPanel m_TooltipPanel;

	Action<int, int> callback;

	List<PlayerCardResourceElement> playerCardResourceElements = new List<PlayerCardResourceElement>();

	int selectedCardID;
	int selectedPlayerID;

	#region BaseScreen

	public override void InitInfo(object initInfo = null)
	{
		base.InitInfo(initInfo);

		var opponentCardResourceScreenInfo = (OpponentCardResourceScreenInfo)initInfo;

		Initialize(opponentCardResourceScreenInfo.PlayerIDs,
				   opponentCardResourceScreenInfo.ResourceToAdd,
				   opponentCardResourceScreenInfo.AmountToAdd,
				   opponentCardResourceScreenInfo.MinimumAmountNeeded,
				   opponentCardResourceScreenInfo.OnConfirmCallback);
	}

	#endregion

	#region IButtonBackCallback

	public override bool OnBackButtonClick()
	{
		return true;
	}

	#endregion

	#region Initialization

	void Initialize(List<int> aPlayerIDs, EResourceType aResourceToAdd, int aAmountToAdd, int aMinimumAmountNeeded, Action<int, int> aCallback)
	{
		for (int i = 0; i < aPlayerIDs.Count; i++)
		{
			// Copied per iteration so the init lambda reads this iteration's index rather than the
			// shared loop variable.
			int localIndex = i;
            PlayerCardResourceElement playerCardResourceElement = LorvaTor.Pooling.PoolExtensions.PoolInstantiate(m_PlayerCardResourceElementPrefab, m_CardResourceSelectionContainer, false,
			item =>
			item.Initialize(aPlayerIDs[localIndex],
							aResourceToAdd,
							aAmountToAdd,
							aMinimumAmountNeeded,
							OnCardElementSelected,
							m_TooltipPanel));

			playerCardResourceElements.Add(playerCardResourceElement);
		}

		// Still need a panel for no resources at all
		if (aPlayerIDs.Count == 1)
		{
			selectedPlayerID = -1;
            // Player id -1 yields a single placeholder row of the requested resource. The
            // arguments are positional, so amount-to-add is 0 and the minimum slot receives
            // aAmountToAdd.
            PlayerCardResourceElement playerCardResourceElement = LorvaTor.Pooling.PoolExtensions.PoolInstantiate(m_PlayerCardResourceElementPrefab, m_CardResourceSelectionContainer, false,
			item =>
			item.Initialize(-1,
							aResourceToAdd,
						    0,
						    aAmountToAdd,
							OnCardElementSelected));

			playerCardResourceElements.Add(playerCardResourceElement);
		}

		HighlightFirstCardResource(aResourceToAdd, aAmountToAdd);

		callback = aCallback;
	}

	/// <summary>
	/// Takes the first row that has a click callback, walking players in list order. With one
	/// player whose cards all fail the filter, the placeholder added last is chosen, giving player
	/// -1 and card -1.
	/// </summary>
	void HighlightFirstCardResource(EResourceType aResourceToAdd, int aAmountToAdd)
	{
		for (int i = 0; i < playerCardResourceElements.Count; ++i)
		{
			PlayerCardResourceElement playerResourceElement = playerCardResourceElements[i];
			for (int j = 0; j < playerResourceElement.CardResourceElements.Count; j++)
			{
				CardResourceElement cardResourceElement = playerResourceElement.CardResourceElements[j];
				if (cardResourceElement.IsInteractable())
				{
					playerResourceElement.CardResourceElements[j].HighlightWithQuantity(true, aAmountToAdd);
					selectedCardID = cardResourceElement.CardID;
					selectedPlayerID = playerResourceElement.PlayerID;
					return;
				}
			}
		}
	}

	#endregion

	#region Selecting Cards

	void OnCardElementSelected(int aPlayerID, int aCardID)
	{
		selectedPlayerID = aPlayerID;
		selectedCardID = aCardID;

		// Only the element whose PlayerID matches redraws its highlight and all others are
		// cleared, so with distinct player ids at most one row across players stays highlighted.
		for (int i = 0; i < playerCardResourceElements.Count; i++)
		{
			if (playerCardResourceElements[i].PlayerID == aPlayerID)
			{
				playerCardResourceElements[i].CheckForHighlight(aCardID);
			}
			else
			{
				playerCardResourceElements[i].UnhighlightAll();
			}
		}
	}

	#endregion

	#region UIButton

	public void Confirm()
	{
		if (callback != null)
		{
			callback(selectedPlayerID, selectedCardID);
		}

		GameManager.Instance.Game.HUD.HUDScreenManager.HideScreen(this);
	}

	#endregion
}
