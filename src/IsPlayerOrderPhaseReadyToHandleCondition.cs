/*
 * Looks up the PlayerOrderPhase state in Begin through the provider's state search, and is met
 * while that phase reports it is ready for a player change event.
 */
using LorvaTor.StateMachine;
using System;

public class IsPlayerOrderPhaseReadyToHandleCondition : USerializableCondition
{
    private PlayerOrderPhase m_PlayerOrderPhase;

    public override void Begin(IServiceProvider aServiceProvider)
    {
        m_PlayerOrderPhase = aServiceProvider.GetState<PlayerOrderPhase>();
    }

    public override void End()
    {
        m_PlayerOrderPhase = null;
    }

    public override bool IsSatisfied()
    {
        return m_PlayerOrderPhase.ReadyForPlayerChangeEvent;
    }
}
