/*
 * Works like a fixed increase, except that it is always playable and costs no resources.
 */
using System.Collections.Generic;
using RentaBex.WelviNor.Game.Domain;
using RentaBex.WelviNor.Game.Domain.GameState.Events;
using LorvaTor;
using LorvaTor.Audio;

public class IncreaseResourcePlayerSelectionPlayerAction : IncreaseResourcePlayerAction
{
	public IncreaseResourcePlayerSelectionPlayerAction(int aPlayerID, EResourceType aResourceType, bool aIsProdResource, int aQuantity) : base(aPlayerID, aResourceType, aIsProdResource, aQuantity)
	{
	}

	protected override bool EvaluateCanPlayActionSpecific()
	{
		return true;
	}

	protected override Dictionary<TM_ResourceData, int> EvaluateResourcesCost()
	{
		// An empty dictionary means no resources are charged.
		return new Dictionary<TM_ResourceData, int>();
	}
}
