/*
 * Condition met when the game info says the local player is resuming a synchronous game. The local
 * player id is read once in Begin and reset to zero in End.
 */
using LorvaTor.StateMachine;
using System;
using UnityEngine;

public class IsLocalPlayerResumingSynchronousGame : USerializableCondition
{
    private int m_MyPlayerID;

    private TM_GameInfo m_GameInfo;

    public override void Begin(IServiceProvider aServiceProvider)
    {
        m_GameInfo = aServiceProvider.GetCurrentGame().GameInfo;
        m_MyPlayerID = m_GameInfo.GetMyPlayerLocalId();
    }

    public override void End()
    {
        m_GameInfo = null;
        m_MyPlayerID = 0;
    }

    public override bool IsSatisfied()
    {
        return m_GameInfo.IsPlayerResumingSynchronousGame(m_MyPlayerID);
    }
}
