/*
 * Asset listing card data, with lookups by id, color or predicate within a given id list.
 */
using System.Collections.Generic;
using System;
using UnityEngine;

public class TM_CardDataSet : ScriptableObject {
    [SerializeField]
    public List<TM_CardData> Cards = new List<TM_CardData>();

    public TM_CardData GetCardById(int aCardId) {
        // Returns the first card with that id, or null.
        return Cards.Find(x => (x.CardId == aCardId));
    }

    /// <summary>
    /// Results follow the order of Cards, not of aCardIds. Unknown ids are skipped, and each card
    /// appears at most once.
    /// </summary>
    public List<TM_CardData> GetCardByIds(List<int> aCardIds) {
        return Cards.FindAll(x => aCardIds.Contains(x.CardId));
    }

    public List<TM_CardData> GetCardsByColor(List<int> ids, ECardColor CardColor) {
        return GetCardByIds(ids).FindAll(x => (x.Color == CardColor));
    }

    public List<TM_CardData> GetCardsByColor(List<int> ids, List<ECardColor> CardColors) {
        return GetCardByIds(ids).FindAll(x => CardColors.Contains(x.Color));
    }

    public List<TM_CardData> GetCardsByCondition(List<int> ids, Predicate<TM_CardData> match) {
        return GetCardByIds(ids).FindAll(match);
    }
}
