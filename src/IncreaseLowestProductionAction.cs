/*
 * Card action that offers a one-step production increase for any of six resources and becomes an
 * action for the playing player and card that receives this object and its choices.
 */
using Sirenix.OdinInspector;
using System;
using System.Collections.Generic;
using UnityEngine;

[Serializable]
public class IncreaseLowestProductionAction : TM_CardAction
{
    /// <summary>
    /// NonSerialized, so the list is not stored with the asset and has to be rebuilt before use.
    /// </summary>
    [NonSerialized]
    public List<TM_CardAction> ChoiceActions = new List<TM_CardAction>();

    public override PlayerAction CreatePlayerAction(PlayerActionCreationArgs aArgs)
    {
        // Rebuilt on every call, replacing any earlier list, so the player action always receives
        // the six fresh options.
        InitializeChoiceActions();
        return new IncreaseLowestProductionPlayerAction(aArgs.PlayerID, aArgs.CardID, this);
    }


    /// <summary>
    /// Replaces ChoiceActions with six new actions, each giving +1 production of one resource:
    /// MegaCredit, Steel, Titanium, Plant, Energy and Heat.
    /// </summary>
    public void InitializeChoiceActions()
    {
        ChoiceActions = new List<TM_CardAction>
        {
            new IncreaseResourceAction {ActionType = ECardAction.IncreaseResource, IsResourceProduction = true, Value=1, ResourceType = EResourceType.MegaCredit},
            new IncreaseResourceAction {ActionType = ECardAction.IncreaseResource, IsResourceProduction = true, Value=1, ResourceType = EResourceType.Steel},
            new IncreaseResourceAction {ActionType = ECardAction.IncreaseResource, IsResourceProduction = true, Value=1, ResourceType = EResourceType.Titanium},
            new IncreaseResourceAction {ActionType = ECardAction.IncreaseResource, IsResourceProduction = true, Value=1, ResourceType = EResourceType.Plant},
            new IncreaseResourceAction {ActionType = ECardAction.IncreaseResource, IsResourceProduction = true, Value=1, ResourceType = EResourceType.Energy},
            new IncreaseResourceAction {ActionType = ECardAction.IncreaseResource, IsResourceProduction = true, Value=1, ResourceType = EResourceType.Heat}
        };
    }

    /// <summary>
    /// Returns this class's own name rather than the name of the player action it creates.
    /// </summary>
    public override string GetPlayerActionName() { return nameof(IncreaseLowestProductionAction); }
}
