/*
 * Satisfied when the current game's state reports a pending event. Game info is cached in Begin
 * and kept in a protected field so subclasses can scan the state themselves.
 */
using System;
using LorvaTor;

using RentaBex.WelviNor.Plugin.Domain.GameState;

using StateMachine = LorvaTor.StateMachine;

using UnityEngine;


[Serializable]
[CreateAssetMenu(menuName = "State Machine/Condition/HasPendingEventCondition")]
public class HasPendingEventCondition : StateMachine.USerializableCondition
{
    protected TM_GameInfo _GameInfo;

    public override void Begin(IServiceProvider aServiceProvider)
    {
        _GameInfo = aServiceProvider.GetCurrentGame().GameInfo;
    }

    public override void End()
    {
        _GameInfo = null;
    }

    public override bool IsSatisfied()
    {
        return _GameInfo.GameState.HasPendingEvent();
    }
}
