/*
 * Shows a localized OK-only popup when its object is enabled, optionally pausing the game flow
 * until the player confirms. Confirming destroys or deactivates the object, which runs OnDisable
 * and resumes the game flow if pausing is configured. During a reload, when debug tools replace
 * the human with AI, or when settings turn the popup off, OnEnable confirms at once without
 * showing anything.
 */
using LorvaTor;
using UnityEngine;
using LorvaTor.Localization;
using LorvaTor.ScreenModule;

public class HUD_SimpleTextPopupAgent : MonoBehaviour
{
	[Tooltip("The Localization ID for the text we want to display on the popup.")]
	[SerializeField] private string m_PopupTextLocalizationId;

	[Tooltip("If enabled, the gameobject that this script is attached to will be destroyed, otherwise it will be set inactive.")]
	[SerializeField] private bool m_DestroyAfterConfirmation;

	[Tooltip("If enabled, will pause the current game's GameFlow, until the popup is dismissed.")]
	[SerializeField] private bool m_PauseGameflowUntilConfirmation;

	[Tooltip("Enable to disable this popup when DoShowOpponentEndTurn is disabled.")]
	[SerializeField] private bool m_IsOpponentEndTurnPopup = false;

	private void OnEnable()
	{
		// Before the game flow starts nothing happens and the object stays active. Only a later
		// re-enable runs these checks again.
		if(!MonoSingleton<GameManager>.Instance.Game.GameFlow.IsStarted)
		{
			return;
		}

		if(MonoSingleton<GameManager>.Instance.Game.GameFlow.IsReloadingGame)
		{
			PopupCallback();
			return;
		}

		//Skip dialog if the game setup editor is enabled and the human player is replaced by AI
		if (TorsaNix.Foundation.CoreApplication.Instance.CoreApplicationDelegate.debugToolsParameters?.enableGameSetupEditor == true &&
			DebugExperimentalCheats.IsHumanReplacedByAI())
		{
			PopupCallback();
			return;
		}

		// Opponent end-turn popups while the show-opponent-end-turn setting is off, and the
		// confirm-dialogs-off setting, both skip straight to confirmation.
		if(!MonoSingleton<ApplicationManager>.Instance.Configuration.Settings.DoDisableConfirmDialogs &&
			(!m_IsOpponentEndTurnPopup || MonoSingleton<ApplicationManager>.Instance.Configuration.Settings.DoShowOpponentEndTurn))
		{
			DisplayPopup();
		}
		else
		{
			PopupCallback();
		}
	}

	private void OnDisable()
	{
		// Resumes whenever pausing is configured, including after the paths in OnEnable that
		// confirm at once and never paused. The instance checks cover teardown, when GameManager
		// or its Game may already be gone.
		if(m_PauseGameflowUntilConfirmation && MonoSingleton<GameManager>.IsInstantiated && null != MonoSingleton<GameManager>.Instance.Game)
		{
			MonoSingleton<GameManager>.Instance.Game.GameFlow.Resume(false);
		}
	}

	private void PopupCallback()
	{
		if(m_DestroyAfterConfirmation)
		{
			Destroy(gameObject);
		}
		else
		{
			gameObject.SetActive(false);
		}
	}

	private void DisplayPopup()
	{
		GenericPopupInfo popupInfo = new GenericPopupInfo();
		popupInfo.OkButtonCallback = PopupCallback;
		GenericPopup.Show(EGenericPopupPreset.YesOnly, GetLocalizedText(m_PopupTextLocalizationId), popupInfo);

		// Pauses after the popup is shown. The OK callback then deactivates or destroys the
		// object, which leads to the matching Resume in OnDisable.
		if(m_PauseGameflowUntilConfirmation)
		{
			MonoSingleton<GameManager>.Instance.Game.GameFlow.Pause();
		}
	}

	protected virtual string GetLocalizedText(string aLocalizationId)
	{
		return LocalizationInterface.GetLocalizedText(aLocalizationId);
	}
}
