/*
 * Pops up a notice naming an opponent who forfeited: it subscribes to the server connection's
 * forfeit event in Awake, starts inactive, and activates itself only for events about the current
 * game and another player, storing that player's id for the text formatting to read.
 */
using LorvaTor;
using LorvaTor.EltaVio;
using LorvaTor.Localization;
using UnityEngine;

public class HUD_OpponentForfeitedPopup : HUD_SimpleTextPopupAgent
{
	private ServerConnectionHandler serverConnectionHandler;

	private int forfeiterID;

	private void Awake()
	{
		serverConnectionHandler = MonoSingleton<AsmodeeManager>.Instance.ServerConnectionHandler;
		serverConnectionHandler.PlayerForfeited += OnPlayerForfeited;
		// Deactivated after subscribing, so the handler stays registered while hidden and can show
		// the popup later.
		base.gameObject.SetActive(value: false);
	}

	private void OnDestroy()
	{
		if (serverConnectionHandler != null)
		{
			serverConnectionHandler.PlayerForfeited -= OnPlayerForfeited;
		}
	}

	protected override string GetLocalizedText(string localizationId)
	{
		TM_PlayerBoardData playerBoardData = MonoSingleton<GameManager>.Instance.Game.GameData.GetPlayerBoardData(forfeiterID);
		string localizedName = MonoSingleton<GameManager>.Instance.DataSet.ColorBank.GetPlayerColorDefinition(playerBoardData.PlayerColor).GetLocalizedName(true);
		return string.Format(LocalizationInterface.GetLocalizedText(localizationId), localizedName);
	}

	private void OnPlayerForfeited(long gameId, int playerId, bool aborted)
	{
		if (serverConnectionHandler.GameInfo.GameID != gameId || playerId == serverConnectionHandler.GameInfo.GetMyPlayerLocalId())
		{
			return;
		}
		forfeiterID = playerId;
		base.gameObject.SetActive(value: true);
	}
}
