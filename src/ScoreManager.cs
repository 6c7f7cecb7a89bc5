/*
 * Computes end-of-game scores for all players and the local player's rank. The constructor takes
 * the data and info from the game and hands CalculateAllPlayersScore to a CachedValue, which
 * GetPlayerScores and GetMyRank read through. The calculation first builds an award table for
 * every purchased award. It then scores each player from terraforming rating, greeneries next to
 * cities, owned greeneries, milestones, awards from that table and victory points. Scoring a human
 * player can also unlock achievements and set board flags in user data, so calculating has side
 * effects beyond the returned list.
 */
using System.Collections;
using System.Collections.Generic;

using System.Linq;
using Eppy;
using LorvaTor.AchievementModule;


/// This class handles all scores calculation
public class ScoreManager
{


    /// <summary>
    /// Each greenery a player placed adds this many points, and the same value is stored per tile
    /// in GreeneriesScore.
    /// </summary>
    private const int POINT_PER_GREENERY = 1;


    private TM_GameData m_GameData;
    private TM_GameInfo m_GameInfo;
    private CachedValue<List<PlayerScoreData>> m_CachedPlayerScores;
    /// <summary>
    /// Keyed by the pair (award, player local ID) and filled by CalculateAwardPlayerScores.
    /// GetAwardScore reads it and treats a missing pair as 0. It stays null until
    /// CalculatePurchasedAwardsScore creates it.
    /// </summary>
    private Dictionary<KeyValuePair<EAwardType, int>, int> m_AwardPlayerScores;

    
    public ScoreManager(TM_Game aGame)
    {
        m_GameData = aGame.GameData;
        m_GameInfo = aGame.GameInfo;

        // Only the method group is passed here, so no score is computed at construction time.
        m_CachedPlayerScores = new CachedValue<List<PlayerScoreData>>(this.CalculateAllPlayersScore);
    }


    /// Returns the cached version or calculates the scores otherwise.
    public List<PlayerScoreData> GetPlayerScores()
    {
        return m_CachedPlayerScores.GetSetValue();
    }

    /// Returns the rank of the current player. Starts at 1.
    public int GetMyRank()
    {
        // Each tuple starts as (player local ID, final score); after sorting, Item2 is overwritten
        // with that player's rank.
        List<TupleLH<int, int>> ranking = new List<TupleLH<int, int>>();

        List<PlayerScoreData> scoreManager = GetPlayerScores();

        for (int idx = 0; idx < scoreManager.Count; idx++)
        {
            PlayerScoreData playerData = scoreManager[idx];
            ranking.Add(new TupleLH<int, int>(playerData.PlayerLocalId, playerData.FinalScore));
        }

        // OrderByDescending is a stable sort, so tied players keep their list order. Ties get the
        // same rank anyway.
        ranking = ranking.OrderByDescending(x => x.Item2).ToList();

        //handle ties
        int tmpRank = 0;
        int nbOfKeptRanks = 0;
        for (int idx = 0; idx < ranking.Count; idx++)
        {
            // Dense ranking: a new rank is opened only when the score differs from the previous
            // one. Example: scores 50, 50, 42 give ranks 1, 1, 2.
            if (ranking[idx].Item2 != tmpRank)
            {
                ++nbOfKeptRanks;
            }
            // The score must be saved in tmpRank before the next line replaces Item2 with the
            // rank, or the next comparison would use a rank.
            tmpRank = ranking[idx].Item2;
            ranking[idx].Item2 = nbOfKeptRanks;
        }

        for (int idx = 0; idx < ranking.Count; idx++)
        {
            TupleLH<int, int> playerRankingTuple = ranking[idx];
            if (playerRankingTuple.Item1 == m_GameInfo.GetMyPlayerLocalId())
            {
                return playerRankingTuple.Item2;
            }
        }

        // Returned when the local player's ID is not among the scored player boards.
        return -1;
    }

