/// <summary>
/// Add resources to card.
/// </summary>
[System.Serializable]
public class AddResourceToCardAction : TM_CardAction
{
    public EResourceType ResourceType;

    public ECardResourceTarget CardResourceTarget;

    public int MinimumAmountNeeded;

    public override PlayerAction CreatePlayerAction(PlayerActionCreationArgs aArgs)
    {
        // Value and IsBluePlayerAction come from the TM_CardAction base and are passed, along with
        // the player and card IDs from aArgs, this card's resource type, target and minimum
        // amount, to the created player action.
        return new AddResourceToCardPlayerAction(aArgs.PlayerID, aArgs.CardID, ResourceType, CardResourceTarget, Value, MinimumAmountNeeded, IsBluePlayerAction);
    }

    public override string GetPlayerActionName()
    {
        return typeof(AddResourceToCardPlayerAction).Name;
    }
}
