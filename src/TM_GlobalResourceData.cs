/*
 * Serializable range, initial amount, increase multiplier and bonus list for one global resource,
 * plus the bonus entry type.
 */
using UnityEngine;
using System.Collections.Generic;

[System.Serializable]
public class TM_GlobalResourceData {
	public int MinValue;
	public int MaxValue;
	public int InitialAmount;

	[SerializeField]
	public List<TM_GlobalResourceBonus> Bonuses;

	public int IncreaseMultiplier = 1;
}

[System.Serializable]
public class TM_GlobalResourceBonus {
	public int ResourceValue;
	public EBonusType BonusType;
}
