/*
 * Lists the cards that give victory points to one player, filled from that player's board data
 * when the screen receives the player's local id as init info. Red entries are listed only when
 * that player is the current player, and the total shown is computed with the same flag. Closing
 * always goes through the HUD screen manager, and disabling the screen clears the matching tray
 * toggle button.
 */
using System.Collections.Generic;
using LorvaTor;
using LorvaTor.Pooling;
using LorvaTor.ScreenModule;
using UnityEngine;

using TMPro;

public class CardVictoryPointsPopup : BaseScreen
{
	[Header("CardVictoryPointsPopup")]
	[SerializeField] private CardVictoryPointsElement m_CardVictoryPointsElementPrefab;
	[SerializeField] private CardVictoryPointsElement m_RedCardVictoryPointsElementPrefab;
	[SerializeField] private Transform m_CardInfoContainer;
	[SerializeField] private TextMeshProUGUI m_VictoryPointsQuantityText;
	[SerializeField] private GameObject	NothingAvailableText;
	[SerializeField] private CardInfoTooltipPanel m_TooltipPanel;

	public override void InitInfo(object aInitInfo)
	{
		base.InitInfo(aInitInfo);

		// The init info must be a boxed int; unboxing any other value throws InvalidCastException.
		int aPlayerLocalId = (int)(aInitInfo);

		if (m_TooltipPanel != null)
			m_TooltipPanel.gameObject.SetActive(false);

		TM_PlayerBoardData playerBoardData = MonoSingleton<GameManager>.Instance.Game.GameData.GetPlayerBoardData(aPlayerLocalId);

		foreach (KeyValuePair<int, IncreaseVictoryPointEffect> entry in playerBoardData.VictoryPointBank.VictoryPointEffects)
		{
			// Each effect gets one pooled element under the container, keyed by the dictionary key
			// and initialized once the instance is ready.
			m_CardVictoryPointsElementPrefab.PoolInstantiate(m_CardInfoContainer, false, item =>
			{
				item.Initialize(entry.Key, aPlayerLocalId, entry.Value, true, m_TooltipPanel);
			});
		}

		bool isCurrentPlayer = aPlayerLocalId == MonoSingleton<GameManager>.Instance.Game.GameInfo.CurrentPlayerLocalId;
		if (isCurrentPlayer)
		{
			foreach (KeyValuePair<int, IncreaseVictoryPointEffect> entry in playerBoardData.VictoryPointBank.RedVictoryPointEffects)
			{
				m_RedCardVictoryPointsElementPrefab.PoolInstantiate(m_CardInfoContainer, false, item =>
				{
					item.Initialize(entry.Key, aPlayerLocalId, entry.Value, true, m_TooltipPanel);
				});
			}
		}

		m_VictoryPointsQuantityText.text = playerBoardData.VictoryPointBank.CalculateVictoryPoints(isCurrentPlayer).ToString();
		
		// The placeholder shows only when both the normal and the red dictionaries are empty.
		NothingAvailableText.SetActive(playerBoardData.VictoryPointBank.VictoryPointEffects.Count == 0 && playerBoardData.VictoryPointBank.RedVictoryPointEffects.Count == 0);
	}

	protected void OnDisable()
	{
		// Runs on any disable, so the tray toggle is reset however the popup was closed.
		MonoSingleton<GameManager>.Instance.Game.HUD.PlayerTray.DisableSelectedStateForTogglePopupButton(ScreenEnumValue);
	}

	public void OnCloseButtonClick()
	{
		HideScreen();
	}

	public override bool OnBackButtonClick()
	{
		HideScreen();
		return true;
	}

	public override void HideScreen()
	{
		MonoSingleton<GameManager>.Instance.Game.HUD.HUDScreenManager.HideScreen(this, false);
	}
}
