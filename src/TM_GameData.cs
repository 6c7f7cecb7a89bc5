/*
 * Holds the changing state of one game: the generation counter, the three global parameters, the
 * board, awards, milestones, per-player boards keyed by player ID, and the card and corporation
 * decks. The data-set constructor builds all of this from a TM_GameDataSet and the game info. The
 * parameterless constructor followed by Copy produces a second object, copying each part through
 * its own Copy, Clone or a new collection. Action cards are kept in a stack whose top is drawn
 * first. Discarded cards go to DiscardedCards, and PeekActionCards shuffles them under the
 * remaining deck when it runs short. Shuffles draw from the game's SynchronizedRandom, and debug
 * setup options can force chosen cards and corporations to the top.
 */
using System.Collections.Generic;
using System.Linq;
using TorsaNix.Foundation;
using TorsaNix.Utils;
using TorsaNix.Utils.Extensions;
using LorvaTor;
using UnityEngine;


public class TM_GameData : BaseData
{
    public int GenerationLevel;
    public int MCreditEarnedPerAdjacentWaterTile;
    public int CardPurchaseCost;
    public int SellPatentCost;
    /// <summary>
    /// Raised by IncrementGenerationLevel with the new level, and only when the increment is not
    /// zero.
    /// </summary>
    public event System.Action<int> OnGenerationLevelChanged;

    public TM_GlobalParameterData OceanLevel;
    public TM_GlobalParameterData OxygenLevel;
    public TM_GlobalParameterData TemperatureLevel;

    public TM_GameBoardData BoardData;
    public TM_AwardsData AwardsData;
    public TM_MilestonesData MilestonesData;

    /// <summary>
    /// The top of the stack is the next card drawn. SetActionCards fills it and RebuildFromDiscard
    /// replaces it.
    /// </summary>
    public Stack<int> ActionCardsDeck = new Stack<int>();
    public Stack<int> PreludeCardsDeck = new Stack<int>();
    /// <summary>
    /// SetCorporations fills this queue in round-robin order across groups, and DrawCorporations
    /// takes from the front.
    /// </summary>
    public Queue<ECorporationType> Corporations = new Queue<ECorporationType>();

    // used to collect discarded cards until the shuffling of a new deck.
    public List<int> DiscardedCards = new List<int>();

    /// <summary>
    /// Keyed by player local ID. InitializeAllPlayerDatas replaces the whole dictionary.
    /// </summary>
    public Dictionary<int, TM_PlayerBoardData> PlayerBoardData;

    protected override BaseData Copy()
    {
        // The parameterless constructor creates the empty PlayerBoardData dictionary, which
        // Copy(TM_GameData) then calls DeepCopy on.
        TM_GameData data = new TM_GameData();
        data.Copy(this);
        return data;
    }

    ///////////////////////////////////////////////////////////////////////////////


    public void Copy(TM_GameData aSource)
    {
        GenerationLevel = aSource.GenerationLevel;
        MCreditEarnedPerAdjacentWaterTile = aSource.MCreditEarnedPerAdjacentWaterTile;
        CardPurchaseCost = aSource.CardPurchaseCost;
        SellPatentCost = aSource.SellPatentCost;

        OceanLevel = aSource.OceanLevel.Copy<TM_GlobalParameterData>();
        OxygenLevel = aSource.OxygenLevel.Copy<TM_GlobalParameterData>();
        TemperatureLevel = aSource.TemperatureLevel.Copy<TM_GlobalParameterData>();

        BoardData = aSource.BoardData.Copy<TM_GameBoardData>();
        AwardsData = aSource.AwardsData.Copy<TM_AwardsData>();
        MilestonesData = aSource.MilestonesData.Copy<TM_MilestonesData>();

        ActionCardsDeck = aSource.ActionCardsDeck.Clone();
        PreludeCardsDeck = aSource.PreludeCardsDeck.Clone();
        // The queue and the list are rebuilt from the source's elements, so a later Enqueue,
        // Dequeue or Add on the copy leaves the source's collections unchanged.
        Corporations = new Queue<ECorporationType>(aSource.Corporations);
        DiscardedCards = new List<int>(aSource.DiscardedCards);

        PlayerBoardData.DeepCopy(aSource.PlayerBoardData);

        // Delegates are immutable, so the copy starts with the same subscribers, but a later += or
        // -= on either object does not affect the other.
        OnGenerationLevelChanged = aSource.OnGenerationLevelChanged;
    }

