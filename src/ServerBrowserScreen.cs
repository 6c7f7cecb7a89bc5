/*
 * Keeps a list of joinable online lobby games as UI rows keyed by game id, and updates that list
 * whenever the lobby workflow reports new games. Start subscribes to lobby updates and server
 * disconnects, then builds the first list. LobbyGamesUpdated first destroys rows for games that
 * have vanished, then PopulateGameList adds, refreshes or removes rows based on save version, the
 * active filter and each game's players. Clicking a row joins that game and switches to the online
 * game creation screen, which marks the join so OnDestroy skips its "quit" analytics event.
 * SetFilter loads the filter from configuration; it applies from the next population onward.
 */
using System;
using System.Collections.Generic;
using RentaBex.WelviNor.Plugin.Manager.Persistence;
using TorsaNix.Analytics;
using TorsaNix.Foundation;
using TorsaNix.Utils;
using com.zenmerix.@async;
using LorvaTor;
using LorvaTor.EltaVio;
using LorvaTor.ScreenModule;
using UnityEngine;
using System.Linq;
using TMPro;

public class ServerBrowserScreen : BaseScreen
{
    [Header("References")]
    [SerializeField]
    private RectTransform GameListContainer;

    [SerializeField]
    private TextMeshProUGUI m_TxtNoGame;
    
    [Header("Prefabs")]
    [SerializeField]
    private GameInfoUI GameInfoUIPrefab;
    
    /// <summary>
    /// Maps game id to its displayed row; an entry exists only while its row object exists, and
    /// every Destroy below is paired with a Remove.
    /// </summary>
    private Dictionary<long, GameInfoUI> m_GameInfos = new Dictionary<long, GameInfoUI>();

    /// <summary>
    /// Null means no filtering, and IsInFilters then accepts every game; only SetFilter assigns it.
    /// </summary>
    private OnlineGameParameters m_Filter;

    /// <summary>
    /// Set by OnClickGameInfo and read by OnDestroy, so leaving the screen by joining a game does
    /// not log a "quit" table-stop event.
    /// </summary>
    private bool m_HasJustJoinedGame;

    private void Start()
    {
        CoreApplication.Instance.ScalableServerManager.LobbyWorkflow.LobbyGamesUpdated += LobbyGamesUpdated;
        MonoSingleton<AsmodeeManager>.Instance.ServerConnectionHandler.DisconnectedFromServer += OnDisconnectedFromServer;

        PopulateGameList();
        m_HasJustJoinedGame = false;
    }

    private void OnDestroy()
    {
        // Both handlers are removed only while the AsmodeeManager singleton still exists, even
        // though the lobby handler lives on CoreApplication.
        if (MonoSingleton<AsmodeeManager>.IsInstantiated)
        {
            CoreApplication.Instance.ScalableServerManager.LobbyWorkflow.LobbyGamesUpdated -= LobbyGamesUpdated;
            MonoSingleton<AsmodeeManager>.Instance.ServerConnectionHandler.DisconnectedFromServer -= OnDisconnectedFromServer;
        }

        if (MonoSingleton<TM_AmplitudeManager>.IsInstantiated && !m_HasJustJoinedGame)
        {
            MonoSingleton<TM_AmplitudeManager>.Instance.LogTableStopEvent("quit");
        }

        base.OnDestroy();
    }

    public override void InitInfo(object aInitInfo = null)
    {
        base.InitInfo(aInitInfo);

        CommunityHubScreen.ShowCommunityHub();
    }

    private void OnDisconnectedFromServer()
    {
        // A disconnect logs a stop event for both the lobby and the table, with the reason
        // "network_error".
        if (MonoSingleton<TM_AmplitudeManager>.IsInstantiated)
        {
            MonoSingleton<TM_AmplitudeManager>.Instance.LogLobbyStopEvent("network_error");
            MonoSingleton<TM_AmplitudeManager>.Instance.LogTableStopEvent("network_error");
        }
    }

    private void LobbyGamesUpdated(IList<GameDetails> games)
    {
        // Ids are gathered first and removed afterwards because a Dictionary cannot be modified
        // while it is being enumerated.
        var toBeRemove = new List<long>();
        foreach (var game in m_GameInfos)
        {
            // The incoming list is copied with ToList for every displayed row, so the cost grows
            // with rows times games.
            if (!games.ToList().Exists(g => g.GameId == game.Key))
            {
                toBeRemove.Add(game.Key);
            }
        }

        foreach (var gameId in toBeRemove)
        {
            Destroy(m_GameInfos[gameId].gameObject);
            m_GameInfos.Remove(gameId);
        }


        // PopulateGameList reads LobbyGames from the workflow again rather than using the games
        // argument.
        PopulateGameList();
    }

