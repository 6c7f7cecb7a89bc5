/*
 * Satisfied when the current game reports initialization complete. The game is cached in Begin and
 * cleared in End, so IsSatisfied only works between those calls.
 */
using System;
using LorvaTor;

using UnityEngine;

using StateMachine = LorvaTor.StateMachine;


[Serializable]
public class EndInitializationPhaseCondition : StateMachine.USerializableCondition
{
    private TM_Game m_CurrentGame;

    public override void Begin(IServiceProvider aServiceProvider)
    {
        m_CurrentGame = aServiceProvider.GetCurrentGame();
    }

    public override void End()
    {
        m_CurrentGame = null;
    }

    public override bool IsSatisfied()
    {
        return m_CurrentGame.InitializationComplete;
    }
}
