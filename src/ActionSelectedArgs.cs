/*
 * Event data naming the player and the action they selected.
 */
using UnityEngine;

public class ActionSelectedArgs : System.EventArgs
{
    public TM_Player Player;
    public PlayerAction SelectedAction;
}
