/*
 * Decides every choice a computer-controlled Terraforming Mars player makes: which turn action to
 * play, its corporation, which prelude and project cards to keep, which draft cards to take and
 * where plant conversions place greenery tiles. Most choices score candidate PlayerActions with
 * GetAIPoints and pick the highest through the static GetMostOptimalPlayerAction. Normal-level
 * agents mostly pick at random from the game's local random generator instead. Turn-level methods
 * either pass the chosen action to the callback or raise the end-turn event, never both. Board
 * data is read through GameManager.Instance and looked up by the owner's local ID.
 */
using System.Collections.Generic;
using System.Linq;
using TorsaNix.Foundation;
using TorsaNix.Utils;
using RentaBex.WelviNor.Game.Domain.GameState.Events;
using LorvaTor.EltaVio;
using UnityEngine;

public class TM_AIAgent : AiAgent, ITerraformingMarsAgent
{
    public bool HasToPass;
    /// <summary>
    /// Chooses between random and score-based picks in the card selection methods; it is set only
    /// through SetAILevel.
    /// </summary>
    public EAILevel AILevel { get; private set; }

    /// <summary>
    /// Yields null when the owning Player is not a TM_Player, because it uses an 'as' cast.
    /// </summary>
    private TM_Player m_Player
    {
        get { return _Owner as TM_Player; }
    }

    public TM_AIAgent(Player aOwner)
        : base(aOwner)
    {
    }

    /// <summary>
    /// Plays the playable prelude card with the most AI points; when none can be played, the
    /// prelude hand is cleared and the turn ends without calling aCallback.
    /// </summary>
    public void SelectPreludeAction(System.Action<PlayerAction> aCallback)
    {
        TM_PlayerBoardData playerBoardData = GameManager.Instance.Game.GameData.GetPlayerBoardData((m_Player).LocalID);
        PlayerAction bestAction = null;
        float bestActionPoints = float.MinValue;
        foreach (int randomCardId in playerBoardData.HandPreludeCards)
        {
            CardPlayerAction cardPlayerAction = playerBoardData.PlayerActionBank.GetCardPlayerAction(randomCardId);
            if (cardPlayerAction.CanPlayAction())
            {
                float actionPoints = cardPlayerAction.GetAIPoints();
                // The strict comparison means the earliest card among equal scores is kept.
                if (bestActionPoints < actionPoints)
                {
                    bestActionPoints = actionPoints;
                    bestAction = cardPlayerAction;
                }
            }
        }

        if (bestAction != null)
        {
            aCallback(bestAction);
            return;
        }

        playerBoardData.RemoveAllPreludeCardsFromHand();
        TM_Player.RaiseEndTurn(this, new EndTurnArgs()
        {
            Player = m_Player
        });
    }

    /// <summary>
    /// Ends the turn or hands exactly one chosen action to aCallback; a forced corporation action
    /// takes priority over the scored list.
    /// </summary>
    public void SelectAction(System.Action<PlayerAction> aCallback)
    {
        if (m_Player.NbActionsLeft <= 0)
        {
            TM_Player.RaiseEndTurn(this, new EndTurnArgs()
            {
                Player = m_Player
            });
            return;
        }

        // Ends the turn when this player is not the user currently allowed to play and has already
        // spent at least one action this turn, meaning NbActionsLeft is below the per-turn
        // maximum.
        if (GameManager.Instance.Game.GameInfo.UserAllowedToPlayLocalID != (m_Player).LocalID && m_Player.NbActionsLeft < GameManager.Instance.DataSet.MaxNbActionPerTurn)
        {
            TM_Player.RaiseEndTurn(this, new EndTurnArgs()
            {
                Player = m_Player
            });
            return;
        }

        PlayerAction bestAction = GetForcedAction();
        if (bestAction == null)
        {
            bestAction = GetMostOptimalPlayerAction(GetActionsAllowedToPlay(), m_Player.LocalID);
        }
        else
        {
            bestAction.GetAIValue();
        }

        // An EndTurnPlayerAction winning the scoring, or no playable action, ends the turn through
        // the event rather than through the callback.
        if (bestAction == null || bestAction is EndTurnPlayerAction)
        {
            TM_Player.RaiseEndTurn(this, new EndTurnArgs()
            {
                Player = m_Player
            });
            return;
        }

        aCallback(bestAction);
    }

