/*
 * Shows the solo goal text and hides it while certain screens are open, re-checking both every
 * frame in Update.
 */
using LorvaTor;
using LorvaTor.Localization;
using TMPro;
using UnityEngine;

public class HUD_ObjectivePopup : MonoBehaviour
{
	public GameObject Content;

	[SerializeField]
	private TextMeshProUGUI txtGoal;

	public EScreen[] m_ScreenExceptionArr = new EScreen[] { EScreen.ViewPlayerCardsScreen };

	protected void UpdateUI()
	{
		// With no game running the text keeps whatever it last held.
		if (MonoSingleton<GameManager>.Instance.Game != null)
		{
			bool usePreludePhase = MonoSingleton<GameManager>.Instance.Game.GameInfo.UsePreludePhase;
			// Two flags pick one of four ids, e.g. UseTR63 false with the prelude phase on gives
			// "Menus/SoloGoalPrelude".
			string localizationId = MonoSingleton<GameManager>.Instance.Game.GameInfo.UseTR63 ? (usePreludePhase ? "Menus/SoloGoalTR63Prelude" : "Menus/SoloGoalTR63") : (usePreludePhase ? "Menus/SoloGoalPrelude" : "Menus/SoloGoalClassic");
			txtGoal.text = LocalizationInterface.GetLocalizedText(localizationId);
		}
	}

	public void Update()
	{
		this.Content.SetActive(!IsExceptionScreenShown());

		UpdateUI();
	}

	private bool IsExceptionScreenShown()
	{
		// Any single shown exception screen is enough to hide the content.
		EScreen[] screenExceptionArr = m_ScreenExceptionArr;
		for (int i = 0; i < screenExceptionArr.Length; i++)
		{
			EScreen aScreenType = screenExceptionArr[i];
			if (MonoSingleton<LorvaTor.ScreenModule.ScreenManager>.Instance.IsScreenShown(aScreenType))
			{
				return true;
			}
		}
		return false;
	}
}
