/*
 * Satisfied once the first player in the generation order differs from the first player recorded
 * when the phase started. The order is copied in Begin and again on every phase start, so later
 * reorders do not touch the snapshot.
 */
using System;
using System.Collections.Generic;
using LorvaTor;

using UnityEngine;

using StateMachine = LorvaTor.StateMachine;


[Serializable]
public class EndPlayerOrderPhaseCondition : StateMachine.USerializableCondition
{
    private TM_GameInfo m_GameInfo;

    private List<int> m_StartingPhasePlayerOrder;

    public override void Begin(IServiceProvider aServiceProvider)
    {
        m_GameInfo = aServiceProvider.GetCurrentGame().GameInfo;
        AttachListeners();
        // Takes the first snapshot now; passing null is fine because the handler ignores its
        // argument.
        OnPhaseStart(null);
    }

    public override void End()
    {
        DetachListeners();
        m_GameInfo = null;
        m_StartingPhasePlayerOrder = null;
    }

    public override bool IsSatisfied()
    {
        // Both lists must hold at least one entry.
        return m_GameInfo.GenerationPlayerOrder[0] != m_StartingPhasePlayerOrder[0];
    }

    private void AttachListeners()
    {
        TM_Phase.PhaseStart += OnPhaseStart;
    }

    private void DetachListeners()
    {
        TM_Phase.PhaseStart -= OnPhaseStart;
    }

    private void OnPhaseStart(TM_Phase aStartingPhase)
    {
        m_StartingPhasePlayerOrder = new List<int>(m_GameInfo.GenerationPlayerOrder);
    }
}
