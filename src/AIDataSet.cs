/*
 * Pairs each AI level with its values data set inside an asset and looks up the set for a given
 * level.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class AIDataSet : ScriptableObject
{
	[Serializable]
	public class AIDataSetKeyValue
	{
		public EAILevel AILevel;
		public AIValuesDataSet ValuesDataSet;
	}

	public List<AIDataSetKeyValue> ValuesDataSet = new List<AIDataSetKeyValue>();

	/// <summary>
	/// Scans the list in order and returns the first matching entry's set, so later duplicates are
	/// ignored; null comes back when no level matches or the list is empty.
	/// </summary>
	public AIValuesDataSet GetAIValuesDataSetByAIType(EAILevel aAILevel)
	{
		AIValuesDataSet returnValue = null;

		for (int i = 0; i < ValuesDataSet.Count; i++)
		{
			if (ValuesDataSet[i].AILevel == aAILevel)
			{
				returnValue = ValuesDataSet[i].ValuesDataSet;
				break;
			}
		}
		return returnValue;
	}

}