    public TM_GameData()
    {
        PlayerBoardData = new Dictionary<int, TM_PlayerBoardData>();
    }

    public TM_GameData(TM_GameDataSet aDataSet, TM_GameInfo gameInfo)
    {
        AsmoLogger.Info("GameData", "Creating TM_GameData");

        SellPatentCost = aDataSet.InitializationDataSet.SellPatentCost;
        CardPurchaseCost = aDataSet.InitializationDataSet.CardPurchaseCost;
        GenerationLevel = aDataSet.InitialGenerationLevel;
        MCreditEarnedPerAdjacentWaterTile = aDataSet.MCreditEarnedPerAdjacentWaterTile;

        OceanLevel = new TM_GlobalParameterData(EGlobalParameter.OceanLevel, aDataSet.OceanData);
        OxygenLevel = new TM_GlobalParameterData(EGlobalParameter.OxygenLevel, aDataSet.OxygenData);
        TemperatureLevel = new TM_GlobalParameterData(EGlobalParameter.TemperatureLevel, aDataSet.TemperatureData);

        // BoardDataSets is indexed by the integer value of the board type, so its order must
        // follow EBoardType.
        TM_BoardDataSet boardDataSet = aDataSet.BoardDataSets[(int)gameInfo.BoardType];
        BoardData = new TM_GameBoardData(boardDataSet);
        BoardData.BoardType = gameInfo.BoardType;
    
        // The number of awards comes from the count of this board's award costs, and the number of
        // milestones from the count of its milestone costs.
        AwardsData = new TM_AwardsData(aDataSet.GetAchievementsDataInfo(gameInfo.BoardType).AwardCosts.Count,
            aDataSet.GetAchievementsDataInfo(gameInfo.BoardType).FirstAwardScoreValue,
            aDataSet.GetAchievementsDataInfo(gameInfo.BoardType).SecondAwardScoreValue);

        MilestonesData = new TM_MilestonesData(aDataSet.GetAchievementsDataInfo(gameInfo.BoardType).MilestoneCosts.Count,
            aDataSet.GetAchievementsDataInfo(gameInfo.BoardType).MilestoneScoreValue,
            aDataSet.GetAchievementsDataInfo(gameInfo.BoardType).MilestonesRequirements);

        // MUST be LAST before all other "Initialize" method calls otherwise data will not exist and application will crash.
        InitializeAllPlayerDatas(aDataSet.ProductionLimits, gameInfo.GetPlayersLocalIDs());
    }

    public TM_GlobalParameterData GetGlobalParameterData(EGlobalParameter aGlobalParameterType)
    {
        switch (aGlobalParameterType)
        {
            case EGlobalParameter.TemperatureLevel:
                return TemperatureLevel;
            case EGlobalParameter.OxygenLevel:
                return OxygenLevel;
            case EGlobalParameter.OceanLevel:
                return OceanLevel;
        }

        // Any other enum value is logged and returns null, so callers receive null rather than an
        // exception.
        AsmoLogger.Error("TM_GameData", "Global parameter of type " + aGlobalParameterType.ToString() + " is not handled in function GetGlobalParameterData of TM_GameData.cs.");
        return null;
    }

    public void InitializeAllPlayerDatas(List<TM_PlayerResourceLimit> aProductionLimits, List<int> aPlayersLocalIDs)
    {
        // A new dictionary drops any players from before. A repeated ID in aPlayersLocalIDs
        // overwrites the earlier entry instead of throwing, because the indexer is used rather
        // than Add.
        PlayerBoardData = new Dictionary<int, TM_PlayerBoardData>();

        AsmoLogger.Info("GameData", "Creating all TM_PlayerBoardData");

        for (int i = 0; i < aPlayersLocalIDs.Count; ++i)
        {
            AsmoLogger.Info("GameData", "Creating TM_PlayerBoardData for player " + aPlayersLocalIDs[i]);
            // Every player receives the same aProductionLimits list.
            PlayerBoardData[aPlayersLocalIDs[i]] = new TM_PlayerBoardData(aPlayersLocalIDs[i], aProductionLimits);
        }
    }

    public TM_PlayerBoardData GetPlayerBoardData(int aPlayerID)
    {
        // An ID with no entry makes the indexer throw KeyNotFoundException.
        return PlayerBoardData[aPlayerID];
    }

