/*
 * Inspector-edited table that maps each card effect type to the UI prefab that displays it.
 */
using System.Collections.Generic;
using UnityEngine;

public class CardEffectUIDataSet : ScriptableObject
{
    // Attributes
    [Header("Effects")]
    [SerializeField]
    private List<EffectUIDataSet> m_EffectUIData = new List<EffectUIDataSet>();

    // Methods
    public GameObject GetPrefabForCardEffect(ECardEffect aCardEffect)
    {
        // Linear scan: the first entry with a matching type wins, and a type with no entry yields
        // null, which callers check before spawning.
        for (int i = 0; i < m_EffectUIData.Count; i++)
        {
            if (m_EffectUIData[i].CardEffect == aCardEffect)
            {
                return m_EffectUIData[i].CardEffectPrefab;
            }
        }
        return null;
    }
}

/// <summary>
/// One row of the table; it is serializable so the list can be edited in the inspector.
/// </summary>
[System.Serializable]
public class EffectUIDataSet
{
    public ECardEffect CardEffect;
    public GameObject CardEffectPrefab;
}
