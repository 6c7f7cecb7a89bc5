/*
 * Keeps the HUD black overlay in step with screens opened through the screen manager. Showing a
 * screen raises the overlay first and keeps the given HUD elements above it. Hiding a screen
 * lowers the overlay once no popup-layer screen remains. A hide flagged for history first reads
 * the current above-overlay element list while the screen is still up and pushes it onto a stack;
 * ShowLastScreen pops that list to restore the overlay along with the last screen.
 */
using System.Collections.Generic;
using LorvaTor;
using LorvaTor.ScreenModule;

public class HUDScreenManager
{
    /// <summary>
    /// Pushed once per history-adding hide and popped once per ShowLastScreen, so the two must pair
    /// up last-in first-out.
    /// </summary>
    private Stack<List<EHudScreenElements>> m_HUDScreenToAppearAboveOverlayHistory 
        = new Stack<List<EHudScreenElements>>();

    public void HandleBlackOverlay(List<EHudScreenElements> aHudScreenToAppearAboveOverlay = null)
	{
        if(MonoSingleton<ScreenManager>.Instance.GetScreensInLayerCount(EScreenLayer.Popup) == 0)
            MonoSingleton<GameManager>.Instance.Game.HUD.ShowBlackOverlay(false);
	}

    public BaseScreen ShowScreen(EScreen aScreen, string aNavAction = "", object aInitInfo = null, List<EHudScreenElements> aHudScreenToAppearAboveOverlay = null)
    {
        MonoSingleton<GameManager>.Instance.Game.HUD.ShowBlackOverlay(true, aHudScreenToAppearAboveOverlay);

        return MonoSingleton<ScreenManager>.Instance.ShowScreen(aScreen, aNavAction, aInitInfo);
    }

    public void HideScreen(EScreen aScreen, bool aAddToHistory = false, BaseScreen aScreenScript = null, List<EHudScreenElements> aHudScreenToAppearAboveOverlay = null)
    {
        if(aAddToHistory)
            AddHUDElementsAboveOverlayToHistory();

        MonoSingleton<ScreenManager>.Instance.HideScreen(aScreen, aAddToHistory, aScreenScript);

        HandleBlackOverlay(aHudScreenToAppearAboveOverlay);
    }

    public void HideScreen(BaseScreen aScreenScript, bool aAddToHistory = false)
    {
        if (aAddToHistory)
            AddHUDElementsAboveOverlayToHistory();

        MonoSingleton<ScreenManager>.Instance.HideScreen(aScreenScript, aAddToHistory);

        HandleBlackOverlay();
    }

    public void ShowLastScreen()
    {
        // Stack.Pop throws on an empty stack, so a hide with aAddToHistory set must come before
        // this call.
        List<EHudScreenElements> hudScreenToAppearAboveOverlay =
            m_HUDScreenToAppearAboveOverlayHistory.Pop();

        MonoSingleton<GameManager>.Instance.Game.HUD.ShowBlackOverlay(true, hudScreenToAppearAboveOverlay);
        MonoSingleton<ScreenManager>.Instance.ShowLastScreen();
    }

    private void AddHUDElementsAboveOverlayToHistory()
	{
		List<EHudScreenElements> hudScreenToAppearAboveOverlay =
			MonoSingleton<GameManager>.Instance.Game.HUD.GetHUDElementsAboveOverlay();

        m_HUDScreenToAppearAboveOverlayHistory.Push(hudScreenToAppearAboveOverlay);
	}
}