    /// <summary>
    /// Takes at most one queued forced corporation action per call. It is removed from the queue
    /// even when it cannot be played, so an unplayable one is dropped and null is returned.
    /// </summary>
    private PlayerAction GetForcedAction()
    {
        int playerID = GameManager.Instance.Game.GameInfo.GetLocalIDWithPlayer(m_Player);
        TM_PlayerBoardData playerBoardData = GameManager.Instance.Game.GameData.GetPlayerBoardData(playerID);

        if (playerBoardData.ForcedCorporationActions.Count > 0)
        {
            PlayerAction action = playerBoardData.ForcedCorporationActions.First();
            playerBoardData.ForcedCorporationActions.RemoveAt(0);

            if (action.CanPlayAction())
            {
                return action;
            }
        }

        return null;
    }

    /// <summary>
    /// Filters the player's action bank down to the actions whose CanPlayAction currently returns
    /// true.
    /// </summary>
    public List<PlayerAction> GetActionsAllowedToPlay()
    {
        int playerID = GameManager.Instance.Game.GameInfo.GetLocalIDWithPlayer(m_Player);
        TM_PlayerBoardData playerBoardData = GameManager.Instance.Game.GameData.GetPlayerBoardData(playerID);
        return playerBoardData.PlayerActionBank.AvailableActions.Where(pa => pa.CanPlayAction()).ToList();
    }

    public void SetAILevel(EAILevel aAiLevel)
    {
        AILevel = aAiLevel;
    }

    /// <summary>
    /// In a tutorial or custom game a preset corporation is returned as is; otherwise a random one
    /// is drawn, with a debug override on top.
    /// </summary>
    public void SelectCorporation(List<ECorporationType> aAvailableCorporations, System.Action<ECorporationType> aCallback)
    {
        TM_Game game = GameManager.Instance.Game;
        TM_PlayerBoardData ownerPlayerBoardData = game.GameData.GetPlayerBoardData(m_Player.LocalID);
        
        if (TM_TutorialManager.Instance.IsTutorialActive() || game.GameInfo.IsCustomGame)
        {
            if (ownerPlayerBoardData.Corporation != ECorporationType.None)
            {
                aCallback(ownerPlayerBoardData.Corporation);
                return;
            }
        }

        // Removes Beginner from the caller's list itself, so the random draw can never select it.
        aAvailableCorporations.Remove(ECorporationType.Beginner);
        int index = GameManager.Instance.Game.GetRandomGeneratorService().LocalRandom.
            Next(aAvailableCorporations.Count);

        ECorporationType selectedCorporation = aAvailableCorporations[index];

        // When the debug setup editor is enabled, a per-player override indexed by LocalID - 1
        // replaces the random pick unless that override is None.
        if (CoreApplication.Instance.CoreApplicationDelegate.debugToolsParameters?.enableGameSetupEditor == true &&
             DebugGameSetupCheats.initialTopDeckCorporations[m_Player.LocalID - 1] != ECorporationType.None)
        {
               selectedCorporation = DebugGameSetupCheats.initialTopDeckCorporations[m_Player.LocalID - 1];
        }
        
        if (aCallback != null) { aCallback(selectedCorporation); }
    }

