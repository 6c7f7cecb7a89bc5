/*
 * Adds to the initialization end check that the inspector-assigned custom initialization phase has
 * finished playing card actions.
 */
using UnityEngine;

using StateMachine = LorvaTor.StateMachine;


public class EndCustomInitializationPhaseCondition : EndInitializationPhaseCondition
{
    [SerializeField]
    private CustomInitializationPhase m_InitializationPhase;

    public override bool IsSatisfied()
    {
        return base.IsSatisfied() && m_InitializationPhase.HasFinishedPlayingCardActions;
    }
}
