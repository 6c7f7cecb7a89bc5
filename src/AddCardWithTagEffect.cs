/*
 * Card effect that becomes a draw action for Quantity cards carrying Tag, for the playing player.
 */
using Sirenix.OdinInspector;
using System;
using UnityEngine;
[Serializable]
public class AddCardWithTagEffect : TM_CardEffect
{
	public int Quantity;
	public ETagType Tag;

    public override PlayerAction CreatePlayerAction( PlayerActionCreationArgs aArgs )
    {
        return new DrawCardWithTagPlayerAction( aArgs.PlayerID, Quantity, Tag );
    }
	
	/// <summary>
	/// Reports the type name of the action that CreatePlayerAction builds.
	/// </summary>
	public override string GetPlayerActionName() { return nameof( DrawCardWithTagPlayerAction ); }
}
