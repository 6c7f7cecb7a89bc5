/*
 * Serializable starting amount and production for one resource, with the type stored as a raw int
 * and mapped back on each read.
 */
using UnityEngine;
using System;
using System.Linq;
using System.Collections.Generic;

[System.Serializable]
public class TM_CorporationStartingResource {
    public int ResourceTypeValue;

    public EResourceType ResourceType {
        get {
            List<EResourceType> allResourceTypes = Enum.GetValues(typeof(EResourceType)).Cast<EResourceType>().ToList();
            if(allResourceTypes.Exists(v => (int)v == ResourceTypeValue)) {
                return allResourceTypes.Find(v => (int)v == ResourceTypeValue);
            }
            // A stored int that matches no member reads as MegaCredit.
            return EResourceType.MegaCredit;
        }
    }
    public int StartingProductionQuantity;
    public int StartingQuantity;

    public TM_CorporationStartingResource(EResourceType aResourceType) {
        ResourceTypeValue = (int)aResourceType;
    }
}
