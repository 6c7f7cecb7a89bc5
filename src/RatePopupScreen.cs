/*
 * Each rating button passes the player's choice to RatingPopup and then hides this screen.
 */
using LorvaTor;
using LorvaTor.ScreenModule;

public class RatePopupScreen : BaseScreen
{
	#region UI Callbacks

	public void OnRateNowTriggered ()
	{
		RatingPopup.OnRateNow();

		ScreenManager.Instance.HideScreen(this);
	}

	public void OnAskMeLaterTriggered ()
	{
		RatingPopup.OnLater();

		ScreenManager.Instance.HideScreen(this);
	}

	public void OnNoThanksTriggered ()
	{
		RatingPopup.OnNoThanks();

		ScreenManager.Instance.HideScreen(this);
	}

	#endregion UI Callbacks
}
