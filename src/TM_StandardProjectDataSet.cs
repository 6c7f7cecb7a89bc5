/*
 * Serializable tables of standard projects, each with a price and a list of resource gains. A
 * lookup by type returns the first entry added for that type, or null if there is none.
 */
using System.Collections.Generic;
using System;
using LorvaTor;
using UnityEngine;

[Serializable]
public class TM_StandardProjectDataSet
{
    public List<TM_StandardProjectDataInfo> StandardProjects = new List<TM_StandardProjectDataInfo>();

    public void AddNewStandardProject(EStandardProject aSPType, int aProjectPrice)
    {
        StandardProjects.Add(new TM_StandardProjectDataInfo(aSPType, aProjectPrice));
    }

    public TM_StandardProjectDataInfo GetStandardProjectDataInfoByType(EStandardProject aStandardProjectType)
    {
        // Find returns null when the type is absent, so callers that read Price need the type to
        // be in the table.
        return StandardProjects.Find(s => s.StandardProject == aStandardProjectType);
    }
}

[Serializable]
public class TM_StandardProjectDataInfo
{
    public EStandardProject StandardProject;
    public int Price;
    /// <summary>
    /// Starts empty. The constructor sets only the type and the price.
    /// </summary>
    public List<TM_StandardProjectResourceGain> StandardProjectResourceGains = new List<TM_StandardProjectResourceGain>();

    public TM_StandardProjectDataInfo(EStandardProject aSPType, int aProjectPrice)
    {
        StandardProject = aSPType;
        Price = aProjectPrice;
    }
}

[Serializable]
public class TM_StandardProjectResourceGain
{
    public EResourceType ResourceType;
    public int Quantity;
    public bool IsProductionQuantity;
}
