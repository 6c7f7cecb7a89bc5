/*
 * Abstract ScriptableObject base for card effects, which create either a player action or a
 * passive effect. Each subclass overrides the creator it uses; calling a creator that is not
 * overridden logs an error and returns null.
 */
using LorvaTor;
using Sirenix.OdinInspector;
using System;
using System.Collections.Generic;
using UnityEngine;
using Newtonsoft.Json;

[Serializable]
public abstract class TM_CardEffect : ScriptableObject, IPlayerActionCreator, IPlayerPassiveEffectCreator
{
	public ECardEffect EffectType;
	public ECardTarget Target;
    [SerializeField] public List<int> RequiredCardIds = new List<int>();
    [HideInInspector] public bool CanBeRemoved = true;
	public bool IgnoreEffectInCount;
	public bool HideInCard;
	[HideInInspector] public bool OverrideActionOrder;
	[HideInInspector] public int ActionPriority;

	public virtual PlayerAction CreatePlayerAction(PlayerActionCreationArgs aArgs)
	{
		Debug.LogErrorFormat("{0} hasn't overridden CreatePlayerAction", GetType().Name);
		return null;
	}

	/// <summary>
	/// This path logs a warning rather than an error; passive-only effects such as
	/// GainOnSpendEffect do not override it and get an empty name.
	/// </summary>
	public virtual string GetPlayerActionName()
	{
		Debug.LogWarningFormat("{0} hasn't overridden GetPlayerActionName", GetType().Name);
		
		return "";
	}

	public virtual PlayerPassiveEffect CreatePassiveEffect(PlayerActionCreationArgs aArgs)
    {
        Debug.LogErrorFormat("{0} hasn't overridden CreatePassiveEffect", GetType().Name);
        return null;
    }
}
