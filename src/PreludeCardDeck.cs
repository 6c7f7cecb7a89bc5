/*
 * Lists a prelude deck's card IDs; card data comes from GameManager's prelude data set, for any ID
 * given.
 */
using System.Collections.Generic;
using UnityEngine;

[System.Serializable]
public class PreludeCardDeck : ScriptableObject
{
    public EPreludeCardDeckId DeckId;
    public List<int> CardIds = new List<int>();

    public TM_CardData GetCardByCardID(int aCardId)
    {
        return GameManager.Instance.DataSet.PreludePhaseCardDataSet.GetCardById(aCardId);
    }
}
