/*
 * Raises the game flow's IsReplay flag while this state runs: it is set after the base begin and
 * cleared after the base end.
 */
using LorvaTor;
using System;
using UnityEngine;

[CreateAssetMenu (menuName = "State Machine/State/ReplayState")]
[Serializable]
public class ReplayState : TM_StateMachine
{
    protected override void BeginState (IServiceProvider aServiceProvider)
    {
        base.BeginState (aServiceProvider);
        GetCurrentGame().GameFlow.IsReplay = true;
    }

    protected override void EndState ()
    {
        base.EndState ();
        GetCurrentGame().GameFlow.IsReplay = false;
    }
}
