using System.Collections.Generic;

/// <summary>
/// Spend certain resources from cards in exchange for the appropriate resulting actions.
/// </summary>
public class ConvertCardResourceAction : TM_CardAction
{
    public List<AddResourceToCardAction> SpendingActions = new List<AddResourceToCardAction>();

    public List<AddResourceToCardAction> ResultingActions = new List<AddResourceToCardAction>();

    /// <summary>
    /// Both lists are handed to the player action; spending and results are resolved there.
    /// </summary>
    public override PlayerAction CreatePlayerAction(PlayerActionCreationArgs aArgs)
    {
        return new ConvertCardResourcePlayerAction(aArgs.PlayerID, aArgs.CardID, SpendingActions, ResultingActions);
    }

    public override string GetPlayerActionName()
    {
        return typeof(ConvertCardResourcePlayerAction).Name;
    }
}
