/*
 * Asset holding a deck id and its card ids; GetCardByCardID resolves any id through the global
 * card data set.
 */
using System.Collections.Generic;
using UnityEngine;
using LorvaTor;

[System.Serializable]
public class CardDeck : ScriptableObject
{
    public ECardDeckId DeckId;
    public List<int> CardIds = new List<int>(); // Ids to the cards

    public TM_CardData GetCardByCardID(int aCardId)
    {
        return MonoSingleton<GameManager>.Instance.DataSet.CardDataSet.GetCardById(aCardId);
    }
}
