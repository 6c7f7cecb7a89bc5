/*
 * Builds a game from a prepared custom setup on top of the standard initialization. Once the base
 * BeginState has run, the global parameters are set, and then each player, in GetPlayersLocalIDs
 * order, receives a corporation, resources, cards, prelude cards, terraform rating, victory points
 * and tags. Every played card and prelude card met along the way is queued. After all players are
 * set up, the queue is replayed one action at a time, and HasFinishedPlayingCardActions turns true
 * once it is empty.
 */
using LorvaTor;
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

[CreateAssetMenu (menuName = "State Machine/Phase/CustomInitializationPhase")]
[Serializable]
public class CustomInitializationPhase : InitializationPhase
{
    /// <summary>
    /// Filled from the current game's info in InitializeData and cleared in CleanData, so the
    /// serialized value is replaced on each run.
    /// </summary>
    [SerializeField]
    private TM_CustomSetupData m_CustomSetupData;
    private TM_Game            m_aGame;

    /// <summary>
    /// Card actions waiting to be replayed, kept in the order the players and their cards were
    /// visited; each one is removed just before it is played.
    /// </summary>
    private Queue<CardPlayerAction> m_AlreadyPlayedCardPlayerActions;

    /// <summary>
    /// Stays false until the replay queue is empty, which can happen at once when no card was
    /// played.
    /// </summary>
    public bool HasFinishedPlayingCardActions { get; private set; }

    protected override void InitializeData (IServiceProvider aServiceProvider)
    {
        base.InitializeData (aServiceProvider);

        m_AlreadyPlayedCardPlayerActions = new Queue<CardPlayerAction> ();
        m_CustomSetupData                = aServiceProvider.GetCurrentGame ().GameInfo.CustomSetupData;
        HasFinishedPlayingCardActions    = false;
    }

    protected override void CleanData ()
    {
        base.CleanData ();
        m_AlreadyPlayedCardPlayerActions = null;
        m_CustomSetupData                = null;
        HasFinishedPlayingCardActions    = false;
    }

    protected override void BeginState (IServiceProvider aServiceProvider)
    {
        base.BeginState (aServiceProvider);

        m_aGame = aServiceProvider.GetCurrentGame ();
        // Runs after the base BeginState, so values set here, such as the terraform rating,
        // replace the base starting ones.
        InitializeCustomSetup ();
    }

    private void InitializeCustomSetup ()
    {
        TorsaNix.Utils.AsmoLogger.Debug ("CustomSetup", "InitializeCustomSetup");

        List <int> playersLocalIDs = m_aGame.GameInfo.GetPlayersLocalIDs ();

        SetupCustomGlobalParameters ();

        // Local IDs are used as 1-based positions into CustomPlayers: player 1 reads
        // CustomPlayers[0] and player 3 reads CustomPlayers[2].
        foreach (int playerLocalID in playersLocalIDs)
        {
            TorsaNix.Utils.AsmoLogger.Info ("CustomSetup", $"Set Player {playerLocalID} : {m_CustomSetupData.CustomPlayers[playerLocalID - 1].Color}");
            TM_PlayerBoardData playerBoardDataProxy = m_aGame.GameData.GetPlayerBoardData (playerLocalID);
            TM_CustomPlayer    customPlayer         = m_CustomSetupData.CustomPlayers[playerLocalID - 1];

            SetupCustomCorporation          (playerLocalID, playerBoardDataProxy, customPlayer);
            SetupCustomPlayerResources      (playerBoardDataProxy,                customPlayer);
            SetupCustomCards                (playerBoardDataProxy,                customPlayer);
            SetupCustomPreludePhaseCard     (playerBoardDataProxy,                customPlayer);
            SetupCustomPlayerTerraformingRating (playerBoardDataProxy,                customPlayer);
            SetupCustomPlayerVictoryPoints      (playerBoardDataProxy,                customPlayer);
            // Tag quantities are added, not set, so they stack with the corporation tags: one
            // Earth tag from the corporation plus a custom quantity of 2 gives 3.
            SetupCustomPlayerTags                 (playerBoardDataProxy,                customPlayer);
        }

        // Started only once, after every player is set up, so replayed card effects run against
        // the full custom state.
        PlayQueuedCardActions ();
    }

