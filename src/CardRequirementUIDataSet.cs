using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// A data set that contains the data a card requirement needs to configure its UI.
/// </summary>
public class CardRequirementUIDataSet : ScriptableObject
{
    [Header("Requirement Prefabs")]
    [SerializeField]
    private List<RequirementUIData> m_RequirementUIData = new List<RequirementUIData>();

    /// <summary>
    /// Linear search that returns the first match, so a later duplicate entry for the same type is
    /// ignored.
    /// </summary>
    public GameObject GetPrefabByRequirementType(ECardRequirement aCardRequirement)
    {
        for (int i = 0; i < m_RequirementUIData.Count; i++)
        {
            if (m_RequirementUIData[i].CardRequirement == aCardRequirement)
            {
                return m_RequirementUIData[i].CardRequirementPrefab;
            }
        }

        // Null means no mapping; callers log this and skip it.
        return null;
    }
}

/// <summary>
/// A requirement UI data that indicates what prefab the card requirement needs to instantiate on a card.
/// </summary>
[System.Serializable]
public class RequirementUIData
{
    public ECardRequirement CardRequirement;
    public GameObject CardRequirementPrefab;
}