    private void PopulateGameList()
    {
        ServerConnectionHandler connectionHandler = MonoSingleton<AsmodeeManager>.Instance.ServerConnectionHandler;
        var games = CoreApplication.Instance.ScalableServerManager.LobbyWorkflow.LobbyGames;
        var myID = CoreApplication.Instance.ScalableServerManager.AuthenticationWorkflow.AuthenticatedPlayer.WWWId;
        AsmoLogger.Debug("ServerBrowser", "Received gamelist [total of " + games.Count + "]");

        foreach (GameDetails game in games)
        {
            // The game configuration is deserialized from the game's byte payload; IsInFilters
            // deserializes it a second time.
            var gameConfigData = ByteConverter.ByteArrayToObject<GameConfigurationData>(game.Configuration.Data.ToByteArray());
            // Games saved with an older save version are skipped entirely, so they are neither
            // added nor refreshed here.
            if (gameConfigData.GameSaveVersion < MonoSingleton<SaveGameManager>.Instance.GameSaveVersioning.CurrentSaveVersion)
            {
                Debug.LogWarningFormat("Legacy game ({0}) has been ignored.", game.Configuration.Name);
                continue;
            }
            if (IsInFilters(game)) //Check if game correspond to the player filters
            {
                // A row that already exists is only refreshed, so the player and ignore-list check
                // below runs only when a row is first created.
                if (m_GameInfos.ContainsKey(game.GameId))
                {
                    m_GameInfos[game.GameId].SetupGameInfo(game);
                }
                else
                {
                    // Becomes true if any player in the game is the local player or appears in the
                    // connection's ignore list, and then no row is created.
                    var hasPlayer = false;
                    foreach (var gamePlayer in game.Players)
                    {
                        // Do not display game if the local player is already part of it or if one of its players is in the ignore list
                        if (gamePlayer.WWWId == myID || connectionHandler.IgnoreList.Exists(p => p.DowPlayer.WWWId == gamePlayer.WWWId))
                        {
                            hasPlayer = true;
                            break;
                        }
                    }

                    if (!hasPlayer)
                    {
                        // The row is parented under GameListContainer, and OnClickGameInfo is
                        // passed as the row's click callback.
                        var gameInfo = Instantiate(GameInfoUIPrefab, GameListContainer);
                        gameInfo.SetupGameInfo(game, OnClickGameInfo);
                        m_GameInfos.Add(game.GameId, gameInfo);
                    }
                }
            }
            else if (m_GameInfos.ContainsKey(game.GameId))
            {
                Destroy(m_GameInfos[game.GameId].gameObject);
                m_GameInfos.Remove(game.GameId);
            }
        }

        // The "no game" text is shown exactly when no rows remain.
        m_TxtNoGame.gameObject.SetActive(m_GameInfos.Count <= 0);
    }

