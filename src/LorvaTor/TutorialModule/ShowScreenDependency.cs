/*
 * Shows or hides screen m_Screen when the step starts, toggles the HUD black overlay to match, and
 * completes at once; Cease does nothing.
 */
using System;
using UnityEngine;

namespace LorvaTor.TutorialModule
{
	[Serializable]
	public class ShowScreenDependency : TutorialDependency
	{
		[SerializeField]
		private EScreen m_Screen;

		[SerializeField] 
		private bool m_DoShow = true;

		[SerializeField] 
		private bool m_DoAddToHistory;

		protected override void Initialize()
		{
			if (m_DoShow)
			{
				// If the screen is the last one on the history stack it is restored with
				// ShowLastScreen rather than shown anew.
				if (MonoSingleton<LorvaTor.ScreenModule.ScreenManager>.Instance.IsLastShowedScreenFromStack(m_Screen))
				{
					MonoSingleton<LorvaTor.ScreenModule.ScreenManager>.Instance.ShowLastScreen();
				}
				else
				{
					MonoSingleton<LorvaTor.ScreenModule.ScreenManager>.Instance.ShowScreen( m_Screen );
				}
			}
			else
			{
				// m_DoAddToHistory only matters on this hide path.
				MonoSingleton<LorvaTor.ScreenModule.ScreenManager>.Instance.HideScreen( m_Screen, m_DoAddToHistory );
			}

			GameManager.Instance.Game.HUD.ShowBlackOverlay( m_DoShow );
			IsSatisfied = true;
		}

		public override void Cease()
		{
		}
	}
}
