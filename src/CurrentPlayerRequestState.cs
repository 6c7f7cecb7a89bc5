/*
 * Supplies the player whose turn it is, read from the current game info, as the requested player
 * for this state.
 */
using System;
using LorvaTor;
using UnityEngine;

[CreateAssetMenu(menuName = "State Machine/State/CurrentPlayerRequestState")]
[Serializable]
public class CurrentPlayerRequestState : PlayerRequestState {
    public override int GetRequestedPlayerID(IServiceProvider aServiceProvider)
    {
        return aServiceProvider.GetCurrentGame().GameInfo.CurrentPlayerLocalId;
    }
}
