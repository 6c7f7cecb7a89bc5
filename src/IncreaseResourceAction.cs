/*
 * Card action that raises a resource or its production by Value and can also copy its settings
 * from an existing increase player action.
 */
using Sirenix.OdinInspector;
using System;
using UnityEngine;

[Serializable]
public class IncreaseResourceAction : TM_CardAction
{

    public bool DoNotCreatePlayerAction;
    public EResourceType ResourceType;
    public bool IsResourceProduction;



    public override PlayerAction CreatePlayerAction(PlayerActionCreationArgs aArgs)
    {
        // When this flag is set, the result is null and callers must handle it.
        if (DoNotCreatePlayerAction) return null;
        return new IncreaseResourcePlayerAction(aArgs.PlayerID, ResourceType, IsResourceProduction, Value);
    }

    public override string GetPlayerActionName() { return nameof(IncreaseResourcePlayerAction); }

    /// <summary>
    /// Copies resource type, quantity and production flag, so this action mirrors the given player
    /// action.
    /// </summary>
    public void CopyFromPlayerAction(BaseIncreaseResourcePlayerAction aPlayerAction)
    {
        this.ResourceType = aPlayerAction.ResourceType;
        this.Value = aPlayerAction.Quantity;
        this.IsResourceProduction = aPlayerAction.IsProdResource;
    }
}
