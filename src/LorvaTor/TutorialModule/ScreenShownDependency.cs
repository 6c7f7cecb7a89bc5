/*
 * Completes when screen m_ScreenType is shown; an already visible screen satisfies it immediately
 * without subscribing, otherwise it waits on the screen manager's shown event.
 */
using System;
using LorvaTor.ScreenModule;
using UnityEngine;

namespace LorvaTor.TutorialModule
{
	[Serializable]
	public class ScreenShownDependency : TutorialDependency
	{
		[SerializeField]
		private EScreen m_ScreenType;

		protected override void Initialize()
		{
			if (MonoSingleton<ScreenManager>.Instance.IsScreenShown(m_ScreenType))
			{
				IsSatisfied = true;
				return;
			}

			MonoSingleton<ScreenManager>.Instance.OnScreenShown += OnScreenShown;
		}

		public override void Cease()
		{
			MonoSingleton<ScreenManager>.Instance.OnScreenShown -= OnScreenShown;
		}

		private void OnScreenShown(EScreen aScreen, string aNavAction)
		{
			// The navigation action string is ignored; only the screen identity counts.
			if(aScreen == m_ScreenType)
			{
				IsSatisfied = true;
			}
		}
	}
}
