/*
 * Singleton holding the game data set, deck map and the TM_Game being played. SetCurrentGame binds
 * a game to the server connection's GameInfo; EndCurrentGame clears the touch-up handler and the
 * player boards' passive-effect listeners before dropping the game. LoadGamescene stops the music,
 * hides screens, plays the background's transition when one exists, then loads the game scene
 * additively and calls back.
 */
using System;
using System.Collections.Generic;

using LorvaTor;
using LorvaTor.Audio;
using LorvaTor.EltaVio;
using LorvaTor.InputModule;
using LorvaTor.ScreenModule;

using TorsaNix.Utils;


using UnityEngine;
using UnityEngine.SceneManagement;

public class GameManager : MonoSingleton<GameManager>
{
    #region Fields

    public TM_GameDataSet DataSet;

    public DeckMap DeckMap;

    #endregion

    #region Properties

    public TM_Game Game { get; private set; }

    #endregion

    #region Methods

    public void SetCurrentGame(TM_Game aGame)
    {
        Game = aGame;
        Game.GameInfo = AsmodeeManager.Instance.ServerConnectionHandler.GameInfo;
    }

    public void EndCurrentGame()
    {
        InputManager.Instance.OnTouchUpTrigger = null;
        // Must run before Game is nulled, since DetachPlayerBoardListeners reads Game.GameData;
        // calling EndCurrentGame with no current game fails there.
        DetachPlayerBoardListeners();

        Game = null;
    }

    private void DetachPlayerBoardListeners()
    {
        TM_GameData gameData = Game.GameData;
        if (gameData == null)
        {
            return;
        }

        foreach (KeyValuePair<int, TM_PlayerBoardData> boardData in gameData.PlayerBoardData)
        {
            boardData.Value.PassiveEffectBank.DetachPassiveEffectsListeners();
        }
    }

    public void LoadGamescene(Action aCallback = null)
    {
        AudioInterface.StopMusic(2.0f);

        AsmoLogger.Info("GameManager", "Loading GameScene");

        MonoSingleton<ScreenManager>.Instance.HideAllScreens(new System.Collections.Generic.List<EScreen> { EScreen.MainMenuScreen, EScreen.BackgroundScreen });

        // Scene loading starts only inside the transition callback, so aCallback runs once the
        // scene has finished loading.
        this.TriggerPlanetAnimation(() =>
        {
            MonoSingleton<ScreenManager>.Instance.HideAllScreens(new System.Collections.Generic.List<EScreen> { EScreen.LoadingScreen });

            MonoSingleton<LorvaTor.ScreenModule.SceneManager>.Instance
                .LoadScene(EScene.Gamescene, LoadSceneMode.Additive, () =>
                {
                    AsmoLogger.Info("GameManager", "Finished loading GameScene");

                    if (aCallback != null)
                    {
                        aCallback();
                    }
                });
        });
    }

    private void TriggerPlanetAnimation(Action aCallback)
    {
        BackgroundScreen backgroundScreen = MonoSingleton<ScreenManager>.Instance.GetScreen(EScreen.BackgroundScreen) as BackgroundScreen;
        if (backgroundScreen == null)
        {
            // Without a BackgroundScreen, the loading screen is shown and the callback runs at
            // once, synchronously, instead of after an animation.
            MonoSingleton<ScreenManager>.Instance.ShowScreen(EScreen.LoadingScreen, "");

            if (aCallback != null)
            {
                aCallback();
            }
            return;
        }

        backgroundScreen.StartTransitionToGamescene(aCallback);
    }

    #endregion
}
