/*
 * Event payload carrying the local ID of the player who is asked for input.
 */
using System;

public class InputRequestedArgs : EventArgs
{
    public int PlayerID;
}
