/*
 * Card effect that becomes a draw action giving the playing player Quantity cards; only the player
 * ID and Quantity reach that action.
 */
using System;
using UnityEngine;

[Serializable]
public class AddCardEffect : TM_CardEffect
{
	public bool StealFromPlayer;
	public int Quantity;
	public bool IsFree;

	public override PlayerAction CreatePlayerAction(PlayerActionCreationArgs aArgs)
	{
		return new DrawCardPlayerAction(aArgs.PlayerID, Quantity);
	}
	
	public override string GetPlayerActionName() { return nameof(DrawCardPlayerAction); }
}
