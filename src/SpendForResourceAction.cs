/*
 * Card action that becomes a conversion action, passing on CostResource, the optional second cost
 * resource, the production flag, the trigger flag, a cost quantity and ResultingActions.
 */
using Sirenix.OdinInspector;
using System.Collections.Generic;
using UnityEngine;


public class SpendForResourceAction : TM_CardAction
{
    public EResourceType CostResource;
    public EResourceType OptionalCostResource = EResourceType.None;
    public bool IsProdResource;
    public bool ActiveOnResourceIncrease;
    public List<TM_CardAction> ResultingActions = new List<TM_CardAction>();
    public bool IsShownInNegative;


    public override PlayerAction CreatePlayerAction(PlayerActionCreationArgs aArgs)
    {
        int costQuantity = Value;
        // The cost is always passed as a positive number, while Value is rewritten as negative on
        // this shared asset; for example, Value 3 gives a cost of 3 and leaves Value at -3, and a
        // second call gives the same result.
        if (IsShownInNegative)
        {
            costQuantity = Mathf.Abs(Value);
            Value = -costQuantity;
        }
        return new ConvertResourcePlayerAction(aArgs.PlayerID, aArgs.CardID, CostResource, OptionalCostResource, IsProdResource, ActiveOnResourceIncrease, costQuantity, ResultingActions);
    }






    public override string GetPlayerActionName() => nameof(ConvertResourcePlayerAction);
}
