/// <summary>
/// Parts of the HUD screen, with Callouts first at 0.
/// </summary>
public enum EHudScreenElements
{
    Callouts,
    PlayerTabs,
    GlobalParameters,
    ActionButtons,
    PlayerTray,
    ChatButton,
    CheckGameStateToggle
}
