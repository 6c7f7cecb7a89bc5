/*
 * Moves the game into the next generation through a timed DOTween sequence. The global parameters
 * panel is shown and the generation counter plays its effect. The generation number then rises by
 * one and each player's temporary discounts and requirement waivers are cleared, and after that
 * the player tabs replace the global parameters. ReadyForPlayerChangeEvent is raised only by the
 * sequence's last callback, so it signals that the phase is done.
 */
using System;
using System.Collections.Generic;
using DG.Tweening;
using LorvaTor;
using LorvaTor.Audio;
using UnityEngine;

[CreateAssetMenu (menuName = "State Machine/Phase/PlayerOrderPhase")]
[Serializable]
public class PlayerOrderPhase : TM_Phase
{
    /// <summary>
    /// Serialized, yet reset to false in both InitializeData and CleanData, so each run starts at
    /// false.
    /// </summary>
    [SerializeField]
    private bool m_ReadyForPlayerChangeEvent;

    public bool ReadyForPlayerChangeEvent
    {
        get => m_ReadyForPlayerChangeEvent;
        private set => m_ReadyForPlayerChangeEvent = value;
    }

    protected override void InitializeData (IServiceProvider aServiceProvider)
    {
        base.InitializeData (aServiceProvider);
        ReadyForPlayerChangeEvent = false;
    }

    protected override void CleanData ()
    {
        base.CleanData ();
        ReadyForPlayerChangeEvent = false;
    }

    protected override void BeginState(IServiceProvider aServiceProvider)
    {
        base.BeginState(aServiceProvider);

        TM_Game game = aServiceProvider.GetCurrentGame();

        bool isReloadingGame = game.GameFlow.IsReloadingGame;

        // Reloading skips every wait and the counter effect. The skip setting alone shortens the
        // other waits, but the one-second wait before the increment stays, because that wait
        // depends only on reloading.
        bool shouldSkipAnimation = isReloadingGame || MonoSingleton<ApplicationManager>.Instance.Configuration.Settings.ShouldSkipAnimation(false);

        HUDScreen gameHUD = game.HUD;
        gameHUD.HideSpecificHudElements(new List <EHudScreenElements> () { EHudScreenElements.PlayerTray, EHudScreenElements.PlayerTabs });
        gameHUD.ShowSpecificHudElements(new List <EHudScreenElements> () { EHudScreenElements.GlobalParameters });

        // Timeline: normally 1.5 + 1 + 1 + 1.5 = 5 seconds; with the skip setting and no reload, 0
        // + 1 + 0 + 0 = 1 second; when reloading, 0 seconds in all.
        DOTween.Sequence ()
               .AppendInterval (shouldSkipAnimation ? 0f : 1.5f)
               .AppendCallback (() =>
                {
                    if (!isReloadingGame)
                    {
                        gameHUD.GlobalParameters.GenerationLevelCounter.TriggerFXAnimation ();
                    }
                })
               .AppendInterval (isReloadingGame ? 0 : 1)
               .AppendCallback (() =>
                {
                    TM_GameData aGameData = game.GameData;
                    aGameData.IncrementGenerationLevel (1);
                    gameHUD.GlobalParameters.GenerationLevelCounter.SetCounter (aGameData.GenerationLevel);
                    // The temporary card discount, the global parameter discount and the
                    // requirement waiver are cleared for every player, not only the current one.
                    foreach (KeyValuePair <int, TM_PlayerBoardData> keyValuePair in aGameData.PlayerBoardData)
                    {
                        TM_PassiveValues passiveValues = keyValuePair.Value.PassiveValues;
                        passiveValues.ResetTemporaryCardDiscount ();
                        passiveValues.ResetTemporaryGlobalParameterDiscount ();
                        passiveValues.ResetTemporaryIgnoringGlobalParameterRequirements ();
                    }
                })
               .AppendInterval (shouldSkipAnimation ? 0f : 1f)
               .AppendCallback (() =>
                {
                    gameHUD.HideSpecificHudElements (new List <EHudScreenElements> () { EHudScreenElements.GlobalParameters });
                    gameHUD.ShowSpecificHudElements (new List <EHudScreenElements> () { EHudScreenElements.PlayerTabs });
                })
               .AppendInterval (shouldSkipAnimation ? 0f : 1.5f)
               .AppendCallback (() =>
                {
                    ReadyForPlayerChangeEvent = true;
                });
    }
}
