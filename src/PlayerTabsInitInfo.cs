/// <summary>
/// Plain holder that groups the game, the game data set, the HUD screen and the player tab prefab
/// into one object.
/// </summary>
public class PlayerTabsInitInfo
{
    public TM_Game Game;
    public TM_GameDataSet GameDataSet;
    public HUDScreen HUDScreen;
    public HUD_PlayerTab PlayerTabPrefab;
}
