/*
 * Describes one unlockable extension as a list of condition assets. It is unlocked when the cheat
 * flag is set. Otherwise it must be marked IsProd and every condition must be satisfied, so an
 * empty condition list then counts as unlocked.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace TorsaNix.Store
{

	public class GameExtension : ScriptableObject
	{

		public String ID => _id;
		[SerializeField] private String _id;

		[SerializeField] protected List<ExtensionConditionTrigger> _conditions;

		[SerializeField] public Boolean UnlockedViaCheats;

		[SerializeField] public bool IsProd;

		public Boolean RequirePurchase()
		{
			// Returns true only when an IAP condition exists and the extension is IsProd; the
			// first IAP condition found decides.
			foreach(var element in _conditions)
			{
				if (element is IAPConditionTrigger)
				{
					return IsProd;
				}
			}
			return false;
		}

		public String GetIAPID()
        {
			foreach (var element in _conditions)
			{
				if (element is IAPConditionTrigger)
				{
					return (element as IAPConditionTrigger).GetProductId();
				}
			}
			return null;
        }

		public void SubscribeTriggers()
		{
			foreach (var condition in _conditions)
			{
				condition.Subscribe();
			}
		}

		public void UnsubscribeTriggers()
		{
			foreach (var condition in _conditions)
			{
				condition.Unsubscribe();
			}
		}

		public Boolean IsUnlocked()
		{
			if ( UnlockedViaCheats )
				return true;

			if ( !IsProd )
				return false;

			foreach ( var condition in _conditions )
			{
				if ( !condition.IsSatified( this ) )
					return false;
			}
			return true;
		}
	}
}