    private int GetAwardScore(EAwardType aAwardType, int aPlayerLocalID)
    {
        KeyValuePair<EAwardType, int> awardAndPlayer = new KeyValuePair<EAwardType, int>(aAwardType, aPlayerLocalID);
        // Pairs absent from the table, such as awards that were not purchased, score 0.
        return m_AwardPlayerScores.ContainsKey(awardAndPlayer) ? m_AwardPlayerScores[awardAndPlayer] : 0;
    }



    /// Calculates all player scores and returns the list. Must be called only once.
    public List<PlayerScoreData> CalculateAllPlayersScore()
    {
        // The capacity is one entry per player board.
        List<PlayerScoreData> scores = new List<PlayerScoreData>(m_GameData.PlayerBoardData.Keys.Count);

        IEnumerable<int> playerList = m_GameData.PlayerBoardData.Keys;
        // This must run before the loop, because CalculatePlayerScore reads the award table
        // through GetAwardScore, and the table is null until this call.
        CalculatePurchasedAwardsScore(playerList, m_GameData.AwardsData);

        foreach (KeyValuePair<int, TM_PlayerBoardData> pair in m_GameData.PlayerBoardData)
        {
            PlayerScoreData scoreData = CalculatePlayerScore(pair.Value);
            scores.Add(scoreData);
        }

        return scores;
    }

    private void CalculatePurchasedAwardsScore(IEnumerable<int> aPlayerIDs, TM_AwardsData aAwardsData)
    {
        // One dictionary entry per (purchased award, player) pair. Example: 3 set bits and 4
        // players reserve 12 entries.
        int listSize = LorvaTor.BitMaskHelper.GetBinaryValueAmount(aAwardsData.PurchasedAchievements) * aPlayerIDs.Count();

        m_AwardPlayerScores = new Dictionary<KeyValuePair<EAwardType, int>, int>(listSize);

        // CalculateAwardPlayerScores runs once for each flag set in the purchased mask.
        LorvaTor.BitMaskHelper.ForEachValidFlags<EAwardType>(aAwardsData.PurchasedAchievements, (EAwardType awardType) =>
        {
            CalculateAwardPlayerScores(awardType, aAwardsData, aPlayerIDs);
        });
    }


