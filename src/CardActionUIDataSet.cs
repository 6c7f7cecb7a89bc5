/*
 * Maps card action types to widget prefabs. A lookup scans the list in order and returns the first
 * match, so later duplicates are ignored, or null when nothing matches.
 */
using System.Collections.Generic;
using UnityEngine;

public class CardActionUIDataSet : ScriptableObject
{
    [Header("Action Prefabs")]
	[SerializeField]
	private List<ActionUIData> m_ActionUIData = new List<ActionUIData>();
    
    public GameObject GetPrefabByRequirementType(ECardAction aCardAction)
    {
        for (int i = 0; i < m_ActionUIData.Count; i++)
        {
            if (m_ActionUIData[i].CardAction == aCardAction)
            {
                return m_ActionUIData[i].CardActionPrefab;
            }
        }

        return null;
    }
}


[System.Serializable]
public class ActionUIData
{
	public ECardAction CardAction;
	public GameObject CardActionPrefab;
}
