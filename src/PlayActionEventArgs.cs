/*
 * Payloads for card-played events and for events carrying a root action event.
 */
using System;
using RentaBex.WelviNor.Game.Domain.GameState.Events;

public class CardPlayedArgs : EventArgs
{
    public int PlayerID;
    public TM_CardData CardData;
}

public class PlayingEventArgs : EventArgs
{
    public GameActionEvent RootEvent;
}