    /// <summary>
    /// Always returns exactly two prelude cards for Normal, Difficult and Premium levels, and an
    /// empty list for any other level.
    /// </summary>
    public void SelectPreludeCardsToKeep(List<int> aAvailablePreludeCards, System.Action<List<int>> aCallback)
    {
        List<int> selectedPreludeCards = new List<int>();
        TM_Game game = GameManager.Instance.Game;

        switch (AILevel)
        {
            case EAILevel.Normal:
            {
                System.Random localRandom = game.GetRandomGeneratorService().LocalRandom;
                for (int i = 0; i < 2; i++)
                {
                    // Draws without replacement by removing each pick from the caller's list, so
                    // the second draw cannot repeat the first.
                    int randomIndex = localRandom.Next(0, aAvailablePreludeCards.Count);
                    selectedPreludeCards.Add(aAvailablePreludeCards[randomIndex]);
                    aAvailablePreludeCards.RemoveAt(randomIndex);
                }
            }
                break;
            case EAILevel.Difficult:
            case EAILevel.Premium:
            {
                int localID = game.GameInfo.GetLocalIDWithPlayer(m_Player);
                TM_PlayerBoardData ownerPlayerBoardData = game.GameData.GetPlayerBoardData(localID);

                List<PlayerAction> actionAvailablesToKeep =
                    aAvailablePreludeCards.Select(c => new CardPlayerAction(localID, c, true)).Cast<PlayerAction>().ToList();

                // Greedy selection: the top-scoring card is taken, removed from the candidates,
                // and the remaining cards are scored again for the second pick.
                for (int i = 0; i < 2; i++)
                {
                    CardPlayerAction bestActionRate = (CardPlayerAction) GetMostOptimalPlayerAction(actionAvailablesToKeep, m_Player.LocalID);
                    actionAvailablesToKeep.Remove(bestActionRate);
                    selectedPreludeCards.Add(bestActionRate.CardData.CardId);
                }
            }
                break;
        }
        
        if (aCallback != null) { aCallback(selectedPreludeCards); }
    }

    /// <summary>
    /// Returns the IDs of the offered cards to buy. During player setup, custom non-tutorial games
    /// and tutorial players flagged SkipCardsSelection get an empty list.
    /// </summary>
    public void SelectCardsToKeep(List<int> aAvailableCards, System.Action<List<int>> aCallback)
    {
        List<int> selectedCards = new List<int>();
        TM_Game game = GameManager.Instance.Game;

        if (game.GameFlow.CurrentPhase == EStateMachine.PlayerSetup)
        {
            int playerID = game.GameInfo.GetLocalIDWithPlayer(m_Player);
            if ((game.GameInfo.IsCustomGame && !TM_TutorialManager.Instance.IsTutorialActive()) ||
                (TM_TutorialManager.Instance.IsTutorialActive() && TM_TutorialManager.Instance.CurrentTMTutorial.CustomSetupData.CustomPlayers[playerID - 1].SkipCardsSelection))
            {
                if (aCallback != null) { aCallback(selectedCards); }
                return;
            }
            
        }

        switch (AILevel)
        {
            case EAILevel.Normal:
            {
                System.Random localRandom = game.GetRandomGeneratorService().LocalRandom;
                // The upper bound of Next is exclusive, so with 10 offered cards the Normal agent
                // keeps between 1 and 4.
                int numberOfCardsToKeep = localRandom.Next(1, aAvailableCards.Count / 2);
                for (int i = 1; i <= numberOfCardsToKeep; i++)
                {
                    int randomIndex = localRandom.Next(0, aAvailableCards.Count);
                    selectedCards.Add(aAvailableCards[randomIndex]);
                    aAvailableCards.RemoveAt(randomIndex);
                }
            }
                break;
            case EAILevel.Difficult:
            case EAILevel.Premium:
            {
                int localID = game.GameInfo.GetLocalIDWithPlayer(m_Player);
                TM_PlayerBoardData ownerPlayerBoardData = game.GameData.GetPlayerBoardData(localID);
                List<PlayerAction> actionAvailablesToKeep = aAvailableCards.Select(c => new CardPlayerAction(localID, c)).Cast<PlayerAction>().ToList();

                // Eliminate all cards that can't be played
                for (int i = actionAvailablesToKeep.Count - 1; i >= 0; i--)
                {
                    if (!((CardPlayerAction) actionAvailablesToKeep[i]).CardData.CanFulfillRequirements())
                    {
                        actionAvailablesToKeep.RemoveAt(i);
                    }
                }
                
                // The purchase count is capped both by how many cards meet their requirements and
                // by the affordability estimate from EvaluateCardBuyingLimit.
                int numberOfCardsMaxSelectable = Mathf.Min(actionAvailablesToKeep.Count, EvaluateCardBuyingLimit());
                float minimumValue = ownerPlayerBoardData.PlayerDynamicValues.CardMinimumValue;
                while (selectedCards.Count < numberOfCardsMaxSelectable)
                {
                    CardPlayerAction bestActionRate = (CardPlayerAction)GetMostOptimalPlayerAction(actionAvailablesToKeep, m_Player.LocalID);
                    if (bestActionRate == null)
                    {
                        Debug.LogError("Action is null when only " + selectedCards.Count + " with a maximum of " + numberOfCardsMaxSelectable + " to purchase.");
                    }

                    
                    actionAvailablesToKeep.Remove(bestActionRate);
                    // Each accepted card raises the bar by 3. With a minimum of 2, the first card
                    // needs at least 2 points and the second at least 5; the first card below the
                    // bar ends buying.
                    if (minimumValue > bestActionRate.GetAIPoints()) { break; }
                    
                    selectedCards.Add(bestActionRate.CardData.CardId);
                    minimumValue += 3;
                }
            }
                break;
        }
        
        if (aCallback != null) { aCallback(selectedCards); }
    }

