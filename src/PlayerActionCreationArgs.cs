/// <summary>
/// Player and card ids handed to the action and passive-effect creators.
/// </summary>
public struct PlayerActionCreationArgs
{
    public int PlayerID;
    public int CardID;
}
