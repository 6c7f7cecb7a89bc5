/*
 * Event arguments that carry the player who has just played.
 */
using LorvaTor.StateMachine;
using System;

public class OtherPlayerHasPlayedArgs : EventArgs
{
    public TM_Player Player;
}
