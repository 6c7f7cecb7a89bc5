/*
 * Lists every resource-holding card of one player as display-only rows and shows their summed
 * amount; the player id arrives boxed as the screen's init info. Rows get no click callback, so
 * they never report a selection, but hovering still opens the shared tooltip.
 */
using System.Collections.Generic;
using UnityEngine;
using LorvaTor;
using TMPro;

public class CardResourcesPopup : LorvaTor.ScreenModule.BaseScreen
{
	[SerializeField] CardResourceElement	CardResourceElementPrefab;

	[SerializeField] Transform				CardInfoContainer;
	[SerializeField] TextMeshProUGUI		m_TotalCardResourceQuantityText;
	[SerializeField] CardInfoTooltipPanel	m_TooltipPanel;

	[SerializeField] GameObject NothingAvailableText;

	#region BaseScreen

    public override void InitInfo(object aInitInfo)
    {
        base.InitInfo(aInitInfo);
        int playerId = (int)aInitInfo;

		TM_PlayerBoardData playerData = GameManager.Instance.Game.GameData.GetPlayerBoardData(playerId);

		// Sums amounts across all resource types; for example, cards holding 3 and 0 give 3. A
		// total of 0 reveals the nothing-available text even when cards are listed.
		int totalCardResourceQuantity = 0;
		foreach (KeyValuePair<int, Eppy.TupleLH<EResourceType, int>> cardResource in playerData.ResourcesOnCards)
		{
			CardResourceElement cardResourceItem = LorvaTor.Pooling.PoolExtensions.PoolInstantiate(CardResourceElementPrefab, CardInfoContainer, false,
            item =>
            item.Initialize(cardResource.Key,
                              cardResource.Value,
                              null,
                              m_TooltipPanel,
                              selectable: true,
							  isProtected: playerData.IsCardAndRessourceProtectedFromEveryone(cardResource.Key, cardResource.Value.Item1)));
			totalCardResourceQuantity += cardResource.Value.Item2;
		}

		NothingAvailableText.SetActive(totalCardResourceQuantity == 0);
		m_TotalCardResourceQuantityText.text = totalCardResourceQuantity.ToString();
    }

	protected void OnDisable()
	{
		// Clears the pressed look of the player-tray button that toggles this screen, identified
		// by this screen's enum value.
		GameManager.Instance.Game.HUD.PlayerTray.DisableSelectedStateForTogglePopupButton(ScreenEnumValue);
	}

    #endregion

    #region UIButton

	public void OnCloseButtonClick()
    {
		HideScreen();
    }

    #endregion

    #region IBackStack

	public override bool OnBackButtonClick()
    {
		HideScreen();
		return true;
    }

    #endregion

    #region BaseScreen

	public override void HideScreen()
	{
    	GameManager.Instance.Game.HUD.HUDScreenManager.HideScreen(this);
	}

	#endregion
}
