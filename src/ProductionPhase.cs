/*
 * Runs the production step one player at a time in generation order, driven from Update. Update
 * picks the player at index PlayerReadyCount, and ExecutePlayerProductionPhase sets a busy flag
 * and chains three steps through callbacks: energy becomes heat, production and terraform rating
 * are added, and OnPlayerProductionPhaseComplete marks the player done and clears the flag. The
 * next Update counts that player and moves on, so PlayerReadyCount reaching the player count means
 * the phase is over.
 */
using System;
using System.Collections.Generic;
using DG.Tweening;
using LorvaTor;
using LorvaTor.Audio;
using LorvaTor.Localization;
using UnityEngine;

[CreateAssetMenu (menuName = "State Machine/Phase/ProductionPhase")]
[Serializable]
public class ProductionPhase : TM_Phase
{
    [SerializeField]
    private float m_ChangePlayerCalloutDuration = 2f;

    /// <summary>
    /// True from the moment a player's production starts until its completion callback runs; while
    /// it is true, Update starts no other player.
    /// </summary>
    private bool m_HandlingPlayerProductionPhase;
    /// <summary>
    /// Records, per local ID, whether the player's production has finished in this phase; it starts
    /// at false for each player in the generation order.
    /// </summary>
    private Dictionary <int, bool> m_PlayerProductionIncreased;
    /// <summary>
    /// Gate for Update: set at once when reloading or skipping animations, and otherwise after a
    /// 1.5-second delay.
    /// </summary>
    private bool m_ReadyForProductionAnimation;

    /// <summary>
    /// Counts the players whose production has finished, and also serves as the index into
    /// GenerationPlayerOrder of the next player to handle.
    /// </summary>
    public int PlayerReadyCount { get; private set; }

    protected override void InitializeData (IServiceProvider aServiceProvider)
    {
        base.InitializeData (aServiceProvider);
        TM_Game aGame = aServiceProvider.GetCurrentGame ();

        m_ReadyForProductionAnimation = false;
        m_HandlingPlayerProductionPhase = false;
        PlayerReadyCount = 0;

        List <int> aPlayerLocalIDs = aGame.GameInfo.GenerationPlayerOrder;
        m_PlayerProductionIncreased = new Dictionary<int, bool> (aPlayerLocalIDs.Count);
        for (int i = 0; i < aPlayerLocalIDs.Count; i++)
        {
            int aLocalPlayerID = aPlayerLocalIDs[i];
            m_PlayerProductionIncreased[aLocalPlayerID] = false;
        }
    }

    protected override void CleanData ()
    {
        base.CleanData ();
        m_ReadyForProductionAnimation = false;
        m_HandlingPlayerProductionPhase = false;
        PlayerReadyCount = 0;
        m_PlayerProductionIncreased = null;
    }

    protected override void BeginState (IServiceProvider aServiceProvider)
    {
        base.BeginState (aServiceProvider);

        // Wait for step 1 to be over
        TM_Game game = aServiceProvider.GetCurrentGame ();
        HUDScreen aHud = game.HUD;
        if (game.GameFlow.IsReloadingGame || MonoSingleton<ApplicationManager>.Instance.Configuration.Settings.ShouldSkipAnimation(true))
        {
            m_ReadyForProductionAnimation = true;
        }
        else
        {
            aHud.HideSpecificHudElements (new List <EHudScreenElements> () { EHudScreenElements.ActionButtons, EHudScreenElements.GlobalParameters });

            DOTween.Sequence ().AppendInterval (1.5f).AppendCallback (() =>
            {
                m_ReadyForProductionAnimation = true;
            });

            // The top action buttons are disabled only in the animated branch; the reloading or
            // skipping branch leaves them as they are.
            aHud.TopActionButtons.EnableButtons (false);
        }

        Debug.Log ("Entered the Production Phase");

        // Close all the playerTabs
        aHud.PlayerTabs.ResetAllPlayerTabs (false);
    }

