/*
 * Asset mapping each card requirement kind to the prefab that draws it. The lookup scans the list
 * in order, returns the first match, and gives null when nothing matches.
 */
using System.Collections.Generic;
using UnityEngine;

public class CardRequirementEffectUIDataSet : ScriptableObject
{
    [SerializeField]
    private List<CardRequirementEffectUIData> m_CardRequirementEffectUIData = new List<CardRequirementEffectUIData>();


    public GameObject GetCardRequirementPrefabByRequirement(ECardRequirement aCardRequirement)
    {
        for (var i = 0; i < m_CardRequirementEffectUIData.Count; i++)
        {
            if (m_CardRequirementEffectUIData[i].CardRequirement == aCardRequirement)
            {
                return m_CardRequirementEffectUIData[i].CardRequirementPrefab;
            }
        }

        return null;
    }
}
