/*
 * Makes this device's own player the requested player while this state runs.
 */
using System;
using LorvaTor;

public class LocalPlayerRequestState : PlayerRequestState {
    public override int GetRequestedPlayerID (IServiceProvider aServiceProvider)
   {
        return aServiceProvider.GetCurrentGame().GameInfo.GetMyPlayerLocalId();
    }
}
