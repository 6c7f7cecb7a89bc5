/*
 * Asset that holds every card, corporation and prelude deck. It offers lookups by id, helpers that
 * turn id lists into deck lists, and a random draw of card ids from a set of decks using the
 * game's random generator service.
 */
using System.Collections.Generic;
using UnityEngine;

public class DeckMap : ScriptableObject
{
    public List<CardDeck> CardDecks = new List<CardDeck>();
    public List<CorporationDeck> CorporationDecks = new List<CorporationDeck>();
    public List<PreludeCardDeck> PreludeDecks = new List<PreludeCardDeck>();


    public CardDeck GetCardDeckById(ECardDeckId aDeckID)
    {
        // Returns the first deck with this id, or null when no deck has it.
        if (CardDecks.Exists(i => i.DeckId == aDeckID))
        {
            return CardDecks.Find(i => i.DeckId == aDeckID);
        }
        return null;

    }

    public CorporationDeck GetCorporationDeckById(ECorporationDeckId aDeckID)
    {
        if (CorporationDecks.Exists(i => i.DeckId == aDeckID))
        {
            return CorporationDecks.Find(x => x.DeckId == aDeckID);
        }
        return null;
    }

    public PreludeCardDeck GetPreludeDeckById(EPreludeCardDeckId aDeckID)
    {
        if (PreludeDecks.Exists(i => i.DeckId == aDeckID))
        {
            return PreludeDecks.Find(i => i.DeckId == aDeckID);
        }
        return null;
    }

    /// <summary>
    /// Creates new List
    /// </summary>
    /// <param name="aCardDeckIds"></param>
    /// <returns></returns>
    public List<PreludeCardDeck> GetUsedPreludeDecks(List<EPreludeCardDeckId> aCardDeckIds)
    {
        // Each id maps to its deck in order; an unknown id adds a null entry, so callers may get
        // nulls in the list.
        List<PreludeCardDeck> cards = new List<PreludeCardDeck>();

        foreach(EPreludeCardDeckId id in aCardDeckIds)
        {
            cards.Add(GetPreludeDeckById(id));
        }

        return cards;
    }

    /// <summary>
    /// Creates new List
    /// </summary>
    /// <param name="aCorporationDeckIds"></param>
    /// <returns></returns>
    public List<CorporationDeck> GetUsedCorporationDecks(List<ECorporationDeckId> aCorporationDeckIds)
    {
        List<CorporationDeck> cards = new List<CorporationDeck>();

        foreach(ECorporationDeckId id in aCorporationDeckIds)
        {
            cards.Add(GetCorporationDeckById(id));
        }

        return cards;
    }

    public List<int> GetCards(List<CardDeck> aUsedDecks, int aNumbCardsToGet)
    {
        List<int> cardIds = new List<int>();

        foreach (CardDeck deck in aUsedDecks)
        {
            // An id that appears in several decks is kept once per deck, so it can be drawn more
            // than once.
            cardIds.AddRange(deck.CardIds);
        }
        // A request below zero or above the pooled count becomes 0 and returns an empty list; with
        // 10 ids pooled, asking for 12 yields none.
        if (aNumbCardsToGet < 0 || aNumbCardsToGet > cardIds.Count)
        {
            aNumbCardsToGet = 0;
        }

        RandomGeneratorService rGameService = GameManager.Instance.Game.GetRandomGeneratorService();

        // The whole pool is shuffled with the generator's LocalRandom, and then the first
        // aNumbCardsToGet ids are taken.
        cardIds.ShuffleRandom<int>(rGameService.LocalRandom);

        return cardIds.GetRange(0, aNumbCardsToGet);
    }

    /// <summary>
    /// Creates new List
    /// </summary>
    /// <returns></returns>
    public List<CardDeck> GetDecksFromCardsUsed(int[] aCardIds)
    {
        // Each card id contributes the first deck that contains it, and each deck is added only
        // once; decks come out in order of first use.
        List<CardDeck> decks = new List<CardDeck>();

        for (int i = 0; i < aCardIds.Length; i++)
        {
            int cardId = aCardIds[i];

            foreach (CardDeck deck in CardDecks)
            {
                //Used when flipping over cards in tutorial.
                if (deck != null && deck.GetCardByCardID(cardId) != null)
                {
                    // The deck is already listed, so the search for this card stops.
                    if (decks.Contains(deck)) break;
                    decks.Add(deck);
                    break;
                }
            }
        }
        return decks;
    }

    /// <summary>
    /// Creates new List
    /// </summary>
    /// <param name="aCardDeckIds"></param>
    /// <returns></returns>
    public List<CardDeck> GetUsedDecks(List<ECardDeckId> aCardDeckIds)
    {
        List<CardDeck> cards = new List<CardDeck>();

        foreach (ECardDeckId id in aCardDeckIds)
        {
            cards.Add(GetCardDeckById(id));
        }

        return cards;
    }

    public string GetDecksUsedString(List<CardDeck> aDecksUsed)
    {
        string text = "";

        foreach (CardDeck deck in aDecksUsed)
        {
            // Decks with ids A and B give "A,B," with a trailing comma; an empty list gives an
            // empty string.
            text += deck.DeckId.ToString() + ",";
        }

        return text;
    }
}
