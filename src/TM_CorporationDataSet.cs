/*
 * Asset listing corporation data, with lookup by type and expansion of decks into the corporations
 * they contain.
 */
using System.Collections.Generic;
using LorvaTor;
using RentaBex.WelviNor.Plugin.Domain.GameState;
using System;
using UnityEngine;

public class TM_CorporationDataSet : ScriptableObject {
    public List<TM_CorporationDataInfo> CorporationsDataInfo = new List<TM_CorporationDataInfo>();

    public TM_CorporationDataInfo GetDataInfoByCorporationType(ECorporationType aCorporation) {
        // Compares through the CorporationType property, so an entry whose stored int has no
        // member matches Beginner. Returns the first match or null.
        return CorporationsDataInfo.Find(c => c.CorporationType == aCorporation);
    }

    public List<ECorporationType> GetCorporations(List<CorporationDeck> aCorporationDecks) {
        List<ECorporationType> corporations = new List<ECorporationType>();

        Array allCorporations = Enum.GetValues(typeof(ECorporationType));

        // Output follows deck order, then enum order within each deck. A corporation in two decks
        // appears twice, and an empty deck list gives an empty result.
        for(int i = 0; i < aCorporationDecks.Count; i++) {
            CorporationDeck corporationDeck = aCorporationDecks[i];

            for(int j = 0; j < allCorporations.Length; j++) {
                ECorporationType corporation = (ECorporationType)allCorporations.GetValue(j);

                if(BitMaskHelper.HasOffsetFlag(corporationDeck.Corporations, corporation)) {
                    corporations.Add(corporation);
                }
            }
        }

        return corporations;
    }
}
