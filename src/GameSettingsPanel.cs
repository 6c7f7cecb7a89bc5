/*
 * Collects every GameCreationSetting beneath it, including inactive ones, each time it is enabled.
 * Refresh pushes the configuration's online game parameters to each setting and passes Refresh
 * itself and ResetInfoPanels as callbacks. DisplayParams shows another parameter set without those
 * callbacks. When destroyed, unless the application is quitting, the panel saves the game
 * configuration.
 */
using com.zenmerix.@async;
using LorvaTor;
using LorvaTor.EltaVio;
using LorvaTor.Audio;
using LorvaTor.Localization;
using TorsaNix.Foundation;
using TorsaNix.Utils;
using UnityEngine;
using UnityEngine.UI;
using TMPro;

public class GameSettingsPanel : MonoBehaviour
{
	[SerializeField]
	private GameCreationSetting[] _settingComponents;

	private bool m_IsJoiningGame;

	private void OnEnable()
	{
		_settingComponents = GetComponentsInChildren<GameCreationSetting>(true);
		Refresh();
		if (!AsmodeeManager.Instance.ServerConnectionHandler.GameInfo.IsOnline) return;

		AsmoLogger.Info("Game Settings", "Game Settings for Game ID:" + AsmodeeManager.Instance.ServerConnectionHandler.GameInfo.GameID);
		// A positive game ID marks the panel as joining an existing game.
		m_IsJoiningGame = AsmodeeManager.Instance.ServerConnectionHandler.GameInfo.GameID > 0;
	}

	public void Refresh()
	{
		foreach (var t in _settingComponents)
		{
			t.UpdateUI(ApplicationManager.Instance.Configuration.OnlineGameParameters, Refresh, ResetInfoPanels, this);
		}
	}

	public void ResetInfoPanels()
	{
		foreach (var t in _settingComponents)
		{
			t.CloseInfoPanel();
		}
	}
	private void OnDestroy()
	{
		if (CoreApplication.IsQuitting) return;
		ApplicationManager.Instance.SaveGameConfiguration();
	}

    internal void DisplayParams(OnlineGameParameters onlineParams)
    {
		foreach (var t in _settingComponents)
		{
			t.UpdateUI(onlineParams, null, null, this);
		}
    }
}
