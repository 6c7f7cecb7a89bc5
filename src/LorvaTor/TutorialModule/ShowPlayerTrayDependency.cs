/*
 * Moves the HUD player tray onto the tutorial screen's content panel with its buttons disabled,
 * completing at once; Cease re-enables the buttons and returns the tray to the parent saved in
 * Initialize.
 */
using UnityEngine;

namespace LorvaTor.TutorialModule
{
	public class ShowPlayerTrayDependency : TutorialDependency
	{
		private Transform m_playerTrayParent;
		protected override void Initialize()
		{
			HUDScreen screen = GameManager.Instance.Game.HUD;
			m_playerTrayParent = screen.PlayerTray.transform.parent;
			TutorialScreen tutoScreen = MonoSingleton<LorvaTor.ScreenModule.ScreenManager>.Instance.GetScreen( EScreen.TutorialScreen ) as TutorialScreen;
			
			screen.PlayerTray.EnableAllButtons( false );
			// false keeps local position, rotation and scale rather than world placement, so the
			// tray lays out relative to the content panel.
			screen.PlayerTray.gameObject.transform.SetParent( tutoScreen.ContentPanel, false );
			
			
			IsSatisfied = true;
		}

		public override void Cease()
		{
			HUDScreen screen = GameManager.Instance.Game.HUD;
			screen.PlayerTray.EnableAllButtons( true );
			if ( m_playerTrayParent != null )
			{
				screen.PlayerTray.gameObject.transform.SetParent( m_playerTrayParent, false );
			}
		}
	}
}
