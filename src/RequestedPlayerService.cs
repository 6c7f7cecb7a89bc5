/// <summary>
/// Holds one settable player ID and has no logic of its own.
/// </summary>
public class RequestedPlayerService
{
    public int PlayerID { get; set; }
}
