/// <summary>
/// Groups the game, data set, HUD screen, player and board data into one holder.
/// </summary>
public class PlayerTabInitInfo
{
	public TM_Game Game;

	public TM_GameDataSet GameDataSet;

	public HUDScreen HUDScreen;

	public TM_Player Player;

	public TM_PlayerBoardData PlayerBoardData;
}
