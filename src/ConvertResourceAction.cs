/// <summary>
/// Convert a certain amount of a resource to its respective equivalent.
/// </summary>
[System.Serializable]
public class ConvertResourceAction : TM_CardAction
{
    public EResourceType ResourceToConvert;

    public EResourceType ResourceToReceive;

    public override PlayerAction CreatePlayerAction(PlayerActionCreationArgs aArgs)
    {
        // Passes both resource types; the player action decides how much of each.
        return new ConvertAnyResourcePlayerAction(aArgs.PlayerID, aArgs.CardID, ResourceToConvert, ResourceToReceive);
    }

    public override string GetPlayerActionName()
    {
        return typeof(ConvertAnyResourcePlayerAction).Name;
    }
}