    // My entry point in the update scheme
    public override void Update ()
    {
        if (!m_ReadyForProductionAnimation) return;

        TM_Game aGame = GetCurrentGame ();
        TM_GameInfo     aGameInfo = aGame.GameInfo;

        // Each player takes two Update calls: one starts production, and a later one, after
        // completion, sees the flag and advances the count. With three players in order 2, 1, 3,
        // index 0 starts player 2, and once that is done the next Update moves the index to 1 and
        // starts player 1.
        if (!m_HandlingPlayerProductionPhase && PlayerReadyCount < aGameInfo.GetPlayerCount ())
        {
            int playerLocalID = aGameInfo.GenerationPlayerOrder[PlayerReadyCount];

            if (m_PlayerProductionIncreased[playerLocalID])
            {
                PlayerReadyCount += 1;
            }
            else
            {
                HUD_PlayerTab playerHud = aGame.HUD.PlayerTabs.GetHudPlayer (playerLocalID);
                playerHud.HidePlayerTrayIndicator ();
                playerHud.HidePannels ();
                ExecutePlayerProductionPhase (playerLocalID);
            }
        }
    }

    private void ExecutePlayerProductionPhase(int aPlayerLocalID)
    {
        m_HandlingPlayerProductionPhase = true;

        TM_Game aGame = GetCurrentGame();
        EPlayerColor playerColor = aGame.GameData.GetPlayerBoardData(aPlayerLocalID).PlayerColor;
        string color = MonoSingleton<GameManager>.Instance.DataSet.ColorBank.GetPlayerColorDefinition(playerColor).GetLocalizedName ();

        HUDScreen hud = aGame.HUD;

        // The localized template gets the player's colour name as its only argument.
        string calloutText = string.Format (LocalizationInterface.GetLocalizedText ("GameMessage/PlayerTurnBar"), color);

        // Only passed as an argument to ShouldSkipAnimation; opponents
        // may get a different answer there.
        bool isOpponent = MonoSingleton <GameManager>.Instance.Game.GameInfo.GetPlayerWithLocalId (aPlayerLocalID).IsOpponent ();
        if (!MonoSingleton<ApplicationManager>.Instance.Configuration.Settings.ShouldSkipAnimation(isOpponent))
            hud.Callout.Show (calloutText, true, m_ChangePlayerCalloutDuration, playerColor);

        HUD_PlayerTab player = hud.PlayerTabs.GetHudPlayer(aPlayerLocalID);
        player.ShowPlayerTrayIndicator();
        player.SetStatus(HUD_PlayerTab.EPlayerTabStatus.ProductionPhase);

        hud.PlayerTray.Initialize(aPlayerLocalID);

        // The callbacks fix the order: production runs only after the heat transfer, and
        // completion only after production, so energy is converted before new energy is produced.
        TransferEnergyToHeat(aPlayerLocalID, () => ProduceResources(aPlayerLocalID, () => OnPlayerProductionPhaseComplete(aPlayerLocalID)));
    }

    void TransferEnergyToHeat(int aPlayerLocalID, System.Action aCallback)
    {
        TM_Game game = GetCurrentGame();
        bool aIsReloading = game.GameFlow.IsReloadingGame;
        bool isOpponent = MonoSingleton <GameManager>.Instance.Game.GameInfo.GetPlayerWithLocalId (aPlayerLocalID).IsOpponent ();
        // The sequence is built only when it is false.
        bool shouldSkipAnimation = aIsReloading || MonoSingleton<ApplicationManager>.Instance.Configuration.Settings.ShouldSkipAnimation(isOpponent);

        // Stays null when animations are skipped; the checks below then update the data directly
        // and call the callback synchronously.
        Sequence sequence = null;
        if (!shouldSkipAnimation)
        {
            sequence = DOTween.Sequence ();
            LorvaTor.Audio.AudioInterface.PlaySound ("SFX_DASHBOARD_ENERGYTOHEAT", 1f, 0f, 0f);
        }
            

        TM_PlayerResourceDataBank resourceBank = game.GameData.GetPlayerBoardData(aPlayerLocalID).ResourceBank;
        // All stored energy becomes heat: with 5 energy and 2 heat, the bank ends at 0 energy and
        // 7 heat. With no energy nothing changes and no transfer animation is appended, although
        // the sound still plays in the animated branch.
        int quantity = resourceBank.Energy.Quantity;
        if (quantity > 0)
        {
            resourceBank.Energy.SetQuantityValue(0);
            resourceBank.Heat.IncrementQuantityValue(quantity);

            if (sequence != null)
            {
                sequence.Append (game.HUD.PlayerTray.GetEnergyToHeatSequence());
            }
        }

        if (sequence != null)
        {
            sequence.AppendCallback(() =>
            {
                if (aCallback != null)
                    aCallback();
            });
        }
        else
        {
            if (aCallback != null)
                aCallback();
        }
    }

