/*
 * Completes when the expand-player-cards screen is shown, watching every screen-shown event from
 * the screen manager until Cease.
 */
using System;
using LorvaTor.ScreenModule;
using UnityEngine;

namespace LorvaTor.TutorialModule
{
	[Serializable]
	public class OpenCardPreviewDependency : TutorialDependency
	{
		protected override void Initialize()
		{
			MonoSingleton<ScreenManager>.Instance.OnScreenShown += OnScreenShown;
		}

		private void OnScreenShown(EScreen aScreen, string aNavAction)
		{
			// A screen already open at Initialize does not count; only a new showing does.
			if(aScreen == EScreen.ExpandPlayerCardsScreen)
			{
				IsSatisfied = true;
			}
		}

		public override void Cease()
		{
			MonoSingleton<ScreenManager>.Instance.OnScreenShown -= OnScreenShown;
		}
	}
}