    public void IncrementGenerationLevel(int aIncrementValue = 1)
    {
        // A zero step leaves the level unchanged and raises no event. Negative steps are applied
        // and do raise the event.
        if (aIncrementValue == 0)
            return;

        GenerationLevel += aIncrementValue;

        AsmoLogger.Info("GameData", $"Increment Generation to {GenerationLevel}");

        if (OnGenerationLevelChanged != null)
        {
            OnGenerationLevelChanged(GenerationLevel);
        }
    }
    
    public float GetGlobalParameterCompletionPercentage()
    {
        // Adds the whole steps taken by all three parameters and compares them with the steps all
        // three allow, so the result is a fraction, not a percent. For example, ocean 3 of 9,
        // temperature 5 of 19 and oxygen 7 of 14 give 15 / 42 ≈ 0.36.
        float currentGlobalParameterValue = OceanLevel.GetNumberOfIncreases() + TemperatureLevel.GetNumberOfIncreases() + OxygenLevel.GetNumberOfIncreases();
        float maxGlobalParameterValue = OceanLevel.GetMaxNumberOfIncreases() + TemperatureLevel.GetMaxNumberOfIncreases() + OxygenLevel.GetMaxNumberOfIncreases();
        
        // Raising a zero total to 1 avoids a division by zero when no parameter allows any
        // increase.
        if (maxGlobalParameterValue < 1)
        {
            maxGlobalParameterValue = 1;
        }

        return (currentGlobalParameterValue / maxGlobalParameterValue);
    }

    public bool IsFullyTerraformed()
    {
        return OceanLevel.HasReachedMaxValue() && TemperatureLevel.HasReachedMaxValue() && OxygenLevel.HasReachedMaxValue();
    }

    public int GetMCBonusFromAdjacentWaterTiles(HexagonalBoardTile aTile)
    {
        // Counts the slots that GetTileSlotsInRange returns for this tile's ID and the water tile
        // types, and multiplies by the per-tile reward. With two such slots at 2 per tile, the
        // result is 4.
        return BoardData
            .GetTileSlotsInRange(aTile.BoardTileID, GridTileTypeHelper.WaterTileTypes)
            .Count() * MCreditEarnedPerAdjacentWaterTile;
    }

    public void SetActionCards(List<CardDeck> aActionCardDecks, List<int> aCardsToAvoid = null)
    {
        // Every deck is merged into one list of IDs before a single shuffle, so cards from
        // different decks end up mixed.
        var cardIds = new List<int>();
        foreach (var deck in aActionCardDecks)
        {
            cardIds.AddRange(deck.CardIds);
        }
        RandomGeneratorService randomService = GameManager.Instance.Game.GetRandomGeneratorService();
        cardIds.ShuffleRandom(randomService.SynchronizedRandom);

        // move top deck cards to the final stack.
        if (CoreApplication.Instance.CoreApplicationDelegate.debugToolsParameters?.enableGameSetupEditor ?? false)
        {
            // Debug IDs are removed from the shuffled list and appended in reverse order. Because
            // the last pushed ID ends on top, the first entry of initialTopDeckCards is drawn
            // first: [A, B] becomes …, B, A, with A on top.
            var debugCardIds = new List<int>();
            debugCardIds.AddRangeUnique(DebugGameSetupCheats.initialTopDeckCards);
            debugCardIds.Reverse();
            cardIds.RemoveAll(x => debugCardIds.Contains(x)); ;
            cardIds.AddRange(debugCardIds);
        }

        // Pushing in list order puts the last ID of cardIds on top.
        ActionCardsDeck = new Stack<int>(cardIds.Count);
        foreach (var cardId in cardIds)
        {
            // IDs in aCardsToAvoid are left out, including any debug top-deck card listed there.
            if (aCardsToAvoid == null || !aCardsToAvoid.Contains(cardId))
            {
                ActionCardsDeck.Push(cardId);
            }
        }
    }

