/// <summary>
/// What the HUD screen is shown with: the game it shows and the data set its elements are built
/// from.
/// </summary>
public class HUDScreenInitInfo
{
    public TM_Game Game;
    public TM_GameDataSet GameDataSet;
}