    private void SetupCustomGlobalParameters ()
    {
        TorsaNix.Utils.AsmoLogger.Info ("CustomSetup", "SetupCustomGlobalParameters");
        TM_GameData aGameData = m_aGame.GameData;

        HUD_GlobalParameters aGlobalParametersHud = m_aGame.HUD.GlobalParameters;

        // A setup is no raise: no change event, so no player gains rating or achievements for it.
        aGameData.OxygenLevel.SetValue (m_CustomSetupData.OxygenLevel, false);
        aGameData.TemperatureLevel.SetValue (m_CustomSetupData.TemperatureLevel, false);
        aGameData.OceanLevel.SetValue (m_CustomSetupData.OceanLevel, false);
        aGameData.GenerationLevel = m_CustomSetupData.GenerationLevel;

        // The HUD reads back the values just stored in the game data, so the bars and counters
        // match the model.
        aGlobalParametersHud.OxygenBar.SetLevel (aGameData.OxygenLevel.Value, false);
        aGlobalParametersHud.TemperatureBar.SetLevel (aGameData.TemperatureLevel.Value, false);
        aGlobalParametersHud.OceanTileCounter.SetCounter (aGameData.OceanLevel.Value);
        aGlobalParametersHud.GenerationLevelCounter.SetCounter (aGameData.GenerationLevel);
    }

    private void SetupPrelude ()
    {
        TorsaNix.Utils.AsmoLogger.Info ("CustomSetup", "SetupPrelude");
        m_aGame.GameInfo.UsePreludePhase = m_CustomSetupData.CustomPlayers.Any (x => x.PreludePhaseCardsPlayedIDs.Count > 0);
    }

    private void SetupCustomCorporation (int aPlayerLocalID, TM_PlayerBoardData boardDataProxy, TM_CustomPlayer customPlayer)
    {
        // With no corporation, the player gets neither corporation tags nor passive effects.
        if (customPlayer.Corporation == ECorporationType.None) return;

        boardDataProxy.SetCorporationType (customPlayer.Corporation);
        TM_CorporationDataInfo corporationInfo = MonoSingleton <GameManager>.Instance.DataSet.CorporationDataSet.GetDataInfoByCorporationType (customPlayer.Corporation);

        // Corporation Tags
        for (int i = 0; i < corporationInfo.Tags.Count; ++i)
        {
            boardDataProxy.TagBank.IncreaseTagQuantity (corporationInfo.Tags[i], 1);
        }

        // Some of the Corporations costs allow you to play cards for the given tag with a discount.
        PlayerPassiveEffectBank playerPassiveEffectBank = m_aGame.GameData.GetPlayerBoardData (aPlayerLocalID).PassiveEffectBank;
        // Only these three corporations get passive effects here; any other corporation keeps just
        // its tags. Thorgate gets two discounts of 3, one for Power-tag cards and one for the
        // PowerPlant standard project.
        switch (corporationInfo.CorporationType)
        {
            case ECorporationType.Teractor:
                playerPassiveEffectBank.AddPassiveEffect (new DiscountPassiveEffect (aPlayerLocalID, ETagType.Earth, 3));
                return;
            case ECorporationType.InterplanetaryCinematics:
                playerPassiveEffectBank.AddPassiveEffect (new OnCardEventPlayedPassiveEffect (aPlayerLocalID));
                return;
            case ECorporationType.Thorgate:
                playerPassiveEffectBank.AddPassiveEffect (new DiscountPassiveEffect (aPlayerLocalID, ETagType.Power, 3));
                playerPassiveEffectBank.AddPassiveEffect (new DiscountPassiveEffect (aPlayerLocalID, EStandardProject.PowerPlant, 3));
                return;
        }
    }

