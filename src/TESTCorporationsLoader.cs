/*
 * Instantiates one corporation card under the scroll container for each entry in the assigned data
 * set, in list order. Each card is initialized with its corporation type and a null second
 * argument.
 */
using System.Collections.Generic;
using UnityEngine;

public class TESTCorporationsLoader : MonoBehaviour
{
    public TM_CorporationDataSet CorporationDataSet;
    public GameObject CorporationCardPrefab;
    public Transform ScrollContainerPrefab;

    void Awake()
    {
        SetupCorporations(CorporationDataSet.CorporationsDataInfo);
    }

    void SetupCorporations(List<TM_CorporationDataInfo> aCorporationTypes)
    {
        for (int i = 0; i < aCorporationTypes.Count; i++)
        {
            GameObject corp_card = Instantiate(CorporationCardPrefab, ScrollContainerPrefab.transform);
            // The prefab must have a CorporationCard component. Otherwise corpCard is null and
            // Initialize throws.
            CorporationCard corpCard = corp_card.GetComponent<CorporationCard>() as CorporationCard;
            ECorporationType the_card_type = aCorporationTypes[i].CorporationType;
            corpCard.Initialize(the_card_type, null);
        }
    }
}