    /// Calculates score for a specific player and returns its PlayerScoreData.
    private PlayerScoreData CalculatePlayerScore(TM_PlayerBoardData aPlayerBoardData)
    {
        TorsaNix.Utils.AsmoLogger.Info("Score manager", "CalculatePlayerScore of player : " + aPlayerBoardData.PlayerLocalID);
        PlayerScoreData scores = new PlayerScoreData(aPlayerBoardData.PlayerLocalID);
        scores.TerraFormingScore = aPlayerBoardData.TerraformingRating;
        scores.Credits = aPlayerBoardData.ResourceBank[EResourceType.MegaCredit].Quantity;

        //Is AI.
        bool isAI = LorvaTor.MonoSingleton<GameManager>.Instance.Game.GameInfo.GetPlayerWithLocalId(aPlayerBoardData.PlayerLocalID)?.Agent is TM_AIAgent;

        // The running total starts at the terraforming rating, and each later category is added to
        // it.
        int finalScore = aPlayerBoardData.TerraformingRating;

        TM_GameBoardData board = m_GameData.BoardData;

        int citiesScore = CalculateCitiesScore(aPlayerBoardData.PlayerLocalID, scores, board);
        finalScore += citiesScore;

        int greeneryScore = CalculateGreeneriesScore(aPlayerBoardData.PlayerLocalID, scores, board);
        finalScore += greeneryScore;

        //start Milestone part

        int milestonesScore = 0;

        //we look for all achievements and count those which are owned
        foreach (TupleLH<EMilestoneType, int> milestone in m_GameData.MilestonesData.GetAchievements())
        {
            // Skips null entries, milestones owned by other players and the None type. Each
            // remaining milestone adds the flat ScoreValue.
            if ((milestone != null) && (milestone.Item2 == aPlayerBoardData.PlayerLocalID) && (milestone.Item1 != EMilestoneType.None))
            {
                milestonesScore += m_GameData.MilestonesData.ScoreValue;
                scores.MilestonesScore.Add(new TupleLH<EMilestoneType, int>(milestone.Item1, m_GameData.MilestonesData.ScoreValue));
            }
        }

        finalScore += milestonesScore;

        // In solo games the award section is skipped, so AwardsScore stays empty and adds nothing.
        if (!m_GameInfo.IsSoloModeGame())
        {
            //start Award section
            int awardsScore = 0;
            int awardScore = 0;
            var values = System.Enum.GetValues(typeof(EAwardType));
            // Every award type except None gets an entry, including unpurchased ones, which score
            // 0 through GetAwardScore.
            for (int i = 0; i < values.Length; i++)
            {
                EAwardType type = (EAwardType) values.GetValue(i);
                if (type != EAwardType.None)
                {
                    awardScore = GetAwardScore(type, aPlayerBoardData.PlayerLocalID);
                    awardsScore += awardScore;
                    scores.AwardsScore.Add(new TupleLH<EAwardType, int>(type, awardScore));
                }
            }
            finalScore += awardsScore;
        }

        if (!isAI)
        {
            // For a human player, BiggestReward unlocks when exactly three awards scored 5. Solo
            // games have no award entries and never reach it.
            if (scores.AwardsScore.Count(s => s.Item2 == 5) == 3)
            {
                LorvaTor.MonoSingleton<AchievementManager>.Instance.ActivateAchievement(EAchievementList.BiggestReward);
            }
        }
        

        int victoryPointPoints = aPlayerBoardData.VictoryPointBank.CalculateVictoryPoints();
        scores.VictoryPoints = victoryPointPoints;
        finalScore += victoryPointPoints;

        scores.FinalScore = finalScore;

        // Reaching 15 victory points from the bank unlocks WinnerWinnerTerraformer. It also
        // records the current board type, and each flag is only ever switched from false to true
        // here.
        if (!isAI && victoryPointPoints >= 15)
        {
            LorvaTor.MonoSingleton<LorvaTor.AchievementModule.AchievementManager>.Instance.ActivateAchievement(EAchievementList.WinnerWinnerTerraformer);

            if (!LorvaTor.MonoSingleton<ApplicationManager>.Instance.Configuration.UserData.FullAwardsHellas)
            {
                LorvaTor.MonoSingleton<ApplicationManager>.Instance.Configuration.UserData.FullAwardsHellas = board.BoardType == EBoardType.Hellas;
            }

            if (!LorvaTor.MonoSingleton<ApplicationManager>.Instance.Configuration.UserData.FullAwardsElysium)
            {
                LorvaTor.MonoSingleton<ApplicationManager>.Instance.Configuration.UserData.FullAwardsElysium = board.BoardType == EBoardType.Elysium;
            }
        }

        // This check runs for every scored player, AI included, once both board flags are set.
        if (LorvaTor.MonoSingleton<ApplicationManager>.Instance.Configuration.UserData.FullAwardsHellas && LorvaTor.MonoSingleton<ApplicationManager>.Instance.Configuration.UserData.FullAwardsElysium)
        {
            LorvaTor.MonoSingleton<AchievementManager>.Instance.ActivateAchievement(EAchievementList.GreatChampion);
        }

        // Master needs a human player, no active tutorial and a total of at least 100.
        if (!isAI && !TM_TutorialManager.Instance.IsTutorialActive() && finalScore >= 100)
        {
            LorvaTor.MonoSingleton<AchievementManager>.Instance.ActivateAchievement(EAchievementList.Master);
        }

        return scores;
    }