    private void SetupCustomPlayerResources (TM_PlayerBoardData boardDataProxy, TM_CustomPlayer customPlayer)
    {
        // Quantities and production are set, not added, for each resource in the custom player's
        // dictionaries; resources not listed there are not touched.
        foreach (KeyValuePair <EResourceType, int> keyValuePair in customPlayer.GetResourceDictionary ())
        {
            boardDataProxy.ResourceBank[keyValuePair.Key].SetQuantityValue (keyValuePair.Value);
        }

        foreach (KeyValuePair <EResourceType, int> keyValuePair in customPlayer.GetProductionResourceDictionary ())
        {
            boardDataProxy.ResourceBank[keyValuePair.Key].SetProductionQuantityValue (keyValuePair.Value);
        }
    }

    private void SetupCustomPlayerTerraformingRating (TM_PlayerBoardData boardDataProxy, TM_CustomPlayer customPlayer)
    {
        boardDataProxy.SetTerraformingRating (customPlayer.TerraformingRating);
    }

    private void SetupCustomPlayerVictoryPoints (TM_PlayerBoardData boardDataProxy, TM_CustomPlayer customPlayer)
    {
        boardDataProxy.VictoryPointBank.SetVictoryPoints (customPlayer.VictoryPoints);
    }

    private void SetupCustomCards (TM_PlayerBoardData boardDataProxy, TM_CustomPlayer customPlayer)
    {
        List <int> cardIDs = customPlayer.CardIDs;
        // Played cards are added to the hand like unplayed ones, and their actions are then
        // fetched and queued to be replayed later.
        boardDataProxy.AddCardsToHand (cardIDs);
        boardDataProxy.AddCardsToHand (customPlayer.PlayedCardIDs);
        foreach (int cardID in customPlayer.PlayedCardIDs)
        {
            var aCardPlayerAction = boardDataProxy.PlayerActionBank.GetCardPlayerAction (cardID);
            m_AlreadyPlayedCardPlayerActions.Enqueue (aCardPlayerAction);
        }
    }

    private void SetupCustomPreludePhaseCard (TM_PlayerBoardData boardDataProxy, TM_CustomPlayer customPlayer)
    {
        List <int> preludePhaseCardIDs = customPlayer.PreludePhaseCardsPlayedIDs;
        // Prelude cards take the same path once the action bank has created actions from the
        // prelude hand, and they are queued behind this player's played cards.
        boardDataProxy.SetPreludeCardsToHand (preludePhaseCardIDs);
        boardDataProxy.CreateActionsFromPreludeCardsInHand ();
        foreach (int cardID in preludePhaseCardIDs)
        {
            var aCardPlayerAction = boardDataProxy.PlayerActionBank.GetCardPlayerAction (cardID);
            m_AlreadyPlayedCardPlayerActions.Enqueue (aCardPlayerAction);
        }
    }

    private void SetupCustomPlayerTags (TM_PlayerBoardData boardDataProxy, TM_CustomPlayer customPlayer)
    {
        for (int i = 0; i < customPlayer.TagQuantities.Count; ++i)
        {
            boardDataProxy.TagBank.IncreaseTagQuantity (customPlayer.TagQuantities[i].TagType, customPlayer.TagQuantities[i].Quantity);
        }
    }

    private void PlayQueuedCardActions ()
    {
        // An empty queue ends the recursion: the flag is set and no action is played.
        if (!m_AlreadyPlayedCardPlayerActions.Any ())
        {
            HasFinishedPlayingCardActions = true;
            return;
        }

        CardPlayerAction currentCardPlayerActionQueued = m_AlreadyPlayedCardPlayerActions.Dequeue ();

        // The method passes itself as the completion callback, so the next action starts only
        // after all events of the previous one have played. With actions A and B queued, A plays,
        // then B, then the flag is set.
        GetCurrentGame ().GetGameActionEventPlayer ().PlayAll (currentCardPlayerActionQueued.GetActionEvent (), PlayQueuedCardActions);
    }
}