    /// <summary>
    /// Estimates how many cards the player can afford. It adds spendable sources to the MegaCredit
    /// count, divides by 3, caps the result at the corporation's starting MegaCredits during setup,
    /// and then divides by 3 again.
    /// </summary>
    private int EvaluateCardBuyingLimit()
    {
        TM_PlayerBoardData ownerPlayerBoardData = GameManager.Instance.Game.GameData.GetPlayerBoardData(GameManager.Instance.Game.GameInfo.GetLocalIDWithPlayer(m_Player));
        int megaCreditCount = ownerPlayerBoardData.ResourceBank[EResourceType.MegaCredit].Quantity;
        // Special case for Helion -> heat can be used as mega credits to buy cards
        if (ownerPlayerBoardData.Corporation == ECorporationType.Helion)
        {
            megaCreditCount += ownerPlayerBoardData.ResourceBank[EResourceType.Heat].Quantity;
        }
        // Special case Search For Live -> count cities on board = 1 as one mc
        if (ownerPlayerBoardData.UsedCards.Contains((int)ECardName.Search_For_Life))
        {
            megaCreditCount += GameManager.Instance.Game.GameData.BoardData.GetPlacedTiles(GridTileTypeHelper.CityTileTypes).Count;
        }
        // Special case Mining Colony -> Less 5 mc if steel is available
        if (ownerPlayerBoardData.UsedCards.Contains((int)ECardName.Mining_Colony) && ownerPlayerBoardData.ResourceBank[EResourceType.Steel].Quantity > 0)
        {
            megaCreditCount += 5;
        }
        
        // Worked example: 27 MegaCredits gives limitCard 9, and the method returns 9 / 3 = 3.
        int limitCard = megaCreditCount / 3;
        if (GameManager.Instance.Game.GameFlow.CurrentPhase == EStateMachine.PlayerSetup) 
        {
            int startingMC = GameManager.Instance.DataSet.CorporationDataSet.GetDataInfoByCorporationType(ownerPlayerBoardData.Corporation).GetStartingMegaCredits();
            if (limitCard > startingMC)
            {
                limitCard = startingMC;
            }
        }
        
        return limitCard / 3;
    }

    /// <summary>
    /// Returns the tile IDs where the available plants should become greenery. Each chosen tile is
    /// placed on the live board for a moment so that later evaluations see it, and all of them are
    /// removed again before the callback runs.
    /// </summary>
    public void SelectPlantConversion(System.Action<List<int>> aCallback)
    {
        const EResourceType resourceType = EResourceType.Plant;
        int playerID = m_Player.LocalID;
        int conversionCost = GameManager.Instance.Game.GetPlayerConversionCost(playerID, resourceType);
        var resource = GameManager.Instance.Game.GameData.GetPlayerBoardData(playerID).ResourceBank;
        // Integer division: 17 plants at a conversion cost of 8 allow at most 2 greenery tiles.
        int tileCountToRemove = resource.Plant.Quantity / conversionCost;

        TM_GameBoardData gameBoardData = GameManager.Instance.Game.GameData.BoardData;

        List<int> tiles = new List<int>();
        PlaceGreeneryTilePlayerAction tileAction = new PlaceGreeneryTilePlayerAction(playerID);
        for (int i = 0; i < tileCountToRemove; i++)
        {
            // Cached values are reset so that scoring and placement take into account the greenery
            // tiles placed in earlier iterations.
            tileAction.ResetAllCachedValues(true);
            // Stops early when another greenery tile would score zero or less.
            if (tileAction.GetAIPoints() <= 0)
            {
                break;
            }
            
            int placementTile = tileAction.GetActionEvent().TilePlacement.TileID;

            gameBoardData.GetGridElementByID(placementTile).PlaceTile(new TM_GridTileData(EGridTileType.Greenery, playerID));
            tiles.Add(placementTile);
        }

        // Undoes the temporary placements, leaving the board as it was; only the tile IDs leave
        // this method.
        for (int i = 0; i < tiles.Count; i++)
        {
            int tile = tiles[i];
            gameBoardData.GetGridElementByID(tile).RemoveTile();
        }
        
        if (aCallback != null) { aCallback(tiles); }
    }

