/*
 * These debug-menu cheats edit card state: they add cards to a player's hand or clear it, add
 * resources to a card, and rebuild the action deck and discard pile so that only one card with a
 * chosen tag remains. GetPlayerList, GetCardsThatCanHoldResources and GetTagList supply the
 * dropdown parameters named in the attributes. Each cheat that reaches its state change then sets
 * the game's IsReplayDisabled flag. ReplaceCardsInHand and the tag filter call other cheats, so
 * one call can set the flag more than once.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using LorvaTor;


public static class DebugCardCheats
{
    //--------------------------------------------------------------------------
    [DebugAttribute(EDebugCategory.Cards, "Add Card")]
    public static void AddCard([DebugDropdown("GetPlayerList")]int aPlayerID, int aCardID)
    {
        // AddCard itself does not check the ID against the card data set; the ID goes to the hand
        // as given.
        GameManager.Instance.Game.GameData.GetPlayerBoardData(aPlayerID).AddCardsToHand(new List<int> { aCardID });
        // The flag is only ever turned on here; none of these cheats resets it.
        if (!GameManager.Instance.Game.IsReplayDisabled)
        {
            GameManager.Instance.Game.IsReplayDisabled = true;
        }
    }

    //--------------------------------------------------------------------------
    [DebugAttribute(EDebugCategory.Cards, "Clear Player Hand")]
    public static void ClearPlayerHand([DebugDropdown("GetPlayerList")]int aPlayerID)
    {
        GameManager.Instance.Game.GameData.GetPlayerBoardData(aPlayerID).ClearCardsFromHand();
        if (!GameManager.Instance.Game.IsReplayDisabled)
        {
            GameManager.Instance.Game.IsReplayDisabled = true;
        }
    }

    //--------------------------------------------------------------------------
    [DebugAttribute(EDebugCategory.Cards, "Add Card Resource")]
    public static void AddCardResource([DebugDropdown("GetPlayerList")]int aPlayerID, [DebugDropdown("GetCardsThatCanHoldResources")]int aCardID, int aAmount)
    {
        TM_PlayerBoardData playerBoardData = GameManager.Instance.Game.GameData.GetPlayerBoardData(aPlayerID);
        TM_CardData cardData = GameManager.Instance.DataSet.CardDataSet.GetCardById(aCardID);

        // If the card is missing or cannot hold resources, the cheat does nothing and does not set
        // the replay flag.
        if (cardData != null && cardData.CanHoldResource)
        {
            // The resource type comes from the card's data, so the caller picks only the amount,
            // which is passed on unchecked.
            playerBoardData.AddResourceToCard(aCardID, cardData.HeldResource, aAmount);
            if (!GameManager.Instance.Game.IsReplayDisabled)
            {
                GameManager.Instance.Game.IsReplayDisabled = true;
            }
        }
    }

    //--------------------------------------------------------------------------
    static IEnumerable GetPlayerList()
    {
        return GameManager.Instance.Game.GameInfo.GetPlayersLocalIDs();
    }

    //--------------------------------------------------------------------------
    static IEnumerable GetCardsThatCanHoldResources()
    {
        // The dropdown for AddCardResource offers the IDs of every card whose CanHoldResource is
        // set, in data-set order.
        List<TM_CardData> cards = GameManager.Instance.DataSet.CardDataSet.Cards.Where(card => card.CanHoldResource).ToList();

        List<int> cardIdList = new List<int>();
        for(int i = 0; i < cards.Count; i++)
        {
            cardIdList.Add(cards[i].CardId);
        }

        return cardIdList;
    }
    
    //--------------------------------------------------------------------------
    [DebugAttribute(EDebugCategory.Cards, "Add Card From To")]
    static void AddCardFromTo([DebugDropdown("GetPlayerList")]int aPlayerID, bool aToEraseHand, int aFromCardID, int aToCardID)
    {
        TM_PlayerBoardData playerBoardData = GameManager.Instance.Game.GameData.GetPlayerBoardData(aPlayerID);
        // A reversed range returns before the hand is cleared, so nothing changes. An equal range
        // still clears the hand when asked and sets the flag, but adds no card.
        if (aFromCardID > aToCardID)
            return;

        if (aToEraseHand)
            ClearPlayerHand(aPlayerID);

        // The upper bound is exclusive: from 5 to 8 adds cards 5, 6 and 7, one call per card.
        for (int cardID = aFromCardID; cardID < aToCardID; cardID++)
        {
            playerBoardData.AddCardsToHand(new List<int> { cardID });
        }
        if (!GameManager.Instance.Game.IsReplayDisabled)
        {
            GameManager.Instance.Game.IsReplayDisabled = true;
        }
    }

    //--------------------------------------------------------------------------
    [DebugAttribute(EDebugCategory.Cards, "Add Every Card To Hand")]
    static void AddEveryCardToHand([DebugDropdown("GetPlayerList")]int PlayerID)
    {
        // Every card in the data set goes to the hand in a single call.
        List<int> cardIDs = GameManager.Instance.DataSet.CardDataSet.Cards.ConvertAll<int>(x => x.CardId);
        GameManager.Instance.Game.GameData.GetPlayerBoardData(PlayerID).AddCardsToHand(cardIDs);
        if (!GameManager.Instance.Game.IsReplayDisabled)
        {
            GameManager.Instance.Game.IsReplayDisabled = true;
        }
    }

    //--------------------------------------------------------------------------
    [DebugAttribute(EDebugCategory.Cards, "Add Card To Hand Multiple Times")]
    static void AddCardToHandMultipleTimes([DebugDropdown("GetPlayerList")]int playerID, int cardID, int amount)
    {
        // Zero or negative amounts log an error and change nothing; ReplaceCardsInHand relies on
        // this when the hand was empty.
        if (amount <= 0)
        {
            Debug.LogErrorFormat("Cannot add {0} cards to hand, please try a positive amount.", amount);
            return;
        }

        List<int> cardIDs = new List<int>(amount);
        for(int i = 0; i < amount; i++)
        {
            cardIDs.Add(cardID);
        }

        GameManager.Instance.Game.GameData.GetPlayerBoardData(playerID).AddCardsToHand(cardIDs);
        if (!GameManager.Instance.Game.IsReplayDisabled)
        {
            GameManager.Instance.Game.IsReplayDisabled = true;
        }
    }

    //--------------------------------------------------------------------------
    [DebugAttribute(EDebugCategory.Cards, "Replace Cards In Hand")]
    static void ReplaceCardsInHand([DebugDropdown("GetPlayerList")]int playerID, int cardID)
    {
        // The count must be read before the hand is cleared. A hand of 4 cards becomes 4 copies of
        // cardID, while an empty hand stays empty after an error is logged.
        int cardsCount = GameManager.Instance.Game.GameData.GetPlayerBoardData(playerID).HandCards.Count;

        ClearPlayerHand(playerID);
        AddCardToHandMultipleTimes(playerID, cardID, cardsCount);
    }

    //--------------------------------------------------------------------------
    [DebugAttribute(EDebugCategory.Cards, "Leave Only One Card With Tag In Action And Discarded Cards Decks")]
    static void LeaveOnlyOneCardWithTagInActionAndDiscardedCardsDecks([DebugDropdown("GetTagList")]ETagType aTagType)
    {
        // Both loops share this flag, so once a tagged card is kept in the action deck, every
        // tagged card in the discard pile is dropped.
        bool hasBeenFound = false;
        // Both piles are read into these copies before ClearActionAndDiscardedCardsDecks empties
        // them, and are then rebuilt from the copies.
        Stack<int> actionDeckCopy = GameManager.Instance.Game.GameData.GetActionCardsDeckCopy();
        List<int> discardedCardsCopy = GameManager.Instance.Game.GameData.GetDiscardedCardsCopy();
        ClearActionAndDiscardedCardsDecks();

        // Popping from the copy and pushing onto the deck leaves the kept cards in reverse order
        // relative to the copy.
        while (actionDeckCopy.Count > 0)
        {
            int cardId = actionDeckCopy.Pop();
            bool haveTag = GameManager.Instance.DataSet.CardDataSet.GetCardById(cardId).Tags.Contains(aTagType);
            // Every untagged card is kept; of the tagged cards, only the first one met is kept.
            if ((haveTag && !hasBeenFound) || haveTag == false)
            {
                if(haveTag)
                    hasBeenFound = true;
                GameManager.Instance.Game.GameData.ActionCardsDeck.Push(cardId);
            }
        }

        foreach (int cardId in discardedCardsCopy)
        {
            bool haveTag = GameManager.Instance.DataSet.CardDataSet.GetCardById(cardId).Tags.Contains(aTagType);
            if ((haveTag && !hasBeenFound) || haveTag == false)
            {
                if (haveTag)
                    hasBeenFound = true;

                GameManager.Instance.Game.GameData.DiscardedCards.Add(cardId);
            }
        }

        if (!GameManager.Instance.Game.IsReplayDisabled)
        {
            GameManager.Instance.Game.IsReplayDisabled = true;
        }
    }

    //--------------------------------------------------------------------------
    [DebugAttribute(EDebugCategory.Cards, "Clear Action And Discarded Cards Decks")]
    static void ClearActionAndDiscardedCardsDecks()
    {
        GameManager.Instance.Game.GameData.ActionCardsDeck.Clear();
        GameManager.Instance.Game.GameData.DiscardedCards.Clear();

        if (!GameManager.Instance.Game.IsReplayDisabled)
        {
            GameManager.Instance.Game.IsReplayDisabled = true;
        }
    }

    private static IEnumerable GetTagList()
    {
        // Every defined ETagType value becomes a dropdown choice.
        return System.Enum.GetValues(typeof(ETagType)) as ETagType[];
    }
}
