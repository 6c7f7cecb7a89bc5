/*
 * Fills the popup's localized template at {0} with the color name of the player whose turn it
 * currently is, read from the game when the text is built.
 */
using LorvaTor;
using LorvaTor.Localization;

public class HUD_PassDevicePopup : HUD_SimpleTextPopupAgent
{
	protected override string GetLocalizedText(string aLocalizationId)
	{
		TM_Game game = MonoSingleton<GameManager>.Instance.Game;
		TM_PlayerBoardData playerBoardData = game.GameData.GetPlayerBoardData(game.GameInfo.CurrentPlayerLocalId);
		string localizedName = MonoSingleton<GameManager>.Instance.DataSet.ColorBank.GetPlayerColorDefinition(playerBoardData.PlayerColor).GetLocalizedName(true);
		return string.Format(LocalizationInterface.GetLocalizedText(aLocalizationId), localizedName);
	}
}