    private void RebuildFromDiscard()
    {
        // Needs the running game's HUD, because the shuffle is logged and announced before the
        // deck changes.
        GameManager.Instance.Game.HUD.GameOptions.PlayerLoggerMenu.LogCardsShuffle();
        GameManager.Instance.Game.HUD.DisplayReshuffleNotification();
        // Dirty fix for the random not being the same on both clients
        DiscardedCards.Sort();
        RandomGeneratorService randomService = GameManager.Instance.Game.GetRandomGeneratorService();
        // The list was just sorted, so the shuffle result depends on which cards were discarded
        // and on the random state, not on the order in which they were discarded.
        DiscardedCards.ShuffleRandom(randomService.SynchronizedRandom);
        // then pop remaining cards from the deck on top of the discarded ones
        int remaining = ActionCardsDeck.Count;
        // Discards are pushed first so they sit under the old deck. For example, an old deck of 7
        // (top) and 3 with shuffled discards 5, 9 gives a new deck reading 7, 3, 9, 5 from the
        // top.
        Stack<int> cardStack = new Stack<int>(DiscardedCards.Count + remaining);
        foreach (var discarded in DiscardedCards)
        {
            // A duplicate is logged but still pushed.
            if (cardStack.Contains(discarded))
            {
                AsmoLogger.Error("BugTracking", $"A card pushed in the new deck from discarded cards is already in it.(Card {discarded})");
            }
            cardStack.Push(discarded);
        }
        // Stack.ElementAt counts from the top, so walking from remaining - 1 down to 0 pushes the
        // old bottom card first and keeps the old deck in its order on top.
        for (int i = remaining - 1; i >= 0; i--)
        {
            int toPush = ActionCardsDeck.ElementAt(i);
            if (cardStack.Contains(toPush))
            {
                AsmoLogger.Error("BugTracking", $"A card pushed in the new deck from old deck is already in it.(Card {toPush})");
            }
            cardStack.Push(toPush);
        }
        
        // the new deck is the one we shuffled.
        ActionCardsDeck = cardStack;
        // Clearing the discards after the rebuild keeps CountRemaningActionCard from counting
        // those cards twice.
        DiscardedCards.Clear();
    }

    public void DiscardActionCards(List<int> aCardIds)
    {
        foreach (var cardId in aCardIds)
        {
            // Both checks only log. The card is added to the discard pile either way.
            if (DiscardedCards.Contains(cardId))
            {
                AsmoLogger.Error("BugTracking", $"A card drawn has already been discarded in this game.(Card {cardId})");
            }
            if (ActionCardsDeck.Contains(cardId))
            {
                AsmoLogger.Error("BugTracking", $"A card drawn is in the deck.(Card {cardId})");
            }
            DiscardedCards.Add(cardId);
        }
    }

    public void SetCorporations(List<CorporationDeck> aCorporationDecks, ECorporationDeckId aHighlightDrawCorporation)
    {
        Corporations = new Queue<ECorporationType>();
        var parallelCorporations = new List<List<ECorporationType>>();
        foreach (var deck in aCorporationDecks)
        {
            List<ECorporationType> sharedCorporations;
            // The first deck always opens a group, and a deck whose DeckId equals
            // aHighlightDrawCorporation opens a new group of its own. Every other deck is merged
            // into the first group, skipping corporations already in it.
            if (deck.DeckId == aHighlightDrawCorporation || parallelCorporations.Count == 0)
            {
                sharedCorporations = new List<ECorporationType>();
                parallelCorporations.Add(sharedCorporations);
            }
            else
            {
                sharedCorporations = parallelCorporations.First();
            }
            var corporationDataSet = GameManager.Instance.DataSet.CorporationDataSet;
            var deckList = new List<CorporationDeck>();
            deckList.Add(deck);
            var corporations = corporationDataSet.GetCorporations(deckList);
            foreach(var ct in corporations) {
                if (!sharedCorporations.Contains(ct)) {
                    sharedCorporations.Add(ct);
                }
            }
        }

        RandomGeneratorService randomService = GameManager.Instance.Game.GetRandomGeneratorService();
        var debugCheats = CoreApplication.Instance.CoreApplicationDelegate.debugToolsParameters;
        if (debugCheats != null && debugCheats.enableGameSetupEditor)
        {
            // Restarts the cheat index that DrawCorporations reads and advances.
            DebugGameSetupCheats.corporationDrawCount = 0;
        }

        foreach(var corpList in parallelCorporations) {
            if (debugCheats != null && debugCheats.enableGameSetupEditor) {
                // Debug corporations are removed from the groups, so they come out only through
                // the cheat draws.
                corpList.RemoveAll(x => DebugGameSetupCheats.initialTopDeckCorporations.Contains(x));
            }
            corpList.ShuffleRandom(randomService.SynchronizedRandom);
        }
        // move top deck cards to the final stack.
        while(parallelCorporations.Count > 0) {
            // Each pass takes the front corporation of every group and then drops the groups that
            // are now empty, so the groups interleave until the shorter ones run out. Groups [a,
            // b, c] and [x] give a, x, b, c.
            foreach(var corpList in parallelCorporations) {
                ECorporationType type = corpList.RemoveFirst();
                Corporations.Enqueue(type);
            }
            for (int i = parallelCorporations.Count -1; i >= 0; i--)
            {
                if (parallelCorporations[i].Count == 0) {
                    parallelCorporations.RemoveAt(i);
                }
            }
        }
    }


