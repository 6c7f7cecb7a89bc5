/*
 * Groups one player's resource-holding cards under that player's corporation name, icon and color,
 * and marks which cards qualify for the pending gain or loss. Initialize builds the rows and greys
 * out those that fail the filter. Clicks on qualifying rows go through OnCardElementClick, which
 * adds the player id before calling the owner's callback. The owning screen then drives
 * highlighting through CheckForHighlight and UnhighlightAll, using the amount stored at
 * initialization.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using TMPro;
using LorvaTor;

public class PlayerCardResourceElement : MonoBehaviour
{
	[SerializeField] CardResourceElement m_CardResourceElementPrefab;
	[SerializeField] Transform m_CardResourceContainer;

	[SerializeField] TextMeshProUGUI m_CorporationName;
	[SerializeField] Image m_CorporationIcon;
	[SerializeField] List<Image> m_PlayerColorIndicators;

	List<CardResourceElement> m_CardResourceElements = new List<CardResourceElement>();
	Action<int, int> m_Callback;
	/// <summary>
	/// Signed change to apply. The row filter and the highlights read it, so it must be set before
	/// the rows are built.
	/// </summary>
	int m_AmountToAdd;

	public int PlayerID { get; private set; }
	public List<CardResourceElement> CardResourceElements
	{
		get
		{
			return m_CardResourceElements;
		}
	}

	#region Initialization

	public void Initialize(int aPlayerID, EResourceType aResourceToAdd, int aAmountToAdd, int aMinimumAmountNeeded, System.Action<int, int> aCallback = null, CardInfoTooltipPanel aTooltipPanel = null)
	{
		// Resets the tracked row list before rebuilding it.
		m_CardResourceElements.Clear();
		PlayerID = aPlayerID;
		m_AmountToAdd = aAmountToAdd;

		// Player id -1 gives one placeholder row (card id -1) whose shown amount is aAmountToAdd.
		// The corporation name is blanked, and the icon and colors are left as they were.
		if (PlayerID == -1)
		{
            CardResourceElement cardResourceItem = LorvaTor.Pooling.PoolExtensions.PoolInstantiate(m_CardResourceElementPrefab, m_CardResourceContainer, false,
            item =>
            item.Initialize(-1,
							new Eppy.TupleLH<EResourceType, int>(aResourceToAdd, aAmountToAdd),
                            new Action<int>(OnCardElementClick),
							aTooltipPanel));
			m_CardResourceElements.Add(cardResourceItem);
			m_CorporationName.text = "";
        }
		else
		{
			TM_PlayerBoardData playerBoardData = GameManager.Instance.Game.GameData.GetPlayerBoardData(aPlayerID);
			// Carries only the requested resource type, for the per-player protection check in
			// each row's filter.
			var protectedResource = new TM_ResourceData();
			protectedResource.ResourceType = aResourceToAdd;
			
			foreach (KeyValuePair<int, Eppy.TupleLH<EResourceType, int>> cardResourceData in playerBoardData.ResourcesOnCards)
			{
                CardResourceElement cardResourceItem = LorvaTor.Pooling.PoolExtensions.PoolInstantiate(m_CardResourceElementPrefab, m_CardResourceContainer, false,
                item =>
                InitializeCardResourceElement(item, aResourceToAdd, aMinimumAmountNeeded, aTooltipPanel, playerBoardData, protectedResource, cardResourceData));
			}

			TM_GameDataSet gameDataSet = GameManager.Instance.DataSet;
			TM_CorporationDataInfo corporationDataInfo = gameDataSet.CorporationDataSet.GetDataInfoByCorporationType(playerBoardData.Corporation);
			m_CorporationIcon.sprite = corporationDataInfo.PlayerTabIcon;
			m_CorporationName.text = LorvaTor.Localization.LocalizationInterface.GetLocalizedText(corporationDataInfo.CorporationNameLocalizationId);

			PlayerColorDefinition playerColorDef = gameDataSet.ColorBank.GetPlayerColorDefinition(playerBoardData.PlayerColor);

			for (int i = 0; i < m_PlayerColorIndicators.Count; i++)
			{
				m_PlayerColorIndicators[i].color = playerColorDef.MainColor;
			}
		}

		// A null callback keeps any previously stored one rather than clearing it.
		if (aCallback != null)
		{
			m_Callback = aCallback;
		}
	}

	private void InitializeCardResourceElement(CardResourceElement cardResourceItem, EResourceType aResourceToAdd, int aMinimumAmountNeeded, CardInfoTooltipPanel aTooltipPanel, TM_PlayerBoardData playerBoardData, TM_ResourceData protectedResource, KeyValuePair<int, Eppy.TupleLH<EResourceType, int>> cardResourceData)
	{
		TM_CardData cardData = GameManager.Instance.DataSet.CardDataSet.GetCardById(cardResourceData.Key);
		// A row is clickable only if it holds the requested type at or above the minimum, and the
		// change is either a gain or a loss from a nonzero stock that is neither card-protected
		// nor protected for the current local player. A change of 0 never qualifies. For example,
		// removing 1 from a card with 2 unprotected units passes, while the same card at 0 is
		// greyed.
		if (cardResourceData.Value.Item1 == aResourceToAdd && cardResourceData.Value.Item2 >= aMinimumAmountNeeded &&
		(m_AmountToAdd > 0 || (m_AmountToAdd < 0 && cardResourceData.Value.Item2 > 0 && !playerBoardData.IsCardAndRessourceProtectedFromEveryone(cardData.CardId, cardData.HeldResource) && !playerBoardData.IsResourceProtected(protectedResource, GameManager.Instance.Game.GameInfo.CurrentPlayerLocalId))))
		{
			cardResourceItem.Initialize(cardResourceData.Key,
										cardResourceData.Value,
										OnCardElementClick,
										aTooltipPanel,
										selectable: true,
										playerBoardData.IsCardAndRessourceProtectedFromEveryone(cardData.CardId, cardData.HeldResource));
		}
		else
		{
			cardResourceItem.Initialize(cardResourceData.Key,
										cardResourceData.Value,
										null,
										aTooltipPanel,
										selectable: false,
										playerBoardData.IsCardAndRessourceProtectedFromEveryone(cardData.CardId, cardData.HeldResource));
		}

		// Every row is tracked, qualifying or not, so highlight passes reach greyed rows too.
		m_CardResourceElements.Add(cardResourceItem);
	}

	#endregion

	#region Selecting Cards

	public void CheckForHighlight(int aCardID)
	{
		for (int i = 0; i < m_CardResourceElements.Count; i++)
		{
			if (m_CardResourceElements[i].CardID == aCardID)
			{
				m_CardResourceElements[i].HighlightWithQuantity(true, m_AmountToAdd);
			}
			else
			{
				m_CardResourceElements[i].HighlightWithQuantity(false, 0);
			}
		}
	}

	public void UnhighlightAll()
	{
		for (int i = 0; i < m_CardResourceElements.Count; i++)
		{
			m_CardResourceElements[i].HighlightWithQuantity(false, 0);
		}
	}

	#endregion

	#region Button Callbacks

	void OnCardElementClick(int aCardID)
	{
		if (m_Callback != null)
		{
			m_Callback(PlayerID, aCardID);
		}
	}

	#endregion
}
