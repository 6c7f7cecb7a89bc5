using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Data set used to map VP effects to UI prefabs
/// </summary>
public class VPEffectUIDataSet : ScriptableObject
{
    [Header("Action Prefabs")]
    [SerializeField]
    private List<VictoryPointUIData> m_VictoryPointUIData = new List<VictoryPointUIData>();

    /// <summary>
    /// Retrieves the prefab associated to a given VP effect
    /// </summary>
    /// <param name="aVPEffect">VP effect</param>
    /// <returns>Prefab</returns>
    public GameObject GetPrefabByVPEffect(ECardVPEffect aVPEffect)
    {
        for (int i = 0; i < m_VictoryPointUIData.Count; ++i)
        {
            if (m_VictoryPointUIData[i].VPEffect == aVPEffect)
            {
                return m_VictoryPointUIData[i].VPEffectPrefab;
            }
        }

        return null;
    }
}

[System.Serializable]
public class VictoryPointUIData
{
    public ECardVPEffect VPEffect;
    public GameObject VPEffectPrefab;
}
