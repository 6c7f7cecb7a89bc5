/*
 * Lets a player confirm or choose which of their own cards a resource change applies to, then
 * reports the card id through the confirm callback. A CardID of -1 in the info object switches to
 * choose mode, where qualifying rows are clickable; otherwise the given card is fixed and only
 * shown as preselected. Initialize sets the mode and amount, GetCardResources picks which entries
 * to show, and InitializeCardResource filters, tracks and possibly preselects each pooled row.
 * OnCardSelected and Confirm then read the shared selected id.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

using LorvaTor;

public class PlayerCardResourceScreenInfo
{
    public int PlayerID;
    public int CardID;
    public int CardIDToIgnore;
    public EResourceType ResourceToAdd;
    public int ResourceQuantity;
    public int MinimumResourcesNeeded;
    public Action<int> OnConfirmCallback;
}

public class PlayerCardResourceScreen : LorvaTor.ScreenModule.BaseScreen
{
    [SerializeField] CardResourceElement m_CardResourceElement;
    [SerializeField] Transform m_CardResourceContainer;
    [SerializeField] CardInfoTooltipPanel m_TooltipPanel;

    /// <summary>
    /// -1 means nothing is selected; Confirm passes it on unchanged if no row was preselected or
    /// clicked.
    /// </summary>
    int m_SelectedCardID = -1;
    int m_CardIDToIgnore = -1;
    /// <summary>
    /// Choose mode; set only when the info's card id is -1.
    /// </summary>
    bool m_ChooseCard;
    int m_AmountToAdd;

    TM_PlayerBoardData m_PlayerBoardData;

    List<CardResourceElement> m_CardResourceElements = new List<CardResourceElement>();
    Action<int> m_Callback;
    
    #region BaseScreen

    public override void InitInfo(object initInfo = null)
    {
        base.InitInfo(initInfo);

        var playerCardResourceScreenInfo = (PlayerCardResourceScreenInfo)initInfo;

        Initialize(playerCardResourceScreenInfo.PlayerID,
                   playerCardResourceScreenInfo.CardID,
                   playerCardResourceScreenInfo.CardIDToIgnore,
                   playerCardResourceScreenInfo.ResourceToAdd,
                   playerCardResourceScreenInfo.ResourceQuantity,
                   playerCardResourceScreenInfo.MinimumResourcesNeeded,
                   playerCardResourceScreenInfo.OnConfirmCallback);
    }

    #endregion

    #region IBackButtonCallback

    public override bool OnBackButtonClick()
    {
        return true;
    }

    #endregion

    #region Initialization

    void Initialize(int aPlayerID, 
                    int aCardID, 
                    int aCardIDToIgnore, 
                    EResourceType aResourceToAdd, 
                    int aResourceQuantity,
                    int aMinimumResourcesNeeded, 
                    Action<int> aCallback)
    {
        m_PlayerBoardData = GameManager.Instance.Game.GameData.GetPlayerBoardData(aPlayerID);
        if (aCardID == -1)
        {
            m_ChooseCard = true;
        }

        m_AmountToAdd = aResourceQuantity;
        // Both are stored before GetCardResources and the row builder run, because those read the
        // fields rather than the parameters.
        m_CardIDToIgnore = aCardIDToIgnore;
        Dictionary<int, Eppy.TupleLH<EResourceType, int>> cardResources = GetCardResources(aPlayerID, aCardID, aResourceToAdd, aResourceQuantity);
        ConfigureCardResources(cardResources, aResourceToAdd, aCardID, aResourceQuantity, aMinimumResourcesNeeded);

        if (m_TooltipPanel != null)
        {
            m_TooltipPanel.ShowPanel(false);
        }

        if (aCallback != null)
        {
            m_Callback = aCallback;
        }
    }

    Dictionary<int, Eppy.TupleLH<EResourceType, int>> GetCardResources(int aPlayerID, int aCardID, EResourceType aResourceToAdd, int aResourceQuantity)
    {
        m_PlayerBoardData = GameManager.Instance.Game.GameData.GetPlayerBoardData(aPlayerID);
        
        if (!m_ChooseCard)
        {// the player already knows which card he want to take the ressource from.
            // Copies every card's entry so that the added placeholder does not change the board
            // data.
            Dictionary<int, Eppy.TupleLH<EResourceType, int>> singleCardResourceDico = new Dictionary<int, Eppy.TupleLH<EResourceType, int>>(m_PlayerBoardData.ResourcesOnCards);
            if(!singleCardResourceDico.ContainsKey(aCardID))
            {// if there is no ressource on this card, lets display a card with 0 ressource
                singleCardResourceDico.Add(aCardID, new Eppy.TupleLH<EResourceType, int>(aResourceToAdd, 0));
            }
            return singleCardResourceDico;
        } else
        {
            if (m_CardIDToIgnore != -1)
            {// the player shall not display the card drom which he has been asked to take ressources
                Dictionary<int, Eppy.TupleLH<EResourceType, int>> cardRessourceDicoWithoutIgnoredCard = new Dictionary<int, Eppy.TupleLH<EResourceType, int>>(m_PlayerBoardData.ResourcesOnCards);
                // The ignored card is dropped only in choose mode; a fixed target is never
                // removed.
                if (cardRessourceDicoWithoutIgnoredCard.ContainsKey(m_CardIDToIgnore))
                {
                    cardRessourceDicoWithoutIgnoredCard.Remove(m_CardIDToIgnore);
                }
                return cardRessourceDicoWithoutIgnoredCard;
            } else
            {// No constraint: the player can decide which card to draw from.
                // Returns the board's own dictionary, not a copy; it is only enumerated here.
                return m_PlayerBoardData.ResourcesOnCards;
            }
        }
    }

    void ConfigureCardResources(Dictionary<int, Eppy.TupleLH<EResourceType, int>> aCardResources, EResourceType aResourceToAdd, int aCardIDToHighlight, int aQuantity, int aMinimumAmountNeeded)
    {
        Action<int> callback = null;
        // In fixed mode rows get no callback, so even the target cannot be clicked and the
        // selection stays as preselected.
        if (m_ChooseCard)
        { // The player can still decide which card he wants to take from.
            callback = OnCardSelected;
        }

        foreach (KeyValuePair<int, Eppy.TupleLH<EResourceType, int>> cardResource in aCardResources)
        {
            CardResourceElement cardResourceInstance = LorvaTor.Pooling.PoolExtensions.PoolInstantiate(m_CardResourceElement, m_CardResourceContainer, false,
            item =>
            InitializeCardResource(item, aResourceToAdd, aCardIDToHighlight, aMinimumAmountNeeded, callback, cardResource));
        }
    }

	private void InitializeCardResource(CardResourceElement cardResourceInstance, EResourceType aResourceToAdd, int aCardIDToHighlight, int aMinimumAmountNeeded, Action<int> callback, KeyValuePair<int, Eppy.TupleLH<EResourceType, int>> cardResource)
	{
		TM_CardData cardData = GameManager.Instance.DataSet.CardDataSet.GetCardById(cardResource.Key);
		// A requested type of None matches each card against its own held resource, so any card
		// can pass the type test.
		EResourceType resourceType = (aResourceToAdd == EResourceType.None) ? cardData.HeldResource : aResourceToAdd;
		// Same filter as the per-player element's, minus the per-player protection check: type,
		// minimum, and either a gain or a loss from an unprotected nonzero stock. A change of 0
		// fails.
		if (cardResource.Value.Item1 == resourceType && 
		    cardResource.Value.Item2 >= aMinimumAmountNeeded &&
		    (m_AmountToAdd > 0 || (m_AmountToAdd < 0 && cardResource.Value.Item2 > 0 && !m_PlayerBoardData.IsCardAndRessourceProtectedFromEveryone(cardData.CardId, cardData.HeldResource))))
		{
			// In fixed mode only the target stays undimmed; in choose mode every qualifying row
			// does.
			cardResourceInstance.Initialize(cardResource.Key,
											cardResource.Value,
											callback,
											m_TooltipPanel,
											((!m_ChooseCard && cardResource.Key == aCardIDToHighlight) || m_ChooseCard), m_PlayerBoardData.IsCardAndRessourceProtectedFromEveryone(cardData.CardId, cardData.HeldResource)
											);
		}
		else
		{
			cardResourceInstance.Initialize(cardResource.Key,
											cardResource.Value,
											null,
											m_TooltipPanel,
											false, m_PlayerBoardData.IsCardAndRessourceProtectedFromEveryone(cardData.CardId, cardData.HeldResource)
											);
		}

		// Tracked whether or not it qualifies, so OnCardSelected can clear every row's highlight.
		m_CardResourceElements.Add(cardResourceInstance);

		// The first row reaching the minimum that is the target, or that matches the type and can be
		// selected when choosing, is preselected, in dictionary enumeration order. A zero-resource target is not
		// preselected when the minimum is above zero.
		if (m_SelectedCardID == -1 && cardResource.Value.Item2 >= aMinimumAmountNeeded)
		{
			// In fixed mode only the key is checked, so the target is preselected even if it fails
			// the row filter. For example, an absent target added with 0 units and a minimum of 0
			// is preselected and, when adding N, shows 0 with a +N badge.
			if ((!m_ChooseCard && cardResource.Key == aCardIDToHighlight) || (m_ChooseCard && cardResource.Value.Item1 == resourceType &&
			    (m_AmountToAdd > 0 || (m_AmountToAdd < 0 && cardResource.Value.Item2 > 0 && !m_PlayerBoardData.IsCardAndRessourceProtectedFromEveryone(cardData.CardId, cardData.HeldResource)))))
			{
				cardResourceInstance.HighlightWithQuantity(true, m_AmountToAdd);
				m_SelectedCardID = cardResource.Key;
			}
		}
	}

	#endregion

    #region Selecting Cards

	/// <summary>
	/// Reachable only in choose mode, since only then do rows get this callback; it highlights the
	/// clicked row and clears the rest.
	/// </summary>
	void OnCardSelected(int aCardID)
	{
        m_SelectedCardID = aCardID;

        for (int i = 0; i < m_CardResourceElements.Count; i++)
		{
			if (m_CardResourceElements[i].CardID == m_SelectedCardID)
			{
				m_CardResourceElements[i].HighlightWithQuantity(true, m_AmountToAdd);
			}
			else
			{
				m_CardResourceElements[i].HighlightWithQuantity(false, 0);
			}
		}
	}

    #endregion

    #region UIButton

	/// <summary>
	/// Hides the screen after reporting, whether or not a callback was set.
	/// </summary>
	public void Confirm()
    {
		if (m_Callback != null)
		{
			m_Callback(m_SelectedCardID);
		}

		GameManager.Instance.Game.HUD.HUDScreenManager.HideScreen(this);
    }
    
    #endregion
}