    /// <summary>
    /// The AI hands its greenery tiles over in SelectPlantConversion, so there is no pending
    /// selection to close here.
    /// </summary>
    public void HandleLastPlantConversion()
    {
    }

    /// <summary>
    /// Adds picks to the event's SelectedCards set while its TurnSelectedCards holds fewer than
    /// aCardCountToSelect. Normal and unknown levels pick uniformly at random and Difficult and
    /// Premium take the highest-scoring card.
    /// </summary>
    public void SelectDraftCard(DraftCardEvent aDraftCardEvent, int aCardCountToSelect)
    {
        HashSet<int> availableCards = aDraftCardEvent.AvailableCards;
        HashSet<int> draftCardCardResults = aDraftCardEvent.SelectedCards;
        string.Format("The amount of available cards ({0}) is lower than the required amount of cards to select ({1})!", availableCards.Count, aCardCountToSelect);

        TM_Game game = GameManager.Instance.Game;

        while (aDraftCardEvent.TurnSelectedCards.Count < aCardCountToSelect)
        {
            int selectedCardId = -1;
            switch (AILevel)
            {
                case EAILevel.Normal:
                default:
                {
                    int randomIndex = GameManager.Instance.Game.GetRandomGeneratorService().LocalRandom.Next(availableCards.Count);
                    // ElementAt walks the hash set in its enumeration order, so the random index
                    // maps to whatever element is at that position.
                    selectedCardId = availableCards.ElementAt(randomIndex);
                }
                    break;
                case EAILevel.Difficult:
                case EAILevel.Premium:
                {
                    selectedCardId = ((CardPlayerAction) GetMostOptimalPlayerAction(availableCards
                                .Select(c => new CardPlayerAction(m_Player.LocalID, c))
                                .Cast<PlayerAction>().ToList(),
                            m_Player.LocalID)).CardData
                        .CardId;
                }
                    break;
            }

            // Adding a card ID that is already in the set leaves the set unchanged.
            draftCardCardResults.Add(selectedCardId);
        }
    }

    /// <summary>
    /// Scores each action once, logs every score, and returns the action with the highest score. It
    /// returns null for an empty list or when every score is at or below -1000.
    /// </summary>
    public static PlayerAction GetMostOptimalPlayerAction(List<PlayerAction> aPlayerActions, int aPlayerID)
    {
        Dictionary<PlayerAction, float> actionPlayerPointDictionary = new Dictionary<PlayerAction, float>();
        foreach (PlayerAction playerAction in aPlayerActions)
        {
            // Keyed by action, so an action appearing twice in the list is scored and counted
            // once; the log line compares this count with the list length.
            actionPlayerPointDictionary[playerAction] = playerAction.GetAIPoints();
        }

        AsmoLogger.Info("AiAgent",
            "Total of " + actionPlayerPointDictionary.Count + " actions can be played (out of " + aPlayerActions.Count + " available actions)");
        foreach (KeyValuePair<PlayerAction, float> keyValuePair in actionPlayerPointDictionary)
        {
            AsmoLogger.Info("AiAgent",
                "     - " + keyValuePair.Key.GetActionNameInfo() + " has "
                + keyValuePair.Value + " points)");
        }
        
        // The -1000 starting score acts as a floor that an action must beat to be chosen.
        var bestAction = new KeyValuePair<PlayerAction, float>(null, -1000);

        foreach (KeyValuePair<PlayerAction, float> keyValuePair in actionPlayerPointDictionary)
        {
            // Strict comparison keeps the earlier-enumerated action among equal scores.
            if (keyValuePair.Value > bestAction.Value)
            {
                bestAction = keyValuePair;
            }
        }

        return bestAction.Key;
    }
}
