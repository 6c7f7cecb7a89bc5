/*
 * Completes when screen m_ScreenType is hidden, or at once if it is already not shown when the
 * step starts.
 */
using System;
using LorvaTor.ScreenModule;
using UnityEngine;

namespace LorvaTor.TutorialModule
{
	[Serializable]
	public class ScreenHiddenDependency : TutorialDependency
	{
		[SerializeField]
		private EScreen m_ScreenType;

		protected override void Initialize()
		{
			if (!MonoSingleton<ScreenManager>.Instance.IsScreenShown(m_ScreenType))
			{
				IsSatisfied = true;
				// Returning early skips the subscription; Cease's removal then does nothing.
				return;
			}
			MonoSingleton<ScreenManager>.Instance.OnScreenHidden += OnScreenHidden;
		}
		
		public override void Cease()
		{
			MonoSingleton<ScreenManager>.Instance.OnScreenHidden -= OnScreenHidden;
		}
		
		private void OnScreenHidden(EScreen aScreen)
		{
			if(aScreen == m_ScreenType)
			{
				IsSatisfied = true;
			}
		}
	}
}
