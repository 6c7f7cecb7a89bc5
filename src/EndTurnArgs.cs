/// <summary>
/// Event data naming the player whose turn is ending.
/// </summary>
public class EndTurnArgs : System.EventArgs
{
    public TM_Player Player;
}
