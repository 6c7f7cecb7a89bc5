/*
 * Condition that passes on the game info's UsePreludePhase flag, reading it on every check; the
 * game info is held only between Begin and End.
 */
using LorvaTor.StateMachine;
using System;
using UnityEngine;

[CreateAssetMenu(menuName = "State Machine/TM_Conditions/Prelude Phase/IsUsedPreludePhase")]
[Serializable]
public class IsUsedPreludePhase : USerializableCondition
{
    private TM_GameInfo m_GameInfo;

    public override void Begin(IServiceProvider aServiceProvider)
    {
        m_GameInfo = aServiceProvider.GetCurrentGame().GameInfo;
    }

    public override void End()
    {
        m_GameInfo = null;
    }

    public override bool IsSatisfied()
    {
        return m_GameInfo.UsePreludePhase;
    }
}
