/*
 * Condition met when the game's current player counts as an opponent. The game info is cached in
 * Begin and dropped in End, and the player is read again on every check.
 */
using LorvaTor.StateMachine;
using System;
using UnityEngine;

[CreateAssetMenu(menuName = "State Machine/Condition/IsCurrentPlayerOpponent")]
[Serializable]
public class IsCurrentPlayerOpponent : USerializableCondition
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
        return m_GameInfo.CurrentPlayer.IsOpponent();
    }
}
