/*
 * Completes when the card-actions popup is shown, watching the screen manager's shown event from
 * Initialize until Cease.
 */
using LorvaTor.ScreenModule;

namespace LorvaTor.TutorialModule
{
	public class SelectActionsDependency : TutorialDependency
	{
		protected override void Initialize()
		{
			base.Initialize();
			MonoSingleton<ScreenManager>.Instance.OnScreenShown += OnScreenShown;
		}

		public override void Cease()
		{
			MonoSingleton<ScreenManager>.Instance.OnScreenShown -= OnScreenShown;
		}

		private void OnScreenShown(EScreen aScreen, string aNavAction)
		{
			if(aScreen == EScreen.CardActionsPopup)
			{
				IsSatisfied = true;
			}
		}
	}
}
