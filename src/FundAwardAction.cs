/// <summary>
/// Action to fund an award.
/// </summary>
[System.Serializable]
public class FundAwardAction : TM_CardAction
{
    public override PlayerAction CreatePlayerAction(PlayerActionCreationArgs aArgs)
    {
        // Value from the TM_CardAction base is passed with the player and card IDs to the created
        // funding player action.
        return new FundAwardPlayerAction(aArgs.PlayerID, aArgs.CardID, Value);
    }

    public override string GetPlayerActionName()
    {
        return typeof(FundAwardPlayerAction).Name;
    }
}
