/// <summary>
/// Event data naming the player whose action phase starts.
/// </summary>
public class PlayerStartActionPhaseArgs : System.EventArgs
{
    public TM_Player CurrentPlayer;
}
