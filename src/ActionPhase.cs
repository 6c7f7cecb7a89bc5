/*
 * Declares a phase asset for the state machine that holds one static event handler field.
 */
using System;

using UnityEngine;

using LorvaTor.StateMachine;

[Serializable]
[CreateAssetMenu(menuName = "State Machine/Phase/ActionPhase")]
public class ActionPhase : TM_Phase
{
    public static EventHandler<OtherPlayerHasPlayedArgs> OtherPlayerHasPlayed;
}
