using Sirenix.OdinInspector;
using System;
using UnityEngine;
using Newtonsoft.Json;

/// <summary>
/// Effect that takes Value of a resource or production from Target.
/// </summary>
[Serializable]
public class StealResourceEffect : TM_CardEffect
{
    public EResourceType ResourceType;
    public bool IsResourceProduction;
    public int Value;
    public bool KeepResource;///If true, in addition to steal the resources the target player must also keep the resource stolen, for example if you take 2 titanium from opponent, opponent also keeps 2 titanium)

    public override PlayerAction CreatePlayerAction( PlayerActionCreationArgs aArgs )
    {
        // Target comes from the base class and picks whose resources are taken.
        return new StealResourcePlayerAction(aArgs.PlayerID, ResourceType, IsResourceProduction, Value, KeepResource, Target);
    }

    public override string GetPlayerActionName() { return nameof(StealResourcePlayerAction); }
}
