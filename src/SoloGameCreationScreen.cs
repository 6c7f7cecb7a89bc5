/*
 * Prepares and starts a solo game. InitInfo resets the shared game info to one human player and
 * fills unset (-1) online parameters with defaults. CreateGame marks the game as solo, sends the
 * create request, then hides the screen. While the screen is enabled it listens for the server's
 * game-start event, then loads the game scene with a callback that hides all screens.
 */
using System;
using System.Collections.Generic;
using LorvaTor.EltaVio;
using LorvaTor.ScreenModule;
using UnityEngine;

public class SoloGameCreationScreen : BaseScreen
{
    [SerializeField] GameSettingsPanel settingsPanel;

    /// <summary>
    /// Subscribing here and unsubscribing in OnDisable keeps the handler active only while this
    /// screen is enabled.
    /// </summary>
    private void OnEnable()
    {
       AsmodeeManager.Instance.ServerConnectionHandler.GameStartEvent += GameStartedHandler;
    }

    private void OnDisable()
    {
       AsmodeeManager.Instance.ServerConnectionHandler.GameStartEvent -= GameStartedHandler;
    }

    private void GameStartedHandler(GameConfigurationData aGameConfig)
    {
       GameManager.Instance.LoadGamescene(delegate
       {
          ScreenManager.Instance.HideAllScreens();
       });
    }
    
    public override void InitInfo(object aInitInfo = null)
    {
       // Reset Game info to default when entering the Create Game Screen
       TM_GameInfo currentGameInfo = AsmodeeManager.Instance.ServerConnectionHandler.GameInfo;
       currentGameInfo.Reset();
       currentGameInfo.GenerateGameID();
       currentGameInfo.CreatePlayer(null, 1, EAgentType.Human,
          TorsaNix.Network.ScalableServer.GameWorkflow.Presence.absent, "Human");
       
       OnlineGameParameters onlineGameParams = ApplicationManager.Instance.Configuration.OnlineGameParameters;
       onlineGameParams.SanitizeParametersForExtensions();

       // -1 marks an unset value. GameTime defaults to index 0 of AllowedTimes, and bot swap and
       // ranked default to on (1).
       if (onlineGameParams.GameTime == -1)
       {
          onlineGameParams.GameTime = 0;
       }
       if (onlineGameParams.UseBotSwap == -1)
       {
          onlineGameParams.UseBotSwap = 1;
       }
       if (onlineGameParams.IsRankedGame == -1)
       {
          onlineGameParams.IsRankedGame = 1;
       }

       onlineGameParams.BoardType = EBoardType.Tharsis;
       settingsPanel.Refresh();
    }
    
    public void CreateGame()
    {
       TM_GameInfo currentGameInfo = AsmodeeManager.Instance.ServerConnectionHandler.GameInfo;
       OnlineGameParameters onlineGameParams = ApplicationManager.Instance.Configuration.OnlineGameParameters;
       onlineGameParams.SanitizeParametersForExtensions();

       var groupDeckIds = new List<int> {1};

       currentGameInfo.CurrentStateMachineID = EStateMachine.Solo;
       currentGameInfo.SetGameAsSoloModeGame();
       currentGameInfo.SetExtensionParameters(onlineGameParams);
       currentGameInfo.UseBeginnerCorporation = true;
       
       // The integer flags become booleans through Convert.ToBoolean, where nonzero means true.
       // GameTime is an index into AllowedTimes, and the second item of that entry is passed;
       // after InitInfo, an unset GameTime is 0.
       AsmodeeManager.Instance.ServerConnectionHandler.CreateGame(onlineGameParams.GameName, groupDeckIds, Convert.ToBoolean(onlineGameParams.UseBotSwap), onlineGameParams.MinimumKarma, onlineGameParams.MinimumRank, Convert.ToBoolean(onlineGameParams.IsRankedGame), OnlineGameParameters.AllowedTimes[onlineGameParams.GameTime].Item2);
       
       currentGameInfo.LaunchMethod = ELaunchMethod.create;
       ScreenManager.Instance.HideScreen(this);
    }
}