    private void ProduceResources(int aPlayerLocalID, System.Action aCallback)
    {
        TM_Game game = GetCurrentGame();

        bool aIsReloading = game.GameFlow.IsReloadingGame;
        bool isOpponent = MonoSingleton <GameManager>.Instance.Game.GameInfo.GetPlayerWithLocalId (aPlayerLocalID).IsOpponent ();
        bool shouldSkipAnimation = aIsReloading || MonoSingleton<ApplicationManager>.Instance.Configuration.Settings.ShouldSkipAnimation(isOpponent);

        TM_PlayerBoardData playerBoard = game.GameData.GetPlayerBoardData(aPlayerLocalID);
        TM_PlayerResourceDataBank playerResourceBank = game.GameData.GetPlayerBoardData(aPlayerLocalID).ResourceBank;
        // Created even when animations are skipped; the callback appended at the end then fires
        // from an empty sequence when DOTween runs it, not directly inside this method.
        Sequence globalSequence = DOTween.Sequence();

        // Fixed order of the six resources; any resource with zero production is skipped for both
        // data and animation.
        EResourceType[] resourceTypes = new EResourceType[] {
            EResourceType.MegaCredit,
            EResourceType.Steel,
            EResourceType.Titanium,
            EResourceType.Plant,
            EResourceType.Energy,
            EResourceType.Heat,
        };

        HUDScreen aHud = game.HUD;

        for (int i = 0; i < resourceTypes.Length; i++)
        {
            EResourceType resType = resourceTypes[i];
            TM_PlayerProductionResourceData resData = playerResourceBank[resType];

            if (resData.ProductionQuantity == 0) continue;

            HUD_PlayerTabResource hud_HUDPlayerTabResource = aHud.PlayerTray.GetResource(resType);
            resData.IncrementQuantityByProductionQuantity();
            
            if (!shouldSkipAnimation)
            {
                // Join makes all resource animations play together, each showing the quantity
                // already updated on the line above.
                globalSequence.Join(hud_HUDPlayerTabResource.GetResourceProductionSequence(resData.Quantity, true));
            }
        }


        HUD_PlayerTabResource hudPlayerTabResource = aHud.PlayerTray.GetResource (EResourceType.MegaCredit);

        // The terraform rating is paid as MegaCredits on top of production: with 10 MegaCredits,
        // production 3 and rating 20, the player ends with 13 and then 33.
        if (playerBoard.TerraformingRating > 0)
        {
            HUD_PlayerTab playerTab = aHud.PlayerTabs.GetHudPlayer(aPlayerLocalID);

            if (!shouldSkipAnimation)
            {
                // In the animated branch the MegaCredit gain is applied in OnComplete, which fires
                // when the whole global sequence ends, not at once as in the skipped branch.
                globalSequence.Append (hudPlayerTabResource.GetAddTerraformingRatingToResourceSequence (playerBoard.TerraformingRating))
                    .Join (playerTab.GetGlowOpenSequence ())
                    .Append (playerTab.GetGlowCloseSequence())
                    .OnComplete (() => playerResourceBank.MegaCredits.IncrementQuantityValue (playerBoard.TerraformingRating))
                    .AppendInterval (0.5f);
            }
            else
            {
                playerResourceBank.MegaCredits.IncrementQuantityValue(playerBoard.TerraformingRating);
            }
        }

        globalSequence.AppendCallback(() =>
        {
            if (aCallback != null)
                aCallback();
        });
    }

    private void OnPlayerProductionPhaseComplete(int aPlayerLocalID)
    {
        HUDScreen aHud = GetCurrentGame().HUD;
        HUD_PlayerTab playerHud = aHud.PlayerTabs.GetHudPlayer (aPlayerLocalID);
        playerHud.HidePlayerTrayIndicator ();
        playerHud.HidePannels ();
        // Marks the player done and releases the busy flag; the next Update advances the count.
        m_PlayerProductionIncreased[aPlayerLocalID] = true;
        m_HandlingPlayerProductionPhase = false;
        aHud.PlayerTabs.UpdatePlayer (aPlayerLocalID);
    }
}
