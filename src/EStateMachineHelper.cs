/*
 * Tells whether a state machine ID is one of the three draft variants by looking it up in a fixed
 * static array.
 */
using System;
using UnityEngine;
using LorvaTor.StateMachine;

public static class EStateMachineHelper
{
    private readonly static EStateMachine[] DRAFT_STATE_MACHINE_IDS = new EStateMachine[]
    {
        EStateMachine.OfflineStandardDraft,
        EStateMachine.OnlineStandardDraft,
        EStateMachine.PassAndPlayDraft
    };

    public static bool IsDraftVariantGame(EStateMachine aStateMachineID)
    {
        return Array.Exists( DRAFT_STATE_MACHINE_IDS, x => x == aStateMachineID );
    }
}