    /// <summary>
    /// For each city-type tile the player placed, counts greenery tiles within range 1. Example:
    /// cities with 2 and 3 adjacent greeneries add 5 and record two (tileID, count) entries.
    /// </summary>
    private int CalculateCitiesScore(int aPlayerID, PlayerScoreData aScoreData, TM_GameBoardData aBoardData)
    {
        
        int greenerySlotCount = 0;
        List<TM_GridSlotTileData> cityTiles = aBoardData.GetPlacedTiles(GridTileTypeHelper.CityTileTypes, aPlayerID);
        for(int idx = 0; idx < cityTiles.Count; idx++)
        {
            int tileID = cityTiles[idx].Infos.TileID;
            // The player ID is not passed here, so the count depends only on tile type and
            // distance.
            int adjecentCount = aBoardData.GetTileSlotsInRange(tileID, EGridTileType.Greenery, 1).Count;
            greenerySlotCount += adjecentCount;

            aScoreData.CitiesScore.Add(new TupleLH<int, int>(tileID, adjecentCount));
        }

        return greenerySlotCount;
    }

    private int CalculateGreeneriesScore(int aPlayerID, PlayerScoreData aScoreData, TM_GameBoardData aBoardData)
    {
        
        int greeneryScore = 0;

        // Only greeneries placed by this player are counted.
        List<TM_GridSlotTileData> greeneryTiles = aBoardData.GetPlacedTiles(EGridTileType.Greenery, aPlayerID);
        for (int idx = 0; idx < greeneryTiles.Count; idx++)
        {
            greeneryScore += POINT_PER_GREENERY;

            aScoreData.GreeneriesScore.Add(new TupleLH<int, int>(greeneryTiles[idx].Infos.TileID, POINT_PER_GREENERY));//Add greenery id
        }

        return greeneryScore;
    }

    

    /// <summary>
    /// Finds first and second place for one award in a single pass, then records a score for every
    /// player. Example: 8, 5, 5 in a three-player game gives 8 first place and both 5s second
    /// place.
    /// </summary>
    private void CalculateAwardPlayerScores(EAwardType aAwardType, TM_AwardsData aAwardsData, IEnumerable<int> aPlayerIDs)
    {
        // None is not a real award and adds no entries.
        if(aAwardType == EAwardType.None)
        {
            return;
        }

        int playerCount = aPlayerIDs.Count();
        List<TupleLH<int, int>> playerAwardValues = new List<TupleLH<int, int>>(playerCount);

        // int.MinValue acts as "nothing seen yet", so the first player always becomes the maximum.
        int maxValue = int.MinValue;
        int secondMaxValue = int.MinValue;
        bool isFirstUnique = true;

        for (int idx = 0; idx < playerCount; ++idx)
        {
            int playerID = aPlayerIDs.ElementAt(idx);
            int currentAmount = AchievementHandler.GetPlayerAwardProgressValue(aAwardType, playerID);

            if (currentAmount > maxValue)
            {
                // A new leader makes the maximum unique again and pushes the old maximum down to
                // second.
                isFirstUnique = true;
                secondMaxValue = maxValue;
                maxValue = currentAmount;
            }
            else if (currentAmount == maxValue)
            {
                // A tie for the top value means nobody scores second place. Example: 7, 7, 4 gives
                // both 7s first place and 4 nothing.
                isFirstUnique = false;
            }
            else if (currentAmount > secondMaxValue)
            {
                secondMaxValue = currentAmount;
            }

            TupleLH<int, int> resultValue = new TupleLH<int, int>(playerID, currentAmount);
            playerAwardValues.Add(resultValue);
        }

        for (int idx = 0; idx < playerAwardValues.Count; ++idx)
        {
            TupleLH<int, int> tuple = playerAwardValues[idx];
            int score = 0;
            if (tuple.Item2 == maxValue)
            {
                score = aAwardsData.FirstScoreValue;
            }
            else if (playerCount > 2 && isFirstUnique && tuple.Item2 == secondMaxValue)
            {
                score = aAwardsData.SecondScoreValue;
            }
            KeyValuePair<EAwardType, int> playerScore = new KeyValuePair<EAwardType, int>(aAwardType, tuple.Item1);
            // Add throws on a repeated pair. Pairs stay unique because each award flag is visited
            // once per fresh table and the player IDs come from dictionary keys.
            m_AwardPlayerScores.Add(playerScore, score);
        }
    }
}
