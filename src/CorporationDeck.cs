/*
 * Serialized deck asset that pairs a corporation deck id with a corporation type. Its lookup
 * ignores both fields and reads the global corporation data set instead.
 */
using LorvaTor;
using UnityEngine;

[System.Serializable]
public class CorporationDeck : ScriptableObject
{
    public ECorporationDeckId DeckId;
    public ECorporationType Corporations;

    // Methods
    public TM_CorporationDataInfo GetCorporationDataByType(ECorporationType aCorporationType)
    {
        return GameManager.Instance.DataSet.CorporationDataSet.GetDataInfoByCorporationType(aCorporationType);
    }
}
