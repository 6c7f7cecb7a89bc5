/*
 * Card effect that becomes an action where the playing player draws NumCardsToDraw cards and keeps
 * NumCardsToKeep of them, tied to the source card.
 */
using Sirenix.OdinInspector;
using System;
using UnityEngine;

[Serializable]
public class DrawAndSelectCardsEffect : TM_CardEffect
{
	public int NumCardsToDraw;
	public int NumCardsToKeep;

	public override PlayerAction CreatePlayerAction(PlayerActionCreationArgs aArgs)
	{
		return new DrawAndSelectCardsPlayerAction( aArgs.PlayerID, aArgs.CardID, NumCardsToDraw, NumCardsToKeep );
	}
	
	public override string GetPlayerActionName() { return nameof(DrawAndSelectCardsPlayerAction); }
}
