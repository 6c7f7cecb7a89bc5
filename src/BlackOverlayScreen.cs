/*
 * Toggles one shared black overlay, showing and caching it on first use, then moving it last so it
 * draws above its siblings.
 */
using LorvaTor;
using LorvaTor.ScreenModule;

public class BlackOverlayScreen : BaseScreen {

	private static BlackOverlayScreen m_Self;

	public static void SetActive(bool aActive) {
		if (m_Self == null) {
			m_Self = MonoSingleton<ScreenManager>.Instance.ShowScreen(EScreen.BlackOverlay) as BlackOverlayScreen;
		}

		m_Self.gameObject.SetActive(aActive);
		m_Self.transform.SetAsLastSibling();
	}
}