    public List<ECorporationType> DrawCorporations(int aAmount)
    {
        List<ECorporationType> corporations = new List<ECorporationType>();

        var debugCheats = CoreApplication.Instance.CoreApplicationDelegate.debugToolsParameters;
        if (debugCheats != null && debugCheats.enableGameSetupEditor)
        {
            // Indexes by the draw count, so the debug list needs an entry for every draw. None
            // entries fall back to the normal deck.
            var cheatcorp = DebugGameSetupCheats.initialTopDeckCorporations[DebugGameSetupCheats.corporationDrawCount];
            if (aAmount > 0 && cheatcorp != ECorporationType.None) {
                corporations.Add(cheatcorp);
                --aAmount;
            }
            // The index advances on every debug call, even when its entry is None or aAmount is 0.
            DebugGameSetupCheats.corporationDrawCount++;
        }
        
        for (int i = 0; i < aAmount; i++)
        {
            // Queue.Dequeue throws InvalidOperationException once the queue is empty, so aAmount
            // must not exceed the corporations left.
            corporations.Add(Corporations.Dequeue());
        }
        
        return corporations;
    }

    /// <summary>
    /// Draws from the top of the deck; the same cards PeekActionCards shows.
    /// </summary>
    public List<int> DrawActionCards(int aAmount)
    {
        List<int> cards = PeekActionCards(aAmount);
        for (int i = 0; i < cards.Count; i++)
        {
            // Pops exactly as many cards as were peeked, which can be fewer than aAmount.
            ActionCardsDeck.Pop();
        }
        return cards;
    }

    /// <summary>
    /// The top cards of the deck, left in it. When fewer remain than asked for, the discard pile
    /// is first shuffled back under them; fewer cards are returned only if both run out.
    /// </summary>
    public List<int> PeekActionCards(int aAmount)
    {
        // A rebuild happens only when the deck is short and there are discards, so even a peek can
        // reshuffle the deck.
        if (ActionCardsDeck.Count < aAmount && DiscardedCards.Count > 0)
        {
            RebuildFromDiscard();
        }
        // Enumerating a Stack starts at the top, so Take returns the next cards in draw order.
        return ActionCardsDeck.Take(aAmount).ToList();
    }

    public List<int> DrawPreludeCards(int aAmount)
    {
        List<int> cards = new List<int>();
        // Stops when the prelude deck is empty. Unlike action cards, prelude cards have no discard
        // pile to refill the deck.
        for (int i = 0; i < aAmount && PreludeCardsDeck.Count > 0; i++)
        {
            cards.Add(PreludeCardsDeck.Pop());
        }
        return cards;
    }

    public Stack<int> GetActionCardsDeckCopy()
    {
        return ActionCardsDeck.Clone();
    }

    public List<int> GetDiscardedCardsCopy()
    {
        return new List<int>(DiscardedCards);
    }

    public int CountRemaningActionCard()
    {
        // Includes discards, since PeekActionCards can shuffle them back into the deck.
        return ActionCardsDeck.Count + DiscardedCards.Count;
    }

    public void SetPreludeCards(List<PreludeCardDeck> aPreludeCardDecks)
    {
        var cardIds = new List<int>();
        foreach (var deck in aPreludeCardDecks)
        {
            cardIds.AddRange(deck.CardIds);
        }
        RandomGeneratorService randomService = GameManager.Instance.Game.GetRandomGeneratorService();
        cardIds.ShuffleRandom(randomService.SynchronizedRandom);

        // move top deck cards to the final stack.
        if (CoreApplication.Instance.CoreApplicationDelegate.debugToolsParameters?.enableGameSetupEditor ?? false)
        {
            // The same top-deck debug handling as SetActionCards, so the first entry of
            // initialTopDeckPreludeCards ends on top.
            var debugCardIds = new List<int>();
            debugCardIds.AddRangeUnique(DebugGameSetupCheats.initialTopDeckPreludeCards);
            debugCardIds.Reverse();
            cardIds.RemoveAll(x => debugCardIds.Contains(x)); ;
            cardIds.AddRange(debugCardIds);
        }

        // Unlike SetActionCards, no IDs are filtered out before pushing.
        PreludeCardsDeck = new Stack<int>(cardIds.Count);
        foreach (var cardId in cardIds)
        {
            PreludeCardsDeck.Push(cardId);
        }
    }
};