    /// <summary>
    /// Checks the filter fields in order and returns false on the first mismatch; any field set to
    /// its Any value skips that check.
    /// </summary>
    private bool IsInFilters(GameDetails aGameDetails)
    {
        // No filter
        if (m_Filter == null)
        {
            return true;
        }

        var gameConfig = ByteConverter.ByteArrayToObject<GameConfigurationData>(aGameDetails.Configuration.Data.ToByteArray());
        var gameInfoData = MonoSingleton<AsmodeeManager>.Instance.ServerConnectionHandler.GameInfo.GetGameInfoData(gameConfig);
        // Game Variant Filter
        if (m_Filter.GameVariant != EGameVariant.Any && gameInfoData.GameVariant != (int)m_Filter.GameVariant)
        {
            return false;
        }
        // Draft Variant Filter
        if (m_Filter.IsDraftVariantGame != (int)EFilterGlobal.Any)
        {
            // Whether a game is a draft variant is derived from its state machine id.
            var isDraftVariantGame = EStateMachineHelper.IsDraftVariantGame((EStateMachine)gameInfoData.StateMachineID);

            if ((m_Filter.IsDraftVariantGame == (int)EFilterBool.No && isDraftVariantGame) || (m_Filter.IsDraftVariantGame == (int)EFilterBool.Yes && !isDraftVariantGame))
            {
                return false;
            }
        }
        // Prelude Phase Filter
        if (m_Filter.UsePreludePhase != (int)EFilterGlobal.Any && gameInfoData.UsePreludePhase != (m_Filter.UsePreludePhase == (int)EFilterBool.Yes))
        {
            return false;
        }
        // BoardType Filter
        if (m_Filter.BoardType.HasValue && gameInfoData.BoardType != (int)m_Filter.BoardType.Value)
        {
            return false;
        }
        // Corporation Cards Filters
        if (m_Filter.IsCorporationCardsSpecified())
        {
            foreach (EGameExtension extension in Enum.GetValues(typeof(EGameExtension)))
            {
                if (m_Filter.IsCorporationCardsSpecified(extension) && (m_Filter.UseCorporationCards(extension) == (int)EFilterBool.Yes) != gameInfoData.ExtensionCorporationCards.Contains((int)extension))
                {
                    return false;
                }
            }
            // Corporation Cards Highlight Draw Filter
            if (m_Filter.UseCorporationHighlightDraw != (int)EFilterGlobal.Any && m_Filter.UseAnyCorporationCards() && m_Filter.UseCorporationHighlightDraw != gameInfoData.CorporationCardsDrawType)
            {
                return false;
            }
        }
        // Action Cards Filters
        if (m_Filter.IsActionCardsSpecified())
        {
            foreach (EGameExtension extension in Enum.GetValues(typeof(EGameExtension)))
            {
                if (m_Filter.IsActionCardsSpecified(extension) && (m_Filter.UseActionCards(extension) == (int)EFilterBool.Yes) != gameInfoData.ExtensionActionCards.Contains((int)extension))
                {
                    return false;
                }
            }
        }
        // Number of player(s) Filter
        if (m_Filter.NbPlayers != OnlineGameParameters.SINGLE_PLAYER_MODE && m_Filter.NbPlayers > aGameDetails.Configuration.MaxPlayers)
        {
            return false;
        }
        // Game Time Filter
        if (m_Filter.GameTime != (int)EFilterGlobal.Any && OnlineGameParameters.GetTimeInt(m_Filter.GameTime) > aGameDetails.Configuration.Timeout)
        {
            return false;
        }
        // Minimum Karma Filter
        if ((m_Filter.MinimumKarma - 1) * 20 > aGameDetails.Configuration.MinKarma)
        {
            return false;
        }
        // Ranked Game Filter
        if (m_Filter.IsRankedGame != (int)EFilterGlobal.Any)
        {
            if ((m_Filter.IsRankedGame == (int)EFilterBool.Yes && aGameDetails.Configuration.Rated == false) ||
                (m_Filter.IsRankedGame == (int)EFilterBool.No && aGameDetails.Configuration.Rated == true))
            {
                return false;
            }
        }
        // isBotSwap Filter
        if ((m_Filter.UseBotSwap != (int)EFilterGlobal.Any && m_Filter.UseBotSwap == (int)EFilterBool.No && gameConfig.hasBotSwawp) || (m_Filter.UseBotSwap == (int)EFilterBool.Yes && !gameConfig.hasBotSwawp))
        {
            return false;
        }

        return true;
    }

    private void OnClickGameInfo(GameDetails aGameDetails)
    {
        // Set before the screens change so that a later OnDestroy does not log the "quit" event.
        m_HasJustJoinedGame = true;

        MonoSingleton<AsmodeeManager>.Instance.ServerConnectionHandler.JoinGame(aGameDetails.GameId, "");

        var gameCreationData = new GameCreationData(ECreationPanel.GameSettings, true, false, new CommonGameDetails(aGameDetails), null, null);

        MonoSingleton<ScreenManager>.Instance.ShowScreen(EScreen.GameCreationScreenOnline, "", gameCreationData);
        MonoSingleton<ScreenManager>.Instance.HideScreen(this);

        MonoSingleton<AsmodeeManager>.Instance.ServerConnectionHandler.GameInfo.LaunchMethod = ELaunchMethod.join;
    }

    public void OnFilterClick()
    {
        MonoSingleton<ScreenManager>.Instance.HideScreen(this, true);
        // The cast gives null if the shown screen is not a ServerBrowserFilterScreen.
        var screen = MonoSingleton<ScreenManager>.Instance.ShowScreen(EScreen.ServerBrowserFilterScreen, "", null) as ServerBrowserFilterScreen;
        screen.Init();
    }

    public void SetFilter()
    {
        // The as cast yields null when OnlineFilter is not an OnlineGameParameters, which turns
        // filtering off; the list is not repopulated here.
        m_Filter = MonoSingleton<ApplicationManager>.Instance.Configuration.OnlineFilter as OnlineGameParameters;
    }
}
