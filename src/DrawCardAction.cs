/// <summary>
/// Add a certain amount of cards to the player's hand.
/// </summary>
[System.Serializable]
public class DrawCardAction : TM_CardAction
{
    public bool StealFromPlayer = false;

    /// <summary>
    /// StealFromPlayer is not used here; the action always draws Value cards for the acting player.
    /// </summary>
    public override PlayerAction CreatePlayerAction(PlayerActionCreationArgs aArgs)
    {
        return new DrawCardPlayerAction(aArgs.PlayerID, Value);
    }

    public override string GetPlayerActionName()
    {
        return typeof(DrawCardPlayerAction).Name;
    }
}
