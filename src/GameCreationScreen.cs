/*
 * Drives a game setup screen that creates new local, online public or online private games and
 * also shows the details of games that already exist. InitInfo reads a GameCreationData, picks the
 * panel and element set, and fills the player slot list from saved or server data. Player slots
 * live in m_Players while friend items live in m_FriendsToAdd, and the shared GameInfo on the
 * server connection handler is written from these lists. Server events, hooked in Awake and
 * unhooked in OnDestroy, update the slots as players join, leave or answer invites, and start the
 * game once everyone is in.
 */
using System.Collections.Generic;
using System.Linq;
using RentaBex.WelviNor.Plugin.Manager.Persistence;
using TorsaNix.Analytics;
using TorsaNix.Foundation;
using TorsaNix.Network.RestApi;
using TorsaNix.Utils;
using com.zenmerix.async;
using DG.Tweening;
using LorvaTor;
using LorvaTor.EltaVio;
using LorvaTor.Audio;
using LorvaTor.Localization;
using LorvaTor.ScreenModule;
using LorvaTor.TerraformingMars;
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using Player = com.zenmerix.Player;

/// <summary>
/// The game creation screen.
/// </summary>
public class GameCreationScreen : BaseScreen
{
    /// <summary>
    /// Inspector-set pair of object lists that switches the screen between its layout variants
    /// (local, online, private, info, solo).
    /// </summary>
    [System.Serializable]
    public struct ActivablesElementsList
    {
        [SerializeField] GameObject[] ToEnables;
        [SerializeField] GameObject[] ToDisables;

        /// <summary>
        /// Runs the disables before the enables, so an object listed in both ends up active.
        /// </summary>
        public void Activate()
        {
            foreach (var disabled in ToDisables)
            {
                disabled.SetActive(false);
            }

            foreach (var enabled in ToEnables)
            {
                enabled.SetActive(true);
            }
        }
    }

    #region Private properties

    /// <summary>
    /// Static, so it outlives this screen instance; InitInfo falls back to it when called without
    /// usable data, for example when the screen is reopened.
    /// </summary>
    private static GameCreationData   LastUsedGameCreationData;
    
    /// <summary>
    /// Set once in InitInfo; almost every other method reads it, so InitInfo must run before them.
    /// </summary>
    private GameCreationData m_GameCreationData;
    /// <summary>
    /// Player slot widgets in display order; a slot's index here is the index passed to its
    /// Initialize and ChangeData calls.
    /// </summary>
    private List<GamePlayerUI> m_Players = new List<GamePlayerUI>();
    private ECreationPanel m_CurrentPanelType = ECreationPanel.GameSettings;
    private GameObject m_CurrentPanel;
    /// <summary>
    /// Friend list entries that can still be added; an entry is removed when its player takes a
    /// slot and recreated when the slot is removed.
    /// </summary>
    private List<AddFriendItem> m_FriendsToAdd = new List<AddFriendItem>();
    /// <summary>
    /// Lets Update drive the add and create buttons; SetGameCreated turns it off once the game
    /// exists.
    /// </summary>
    private bool m_UpdateBtn = false;
    /// <summary>
    /// Filled only by OnPrivateGameCreated; invite answers, back button and disconnect handling use
    /// it to tell whether a private game has been created on the server.
    /// </summary>
    private com.zenmerix.async.GameDetails m_PrivateGameDetails;

    private ChatController Chat;

    #endregion

    #region Public properties

    /// <summary>
    /// Based on the default panel given at init, not on the panel currently shown, and counts the
    /// chat lobby as an info view.
    /// </summary>
    public bool IsGameInfo => m_GameCreationData.DefaultPanel == ECreationPanel.GameInfoLocal || m_GameCreationData.DefaultPanel == ECreationPanel.GameInfoOnline || m_GameCreationData.DefaultPanel == ECreationPanel.ChatLobby;
    
    public bool IsGameSettings => m_GameCreationData.DefaultPanel == ECreationPanel.GameSettings;

    /// <summary>
    /// Unlike IsGameInfo, this checks the panel currently shown.
    /// </summary>
    public bool IsWaitingForGame()
    {
        return m_CurrentPanelType == ECreationPanel.ChatLobby;
    }

    #endregion

    #region References

    [Header("References")] 
    [SerializeField] TextMeshProUGUI TxtTitle;
    [SerializeField] RectTransform PlayerListContainer;
    [SerializeField] RectTransform PanelContainer;
    [SerializeField] RectTransform FriendListContainer;
    [SerializeField] Button CreateButton;
    [SerializeField] ChangeToMainMenuOnDisconnect changeToMainMenuOnDisconnect;
    
    [Header("Prefabs")] 
    [SerializeField] GamePlayerUI GamePlayerPrefab;
    [SerializeField] AddFriendItem FriendPlayerPrefab;
    [SerializeField] GameSettingsPanel GameSettingsPanel;
    [SerializeField] GameObject InvitePlayerPanel;
    [SerializeField] GameObject SelectAIPanel;

    [Header("AddButton and references")] 
    [SerializeField] GameObject    AddPlayerObj;
    [SerializeField] Image         AddButtonBackground;
    [SerializeField] Image         AddButtonAvatar;
    [SerializeField] Sprite        AddButtonAvatarNotSelected;
    [SerializeField] Sprite        AddButtonAvatarSelected;
    [SerializeField] Color         AddButtonAvatarColorNotSelected;
    [SerializeField] Color         AddButtonAvatarColorSelected;

    #endregion

    #region GameInfo Change Panel
    [SerializeField] private ActivablesElementsList elementsSettingsLocal;
    [SerializeField] private ActivablesElementsList elementsSettingsOnline;
    [SerializeField] private ActivablesElementsList elementsSettingsOnlinePrivate;
    [SerializeField] private ActivablesElementsList elementsInfoLocal;
    [SerializeField] private ActivablesElementsList elementsInfoOnline;
    [SerializeField] private ActivablesElementsList elementsInfoSolo;
    [SerializeField] private TextMeshProUGUI TxtCreationDateLocal;
    #endregion

    #region MonoBehaviour methods

    /// <summary>
    /// Init references.
    /// </summary>
    protected override void Awake()
    {
        // Listeners are attached here and only removed in OnDestroy, so the handlers stay live for
        // the screen's whole lifetime.
        base.Awake();
        
        AttachListeners();
        
        // Default launch method; OnPrivateGameCreated changes it to inviteSent and CreateGame to
        // create.
        AsmodeeManager.Instance.ServerConnectionHandler.GameInfo.LaunchMethod = ELaunchMethod.join;
    }
    
    /// <summary>
    /// Update button status.
    /// </summary>
    private void Update()
    {
        // Stops after SetGameCreated, so the buttons keep the hidden state that method gives them.
        if (!m_UpdateBtn)
            return;

        // Hides the add button once the slot count reaches the maximum; for example, with a
        // maximum of 4 and 4 slots the button is hidden, and removing one shows it again.
        AddPlayerObj.SetActive(m_Players.Count < AsmodeeManager.Instance.ServerConnectionHandler.GameInfo.GetMaxPlayer());
        // A game needs at least two slots before it can be created.
        CreateButton.interactable = m_Players.Count >= 2;
    }

    public void OnDestroy()
    {
        DetachListeners();
        // Only the info views clear the shared GameInfo here; in the info views InitInfo leaves
        // data decoded from saves or the server in it.
        if (m_GameCreationData.DefaultPanel == ECreationPanel.GameInfoLocal || m_GameCreationData.DefaultPanel == ECreationPanel.GameInfoOnline)
        {
            // The manager may already be gone, for example during shutdown, so it is checked
            // before being touched.
            if (AsmodeeManager.IsInstantiated)
            {
                AsmodeeManager.Instance.ServerConnectionHandler.GameInfo.Reset();
            }
        }

        base.OnDestroy();
    }
    #endregion


    #region Initialization


    /// <summary>
    /// Screen initialisation.
    /// </summary>
    /// <param name="aInitInfo">Game creation data; the last used data when null.</param>
    public override void InitInfo(object aInitInfo = null)
    {
        // Clears whatever an earlier screen left in the shared GameInfo before this screen fills
        // it.
        AsmodeeManager.Instance.ServerConnectionHandler.GameInfo.Reset();

        // A missing or wrong-typed argument falls back to the data from the last call, and the
        // result is stored back for the next one.
        m_GameCreationData = aInitInfo as GameCreationData?? LastUsedGameCreationData;
        LastUsedGameCreationData = m_GameCreationData;

        AsmodeeManager.Instance.ServerConnectionHandler.GameInfo.IsOnline = m_GameCreationData.IsOnline;

        SetGameName();
        ChangeState(m_GameCreationData.DefaultPanel);

        // Starts disabled; Update enables it once two slots exist.
        CreateButton.interactable = false;

        // It's up to the number of players
        m_UpdateBtn = true;
        // Builds the friend items before any slot is added, so AddOnlinePlayer can remove the
        // friend item for each player placed in a slot.
        UpdateFriendList();

        if (m_GameCreationData.IsOnline)
        {
            // Force Open Community hub
            CommunityHubScreen.ShowCommunityHub();
        }

        var gameConfig = default(GameConfiguration);
        var players = default(List<Player>);

        // Only the settings view resets the online parameters and shows editable controls; info
        // views keep parameters from saved data.
        if (IsGameSettings)
        {
            // Reset parameters
            ApplicationManager.Instance.Configuration.OnlineGameParameters.ResetForGameCreation();
        
            // Enable / disable visual settings elements.
            if (m_GameCreationData.IsOnline)
            {
                if (m_GameCreationData.IsPrivate)
                {
                    elementsSettingsOnlinePrivate.Activate();
                }
                else
                {
                    elementsSettingsOnline.Activate();
                }
            }
            else
            {
                elementsSettingsLocal.Activate();
            }
            // Update GameSettings controls.
            GameSettingsPanel.Refresh();
        }

        // Server game details take priority over a status report; the creation label then shows
        // the current time.
        if (m_GameCreationData.GameDetails != null)
        {
            // The game has already been created..
            gameConfig = m_GameCreationData.GameDetails.Configuration;
            players = m_GameCreationData.GameDetails.Players.ToList();
            var dateString = DateToString(System.DateTime.Now);
            TxtCreationDateLocal.text = dateString;
        }
        else if (m_GameCreationData.StatusReport != null)
        {
            // GameCreatedAt counts milliseconds from the Unix epoch in UTC; the local UTC offset
            // is added to show local time, so a value of 3600000 becomes one hour past the epoch
            // plus the offset.
            gameConfig = m_GameCreationData.StatusReport.Configuration;
            players = m_GameCreationData.StatusReport.Players.ToList();
            var timezoneOffset = System.TimeZone.CurrentTimeZone.GetUtcOffset(System.DateTime.Now);
            var initialDate = new System.DateTime(1970, 1, 1, 0, 0, 0, System.DateTimeKind.Utc);
            var timeSpan = System.TimeSpan.FromMilliseconds(m_GameCreationData.StatusReport.GameCreatedAt);
            var dateTime = initialDate.Add(timeSpan+timezoneOffset);
            var dateString = DateToString(dateTime);
            TxtCreationDateLocal.text = dateString;
        }
        
        // A configuration exists only for a game already on the server, so this branch builds a
        // read-only slot list.
        if (gameConfig != null)
        {
            SetGameCreated();

            // Creates one slot per configured seat: known players fill the first seats and the
            // rest become empty slots, all capped by AddEmptyPlayer.
            for (int i = 0; i < gameConfig.MaxPlayers; i++)
            {
                if (i < players.Count)
                {
                    AddOnlinePlayer(players[i]);

                    // Player details are shown only for players who are in the lobby or when the
                    // game is already in progress; other seats keep their default slot look.
                    if (IsPlayerInLobby(players[i]) || (m_GameCreationData.StatusReport != null && m_GameCreationData.StatusReport.Status == com.zenmerix.async.GameStatus.InProgress))
                    {
                        m_Players[i].UpdateUiPlayerInfo(players[i]);
                    }
                }
                else
                {
                    AddOnlinePlayer(null);
                }
            }

            if (IsGameInfo || m_GameCreationData.DefaultPanel == ECreationPanel.GameSettings)
            {
                SetUpInfoViewOnline(gameConfig);
            }
        }
        // Handle local game.
        else if(!m_GameCreationData.IsOnline)
        {
            if (IsGameInfo && m_GameCreationData.LocalGameSave != null)
            {
                // Edit infos for created game so we can't go back to game creation info screen.
                SetUpInfoViewLocal();
            }
            else
            {
                // A new local game gets a fresh ID and starts with one human slot.
                AsmodeeManager.Instance.ServerConnectionHandler.GameInfo.GenerateGameID();

                AddOfflinePlayer(false);
            }
        }
        // Handle online solo game.
        else
        {
            // Online game with no existing configuration: the connected player takes the first
            // slot.
            AddOnlinePlayer(AsmodeeManager.Instance.ServerConnectionHandler.Persistence.ConnectedPlayer);    
        }
        
        // Delete this component if not in online mode.
        if (!m_GameCreationData.IsOnline)
            Destroy(changeToMainMenuOnDisconnect);
    }

    /// <summary>
    /// Uses the shared GameInfo only as a decoder: it loads the serialized configuration, reads the
    /// extension parameters for display and then resets it.
    /// </summary>
    private void SetUpInfoViewOnline(GameConfiguration gameConfig)
    {
        var configDataDecode = gameConfig.Data.ToByteArray();
        var readGameConfigData = ByteConverter.ByteArrayToObject<GameConfigurationData>(configDataDecode);
        var gameInfo = AsmodeeManager.Instance.ServerConnectionHandler.GameInfo;
        gameInfo.SetGameInfoByData(readGameConfigData);
        // Keeps the current GameID while applying the server configuration.
        gameInfo.SetGameInfo(gameConfig, gameInfo.GameID);

        elementsInfoOnline.Activate();

        var rankedParams = gameInfo.GetExtensionParameters();
        GameSettingsPanel.DisplayParams(rankedParams);
        
        gameInfo.Reset();
    }

    /// <summary>
    /// Rebuilds the view of a saved local game: creation date, solo or multi-player layout,
    /// parameters, and one slot per saved player.
    /// </summary>
    private void SetUpInfoViewLocal()
    {
        SetGameCreated();

        TxtCreationDateLocal.text = DateToString(m_GameCreationData.LocalGameSave.DateCreated);
        
        // A save with one player uses the solo layout; any other count uses the local multi-player
        // layout.
        if (m_GameCreationData.LocalGameSave.Players.Count == 1)
        {
            elementsInfoSolo.Activate();
        }
        else
        {
            elementsInfoLocal.Activate();
        }
        
        // Apply parameters of the current game creation
        var rankedParams = m_GameCreationData.LocalGameSave.GetExtensionParameters();
        GameSettingsPanel.DisplayParams(rankedParams);

        for (int i = 0; i < m_GameCreationData.LocalGameSave.Players.Count; i++)
        {
            
            // Human and AI agents each get a slot; other agent types add no slot.
            switch (m_GameCreationData.LocalGameSave.Players[i].AgentType)
            {
                case EAgentType.Human:
                    AddOfflinePlayer(false);
                    break;
                case EAgentType.AI:
                    // The AI level enum is passed as its integer value, which AddOfflinePlayer
                    // uses as the difficulty.
                    AddOfflinePlayer(true, (int)m_GameCreationData.LocalGameSave.Players[i].AILevel);
                    break;
            }
        }

        // The save's players are only needed for display, so the shared GameInfo is cleared
        // afterwards.
        AsmodeeManager.Instance.ServerConnectionHandler.GameInfo.Reset();
    }

    /// <summary>
    /// The connected player always counts as in the lobby; otherwise a player listed in the game
    /// details counts, and then an invitation confirmation decides by its Accepted flag. Without
    /// any of these the player is not in the lobby.
    /// </summary>
    private bool IsPlayerInLobby(Player aPlayer)
    {
        if(aPlayer.WWWId.Equals(AsmodeeManager.Instance.ServerConnectionHandler.Persistence.ConnectedPlayer.WWWId))
            return true;
        if(m_GameCreationData.GameDetails != null)
        {
            if(m_GameCreationData.GameDetails.Players.Contains(aPlayer))
                return true;
        }
        if(m_GameCreationData.StatusReport != null && m_GameCreationData.StatusReport.Invitation != null && m_GameCreationData.StatusReport.Invitation.Confirmation != null)
        {
            for (int i = 0; i < m_GameCreationData.StatusReport.Invitation.Confirmation.Count; i++)
            {
                // The first confirmation with a matching player ID decides, even when Accepted is
                // false.
                if (aPlayer.Id == m_GameCreationData.StatusReport.Invitation.Confirmation[i].PlayerId)
                {
                    return m_GameCreationData.StatusReport.Invitation.Confirmation[i].Accepted;
                }
            }
            
        }
        return false;
    }

    /// <summary>
    /// Picks a culture from the current language, defaulting to en-US for languages not listed, and
    /// formats with an abbreviated month, two-digit day, four-digit year and 12-hour time with the
    /// culture's AM/PM designator.
    /// </summary>
    private string DateToString(System.DateTime aDateTime)
    {
        var culture = new System.Globalization.CultureInfo("en-US");
        
        switch (LocalizationInterface.Language)
        {
            case "Spanish":
                culture = new System.Globalization.CultureInfo("es-ES");
                break;
            case "French":
                culture = new System.Globalization.CultureInfo("fr-FR");
                break;
            case "Italian":
                culture = new System.Globalization.CultureInfo("it-IT");
                break;
            case "German":
                culture = new System.Globalization.CultureInfo("de-DE");
                break;
            case "Swedish":
                culture = new System.Globalization.CultureInfo("sv-SE");
                break;
        }
        
        return aDateTime.ToString("MMM dd, yyyy - hh:mmtt", culture);
    }

    /// <summary>
    /// Set game name text.
    /// </summary>
    void SetGameName()
    {
        // Starts empty, so a local game outside the settings view with no server data ends up with
        // a blank title.
        string title = "";
        
        User userInfos = CoreApplication.Instance.OAuthGate.UserDetails;
        
        // Writes a default name built from the user's login name into the online parameters when
        // there are no game details or no name is set yet; CreateGame later sends that name to the
        // server.
        if (m_GameCreationData.GameDetails == null || string.IsNullOrEmpty(ApplicationManager.Instance.Configuration.OnlineGameParameters.GameName))
        {
            if (userInfos != null && m_GameCreationData.IsOnline)
            {
                title = ApplicationManager.Instance.Configuration.OnlineGameParameters.GameName = string.Format(LocalizationInterface.GetLocalizedText("Menus/DefaultGameName"), userInfos.LoginName);    
            }
        }
        
        // A name from the server replaces the default one.
        if (m_GameCreationData.GameDetails != null)
        {
            title = m_GameCreationData.GameDetails.Configuration.Name;
        }
        else if (m_GameCreationData.StatusReport != null)
        {
            title = m_GameCreationData.StatusReport.Configuration.Name;
        }

        
        // The settings view always shows a fixed heading (private, public or local) instead of the
        // game's name.
        if (IsGameSettings)
        {
            title = m_GameCreationData.IsOnline ? 
                    m_GameCreationData.IsPrivate ? 
                        LocalizationInterface.GetLocalizedText("Menus/CreateGamePrivate") : 
                        LocalizationInterface.GetLocalizedText("Menus/CreateGamePublic") 
                    : LocalizationInterface.GetLocalizedText("Menus/LocalTitle");
        }

        TxtTitle.text = title;
    }

    #endregion

    #region Players Functions

    /// <summary>
    /// Add online player.
    /// </summary>
    /// <param name="aPlayer"></param>
    public void AddOnlinePlayer(Player aPlayer)
    {
        // A null player, as passed for public games and empty seats, leaves an unfilled slot.
        var player = AddEmptyPlayer();

        // No slot was made because the list is at its maximum.
        if (player == null)
            return;

        player.CreateOnlinePlayer(aPlayer, false);

        // Remove friend item from "at home" list
        for (int i = 0; i < m_FriendsToAdd.Count; i++)
        {
            // Only the first friend item matching the player is removed.
            if (m_FriendsToAdd[i].GetPlayer.DowPlayer == aPlayer)
            {
                Destroy(m_FriendsToAdd[i].gameObject);
                m_FriendsToAdd.RemoveAt(i);
                break;
            }
        }

        CheckAutoDone();
    }

    /// <summary>
    /// Clears the player list.
    /// </summary>
    public void ClearPlayerList()
    {
        // Clears the friend items, not the player slots; walks backwards so RemoveAt never shifts
        // an entry that still has to be visited.
        if (m_FriendsToAdd == null)
            return;

        for (int i = m_FriendsToAdd.Count - 1; i >= 0; i--)
        {
            Destroy(m_FriendsToAdd[i].gameObject);
            m_FriendsToAdd.RemoveAt(i);
        }
    }

    /// <summary>
    /// Add offline player (human or AI)
    /// </summary>
    /// <param name="aIsAI"></param>
    /// <param name="aAILevel"></param>
    private void AddOfflinePlayer(bool aIsAI, int aAILevel = -1)
    {
        var player = AddEmptyPlayer();

        if (player == null)
            return;

        // An aAILevel of -1 goes with a human player.
        player.CreateOfflinePlayer(aIsAI, aAILevel);

        CheckAutoDone();
    }

    /// <summary>
    /// While the AI selection panel is open, filling the last seat returns the view to game
    /// settings. The count comes from the shared GameInfo, not from the slot list.
    /// </summary>
    private void CheckAutoDone()
    {
        if (m_CurrentPanelType != ECreationPanel.SelectAI || AsmodeeManager.Instance.ServerConnectionHandler.GameInfo.GetPlayerCount() < AsmodeeManager.Instance.ServerConnectionHandler.GameInfo.GetMaxPlayer())
            return;

        ChangeState(ECreationPanel.GameSettings);
    }

    /// <summary>
    /// Adds the empty player.
    /// </summary>
    /// <returns>The empty player.</returns>
    private GamePlayerUI AddEmptyPlayer()
    {
        // Returns null when full, so callers must check before using the result.
        if (m_Players.Count >= AsmodeeManager.Instance.ServerConnectionHandler.GameInfo.GetMaxPlayer())
            return null;

        var player = Instantiate(GamePlayerPrefab, PlayerListContainer);

        // The index is the count before adding, so it matches the slot's position in m_Players.
        player.Initialize(this, m_Players.Count);

        m_Players.Add(player);

        // Set AddPlayerObj as last sibling.
        AddPlayerObj.transform.SetAsLastSibling();

        return player;
    }

    #endregion

    #region Panel Managing

    /// <summary>
    /// Change panel according to panel type.
    /// </summary>
    /// <param name="aPanelType"></param>
    private void ChangeState(ECreationPanel aPanelType)
    {
        // Hides the old panel first; several panel types map to the same settings object, which is
        // then shown again.
        if (m_CurrentPanel != null)
            m_CurrentPanel.SetActive(false);

        m_CurrentPanel = GetPanelPrefab(aPanelType);

        // For None, the old panel stays hidden while the current type and the add button keep
        // their previous state.
        if (m_CurrentPanel == null)
            return;
        
        m_CurrentPanel.SetActive(true);
        m_CurrentPanelType = aPanelType;

        ChangeAddButtonState(aPanelType);
    }

    /// <summary>
    /// Set add button avatar & background.
    /// </summary>
    /// <param name="aPanelType"></param>
    private void ChangeAddButtonState(ECreationPanel aPanelType)
    {
        // The add button looks selected only while the AI selection panel is shown.
        if (aPanelType == ECreationPanel.SelectAI)
        {
            AddButtonBackground.color = AddButtonAvatarColorSelected;
            AddButtonAvatar.sprite = AddButtonAvatarSelected;
            return;
        }

        AddButtonBackground.color = AddButtonAvatarColorNotSelected;
        AddButtonAvatar.sprite = AddButtonAvatarNotSelected;
    }

    /// <summary>
    /// Get prefabs according to panel type
    /// </summary>
    /// <param name="aPanelType"></param>
    /// <returns></returns>
    private GameObject GetPanelPrefab(ECreationPanel aPanelType)
    {
        // The info views and the chat lobby reuse the settings panel object; any enum value not
        // handled here throws.
        switch (aPanelType)
        {
            case ECreationPanel.None:
                return null;

            case ECreationPanel.GameSettings:
                return GameSettingsPanel.gameObject;

            case ECreationPanel.InvitePlayers:
                return InvitePlayerPanel;

            case ECreationPanel.SelectAI:
                return SelectAIPanel;
            case ECreationPanel.GameInfoLocal:
            case ECreationPanel.GameInfoOnline:
            case ECreationPanel.ChatLobby:
                return GameSettingsPanel.gameObject;

            default:
                throw new System.Exception("Unable to find prefab for Panel Type : "+aPanelType);
        }
    }

    #endregion

    #region Events

    /// <summary>
    /// Each subscription here has a matching removal in DetachListeners; adding one without the
    /// other leaves the handler attached after the screen is gone.
    /// </summary>
    private void AttachListeners()
    {
        AsmodeeManager.Instance.ServerConnectionHandler.PlayerJoined += OnPlayerJoined;
        AsmodeeManager.Instance.ServerConnectionHandler.PlayerLeaved += OnPlayerLeaved;

        AsmodeeManager.Instance.ServerConnectionHandler.JoinGameDenied += OnJoinGameDenied;
        AsmodeeManager.Instance.ServerConnectionHandler.GameStartEvent += OnGameStarted;

        AsmodeeManager.Instance.ServerConnectionHandler.FriendListReceived += UpdateFriendList;

        AsmodeeManager.Instance.ServerConnectionHandler.InviteAnswerReceived += OnInviteAnswerReceived;
        AsmodeeManager.Instance.ServerConnectionHandler.PrivateGameCreated += OnPrivateGameCreated;
        AsmodeeManager.Instance.ServerConnectionHandler.DisconnectedFromServer += OnDisconnectedFromServer;
        
        AsmodeeManager.Instance.ServerConnectionHandler.ServerConnection.LobbyGameCreatedRequestReceived +=OnGameCreated;
    }

    private void DetachListeners()
    {
        // Skips removal when the manager or its handler is gone, as can happen during shutdown.
        if (AsmodeeManager.IsInstantiated && AsmodeeManager.Instance.ServerConnectionHandler != null)
        {
            AsmodeeManager.Instance.ServerConnectionHandler.PlayerJoined -= OnPlayerJoined;
            AsmodeeManager.Instance.ServerConnectionHandler.PlayerLeaved -= OnPlayerLeaved;

            AsmodeeManager.Instance.ServerConnectionHandler.JoinGameDenied -= OnJoinGameDenied;
            AsmodeeManager.Instance.ServerConnectionHandler.GameStartEvent -= OnGameStarted;

            AsmodeeManager.Instance.ServerConnectionHandler.FriendListReceived -= UpdateFriendList;
    
            AsmodeeManager.Instance.ServerConnectionHandler.InviteAnswerReceived -= OnInviteAnswerReceived;
            AsmodeeManager.Instance.ServerConnectionHandler.PrivateGameCreated -= OnPrivateGameCreated;
            AsmodeeManager.Instance.ServerConnectionHandler.DisconnectedFromServer -= OnDisconnectedFromServer;
            
            AsmodeeManager.Instance.ServerConnectionHandler.ServerConnection.LobbyGameCreatedRequestReceived -=OnGameCreated;
        }
    }

    /// <summary>
    /// Does not use its arguments; it switches to the online info layout and stamps the current
    /// time as the creation date.
    /// </summary>
    private void OnGameCreated(LobbyGameCreatedRequest arg1, long arg2)
    {
        elementsInfoOnline.Activate();
        TxtCreationDateLocal.text = DateToString(System.DateTime.Now);
        GameSettingsPanel.DisplayParams(ApplicationManager.Instance.Configuration.OnlineGameParameters);    
    }
    
    private void OnDisconnectedFromServer()
    {
        ServerConnectionHandler handler = AsmodeeManager.Instance.ServerConnectionHandler;
        // In a game, the current game details are cleared and a network-error stop is logged;
        // otherwise one is logged only if a private game was created.
        if(handler.IsInGame)
        {
            handler.Persistence.SetCurrentGameDetails(null);
            TM_AmplitudeManager.Instance.LogTableStopEvent("network_error");
        }
        else if(m_PrivateGameDetails != null)
        {
            TM_AmplitudeManager.Instance.LogTableStopEvent("network_error", new CommonGameDetails(m_PrivateGameDetails));
        }
    }
    
    private void OnPrivateGameCreated(com.zenmerix.async.GameDetails aPrivateGameDetails)
    {
        // Stored before anything else, because the invite-answer, back-button and disconnect
        // handlers all read it.
        m_PrivateGameDetails = aPrivateGameDetails;

        AsmodeeManager.Instance.ServerConnectionHandler.GameInfo.LaunchMethod = ELaunchMethod.inviteSent;
        
        GameSettingsPanel.DisplayParams(ApplicationManager.Instance.Configuration.OnlineGameParameters);

        // If no slot is waiting, for example when nobody was invited, the game starts at once
        // using the configuration decoded from the details.
        if (HaveAllPlayersAccepted())
        {
            var gameConfigDataDeserialised = ByteConverter.ByteArrayToObject<GameConfigurationData>(aPrivateGameDetails.Configuration.Data.ToByteArray());
            OnGameStarted(gameConfigDataDeserialised);
        }
        else
            TM_AmplitudeManager.Instance.LogTableStartEvent(new CommonGameDetails(aPrivateGameDetails));

        // Post events to statistic
        for (int i = 0; i < m_PrivateGameDetails.Players.Count; i++)
        {
            int playerId = m_PrivateGameDetails.Players[i].WWWId;
            if (playerId != AsmodeeManager.Instance.ServerConnectionHandler.Persistence.ConnectedPlayer.WWWId)
            {
                AnalyticsEvents.LogFriendManagementEvent("invite", playerId, AsmodeeManager.Instance.ServerConnectionHandler.FriendList.Count);
            }
        }
    }

    private void OnInviteAnswerReceived(long gameId, Player invitee, bool accept)
    {
        // A decline ends the setup: every button of the popup leaves the screen and logs a quit.
        if (!accept)
        {
            var popupInfo = new GenericPopupInfo();
            popupInfo.OkButtonCallback = popupInfo.NoButtonCallback = popupInfo.YesButtonCallback = () =>
            {
                this.OnBackButtonClick();
                TM_AmplitudeManager.Instance.LogTableStopEvent("quit");
            };
            GenericPopup.Show(EGenericPopupPreset.YesOnly, LocalizationInterface.GetLocalizedText("Menu/Invitation_GameCancelled"), popupInfo);
            return;
        }

        // Updates every slot that matches the invitee's ID.
        for (int i = 0; i < m_Players.Count; i++)
        {
            if (m_Players[i].WwwId == invitee.WWWId)
            {
                m_Players[i].UpdateUiPlayerInfo(invitee);
            }
        }

        // The remaining steps apply only to the private game created here; answers for other games
        // only update slots.
        if (m_PrivateGameDetails == null) return;

        if (m_PrivateGameDetails.GameId != gameId) return;

        if (HaveAllPlayersAccepted())
        {
            // Subscribes before requesting the list, so the reply cannot arrive before the handler
            // is attached.
            AsmodeeManager.Instance.ServerConnectionHandler.StartedGameListReceived += OnStartedGameListReceived;
            AsmodeeManager.Instance.ServerConnectionHandler.GetStartedGameList();
        }
    }

    private void OnStartedGameListReceived()
    {
        // Unsubscribes first so later list replies do not trigger another join; then joins the
        // stored private game with the shared private password.
        AsmodeeManager.Instance.ServerConnectionHandler.StartedGameListReceived -= OnStartedGameListReceived;
        AsmodeeManager.Instance.ServerConnectionHandler.JoinGame(m_PrivateGameDetails.GameId, AsmodeeManager.DEFAULT_PRIVATE_GAME_PASSWORD);
    }

    /// <summary>
    /// Returns true when no slot is in the Waiting state, including when there are no slots at all.
    /// </summary>
    private bool HaveAllPlayersAccepted()
    {
        bool accepteds = true;
        
        foreach (var player in m_Players)
        {
            if (accepteds && player.CurrentState == EGamePlayerState.Waiting)
            {
                accepteds = false;
            }
        }

        return accepteds;
    }

    private void OnPlayerJoined(Player aPlayer)
    {
        // Table start is logged only when the joining player is the connected player.
        if(AsmodeeManager.Instance.ServerConnectionHandler.Persistence.ConnectedPlayer.WWWId == aPlayer.WWWId)
		{
            TM_AmplitudeManager.Instance.LogTableStartEvent(AsmodeeManager.Instance.ServerConnectionHandler.Persistence.CurrentGameDetails);
		}
        
        // A player who already has a slot gets it refreshed instead of taking a second one.
        if (m_Players.Exists(p => p.WwwId == aPlayer.WWWId))
        {
            m_Players.Find(p => p.WwwId == aPlayer.WWWId).UpdateUiPlayerInfo(aPlayer);
            return;
        }
        
        // Otherwise the player takes the first waiting slot; if none is free the join is not
        // shown.
        var player = GetNextPlayerSlot();

        if (player != null)
        {
            player.UpdateUiPlayerInfo(aPlayer);
        }
    }
    
    private void OnPlayerLeaved(Player aPlayer)
    {
        for (int i = 0; i < m_Players.Count; i++)
        {
            // Only slots that are not waiting are matched, and the loop stops at the first match.
            if (m_Players[i].CurrentState != EGamePlayerState.Waiting && m_Players[i].WwwId == aPlayer.WWWId)
            {
                // In a private game a player leaving cancels the setup; in a public one the seat
                // becomes waiting again.
                if (m_GameCreationData.IsPrivate)
                {
                    GenericPopup.Show(EGenericPopupPreset.CancelOnly, LocalizationInterface.GetLocalizedText("Menu/Invitation_LeftGameCancelled"), null);

                    OnBackButtonClick();
                    TM_AmplitudeManager.Instance.LogTableStopEvent("quit");
                }
                else
                {
                    m_Players[i].SetWaiting();
                }
                
                break;
            }
        }
    }

    private void OnJoinGameDenied(LobbyJoinDeniedRequest.Types.JoinError joinError)
    {
        AsmoLogger.Notice("Online", "Join Game Denied " + joinError.ToString());

        // The message key is built from the error's numeric value, so error value 2 reads the text
        // at "ErrorMsg/JoinDenied_2".
        string errorMessage =  LocalizationInterface.GetLocalizedText("ErrorMsg/JoinDenied_" + (int)joinError);
        GenericPopup.Show(EGenericPopupPreset.YesOnly, errorMessage, new GenericPopupInfo());

        // Leaves the game, then returns to the previous screen and hides this one.
        AsmodeeManager.Instance.ServerConnectionHandler.LeaveGame(true);
        ScreenManager.Instance.ShowLastScreen();
        ScreenManager.Instance.HideScreen(this, false);
    }

    private void OnGameStarted(GameConfigurationData aConfigData)
    {
        // Online, the event is acted on only once the handler reports the game as started; the
        // received configuration is loaded into GameInfo before the scene loads.
        if (AsmodeeManager.Instance.ServerConnectionHandler.GameInfo.IsOnline)
        {
            // In chat mode, this is already received on ShowPlayScreen
            if (!AsmodeeManager.Instance.ServerConnectionHandler.IsInGameStarted)
            {
                return;
            }
            AsmodeeManager.Instance.ServerConnectionHandler.GameInfo.SetGameInfoByData(aConfigData);
            TM_AmplitudeManager.Instance.LogLobbyStopEvent("match_start");
        }

        // Only local games hide the community hub, the background and this screen when the scene
        // has loaded.
        GameManager.Instance.LoadGamescene(() =>
        {
            if (!AsmodeeManager.Instance.ServerConnectionHandler.GameInfo.IsOnline)
            {
                CommunityHubScreen.HideCommunityHub();

                ScreenManager.Instance.HideScreen(EScreen.BackgroundScreen, false);
                ScreenManager.Instance.HideScreen(this, false);
            }
        });
    }

    /// <summary>
    /// Also runs whenever a new friend list arrives; it discards all friend items and rebuilds them
    /// from the handler's list.
    /// </summary>
    private void UpdateFriendList()
    {
        ClearPlayerList();
        m_FriendsToAdd = new List<AddFriendItem>();

        for (int i = 0; i < AsmodeeManager.Instance.ServerConnectionHandler.FriendList.Count; i++)
            AddFriendItem(AsmodeeManager.Instance.ServerConnectionHandler.FriendList[i]);
    }

    /// <summary>
    /// Returns the first waiting slot in list order, or null when none is waiting.
    /// </summary>
    private GamePlayerUI GetNextPlayerSlot()
    {
        for (int i = 0; i < m_Players.Count; i++)
        {
            if (m_Players[i].CurrentState == EGamePlayerState.Waiting)
                return m_Players[i];
        }

        return null;
    }

    /// <summary>
    /// Marks the game as existing: stops button updates, hides the add and create buttons, and
    /// switches to the online info panel unless the screen was opened as an info view or already
    /// shows the chat lobby.
    /// </summary>
    private void SetGameCreated()
    {
        m_UpdateBtn = false;
        AddPlayerObj.SetActive(false);
        CreateButton.gameObject.SetActive(false);
        
        if(!IsGameInfo && m_CurrentPanelType != ECreationPanel.ChatLobby)
            ChangeState(ECreationPanel.GameInfoOnline);
    }

    public override bool OnBackButtonClick()
    {
        // Quit logging and leaving happen only when authenticated; the base back handling always
        // runs.
        if (AsmodeeManager.Instance.IsAuthenticated)
        {
            if (AsmodeeManager.Instance.ServerConnectionHandler.IsInGame)
            {
                AsmodeeManager.Instance.ServerConnectionHandler.LeaveGame(true);

                TM_AmplitudeManager.Instance.LogTableStopEvent("quit");
            }
            else if (m_PrivateGameDetails != null)
            {
                TM_AmplitudeManager.Instance.LogTableStopEvent("quit", new CommonGameDetails(m_PrivateGameDetails));
            }
        }

        return base.OnBackButtonClick();
    }

    #endregion

    #region Static functions

    /// <summary>
    /// Retrieves the static exact state machine from the game creation and parameters.
    /// </summary>
    /// <param name="aCreationData"></param>
    /// <param name="aGameParameters"></param>
    /// <returns></returns>
    public static EStateMachine GetStateMachineIDFromGameConfiguration(GameCreationData aCreationData, OnlineGameParameters aGameParameters, TM_GameInfo aGameInfo)
    {
        // Online is checked before pass-and-play, and a nonzero draft flag picks the draft
        // machine; for example an offline pass-and-play game with the flag set to 1 gives
        // PassAndPlayDraft.
        if (aCreationData.IsOnline)
        {
            return aGameParameters.IsDraftVariantGame == 0 ? EStateMachine.OnlineStandard : EStateMachine.OnlineStandardDraft;
        }
        else if(aGameInfo.IsPassAndPlayGame())
        {
            return aGameParameters.IsDraftVariantGame == 0 ? EStateMachine.PassAndPlayStandard: EStateMachine.PassAndPlayDraft;
        }
        else
        {
            return aGameParameters.IsDraftVariantGame == 0 ? EStateMachine.OfflineStandard : EStateMachine.OfflineStandardDraft;
            
        }
    }

    /// <summary>
    /// Fills the draft variant template with the localized On or Off text.
    /// </summary>
    private static string GetLocalizedDraftVariantText(bool aIsDraftVariantGame)
    {
        string localizationDraftVariantFormat = LocalizationInterface.GetLocalizedText("Menus/DraftVariant");
        string inOrOff = LocalizationInterface.GetLocalizedText(aIsDraftVariantGame? "Menus/On" : "Menus/Off");
        return string.Format(localizationDraftVariantFormat, inOrOff);
    }

    #endregion

    #region C#->Asmodee Methods

    /// <summary>
    /// Create a new game (online or offline)
    /// </summary>
    public void CreateGame()
    {
        // Create player order.
        List<int> order = new List<int>();
        // Player numbers run from 1, so three slots give 1, 2, 3 before any shuffle.
        for (int i = 1; i <= m_Players.Count; i++)
        {
            order.Add(i);
        }
        
        // With the debug setup editor enabled, shuffling happens only when its cheat asks for it;
        // otherwise the order is always shuffled, using the current millisecond (0 to 999) as the
        // argument.
        if (CoreApplication.Instance.CoreApplicationDelegate.debugToolsParameters?.enableGameSetupEditor ?? false)
        {
            if (DebugGameSetupCheats.IsPlayerOrderShuffled()) 
                order.Shuffle((int)System.DateTime.Now.Millisecond);
        }
        else
        { 
            order.Shuffle((int)System.DateTime.Now.Millisecond);
        }


        var inviteesWwwIds = default(List<int>);

        if (m_GameCreationData.IsOnline && m_GameCreationData.IsPrivate)
        {
            // For private online games every slot's ID is sent as an invitee, including the
            // creator's slot.
            inviteesWwwIds = m_Players.Select(p => p.WwwId).ToList();
        }

        OnlineGameParameters gameParameters = ApplicationManager.Instance.Configuration.OnlineGameParameters;
        gameParameters.SanitizeParametersForExtensions();
		
		var gameInfo = AsmodeeManager.Instance.ServerConnectionHandler.GameInfo;
        // Any variant is sent as Cheat1; every other variant is used as chosen.
        EGameVariant gameVariant = gameParameters.GameVariant == EGameVariant.Any ? EGameVariant.Cheat1 : gameParameters.GameVariant;
		gameInfo.SetGameVariant(gameVariant);
		gameInfo.CurrentStateMachineID = GetStateMachineIDFromGameConfiguration(m_GameCreationData, gameParameters, gameInfo);
		gameInfo.SetExtensionParameters(gameParameters);
		// Beginner corporations are used for every local game and for online games whose ranked
		// flag converts to false.
		gameInfo.UseBeginnerCorporation = !m_GameCreationData.IsOnline || System.Convert.ToBoolean(gameParameters.IsRankedGame)==false;

		// These overrides happen before the CreateGame call, which reads the changed values.
		if (m_GameCreationData.IsOnline && m_GameCreationData.IsPrivate)
        {
			// we usually reset the Minimum Karma value in the NewGameMenuState.createGame(), but private games don't go through there.
			gameParameters.MinimumKarma = 0;

			// We want to ignore what was set to a "bad" value, like 0, during a private game mode
            gameParameters.UseBotSwap = 0;
        }

		// we also usually reset "GameTime" during NewGameMenuState.createGame.
		if (gameParameters.GameTime < 0){
			gameParameters.GameTime = 3; // we use eTimerNew_10_MIN as "unlimited" duration since the game don't use low-end "NONE" anymore (same logic on BGA)
		}

		// The time limit sent is the second item of the AllowedTimes entry at GameTime, so
		// GameTime must be a valid index there; only negative values are replaced above.
		AsmodeeManager.Instance.ServerConnectionHandler.CreateGame(
            gameParameters.GameName,
            order,
            System.Convert.ToBoolean(gameParameters.UseBotSwap),
            gameParameters.MinimumKarma, 
            gameParameters.MinimumRank, 
            System.Convert.ToBoolean(gameParameters.IsRankedGame),
            OnlineGameParameters.AllowedTimes[gameParameters.GameTime].Item2,
            m_GameCreationData.IsPrivate? AsmodeeManager.DEFAULT_PRIVATE_GAME_PASSWORD : string.Empty,
            inviteesWwwIds);
        
        // Called after the request is sent, so the screen switches to its created state without
        // waiting for a reply.
        SetGameCreated();

        if (m_GameCreationData.IsOnline)
        {
            // Starts at 1 because the first slot is the connected player; every other seat waits
            // for its player to join or accept.
            for (int i = 1; i < m_Players.Count; i++)
            {
                m_Players[i].ChangeState(EGamePlayerState.Waiting, 0, "");
            }
        }

        gameInfo.LaunchMethod = ELaunchMethod.create;
    }

    #endregion

    #region Unity->C# Calls

    /// <summary>
    /// Add player.
    /// </summary>
    public void AddPlayerClick()
    {
        // Private games open the invite panel, public games add an empty seat to be filled by a
        // later join, and local games open the AI selection panel.
        if (m_GameCreationData.IsOnline)
        {
            if (m_GameCreationData.IsPrivate)
            {
                ChangeState(ECreationPanel.InvitePlayers);
            }
            else
            {
                // public games do not need to invite people, simply show last human position to be added later on
                AddOnlinePlayer(null);
            }
        }
        else
        {
            ChangeState(ECreationPanel.SelectAI);
        }

        AudioInterface.PlaySound("SFX_MENU_CONFIRM");
    }

    /// <summary>
    /// Add human player.
    ///   (button onClick())
    /// </summary>
    public void AddHumanClick()
    {
        AddOfflinePlayer(false);
    }

    /// <summary>
    /// Add AI player.
    /// </summary>
    /// <param name="aDifficulty"></param>
    public void AddAIClick(int aDifficulty)
    {
        AddOfflinePlayer(true, aDifficulty);
    }

    /// <summary>
    /// Back to game settings panel.
    /// </summary>
    public void BackToGameSettingPanel()
    {
        ChangeState(ECreationPanel.GameSettings);
    }

    /// <summary>
    /// Remove player and AIs
    /// </summary>
    /// <param name="aPlayer"></param>
    public void RemovePlayer(GamePlayerUI aPlayer)
    {
        // Unity's Destroy is deferred to the end of the frame, so the slot's Player is still
        // readable when it is added back as a friend item.
        Destroy(aPlayer.gameObject);

        m_Players.Remove(aPlayer);

        AddFriendItem(aPlayer.Player);
        // The shared GameInfo is rebuilt from the remaining slots, so seat numbers close up after
        // a removal.
        UpdateCurrentPlayers();
    }

    /// <summary>
    /// Add "at home" player.
    /// </summary>
    /// <param name="aPlayer"></param>
    private void AddFriendItem(LorvaTor.EltaVio.Player aPlayer)
    {
        // Scale is reset to one after parenting, so the item keeps its normal size inside the list
        // container.
        var item = Instantiate(FriendPlayerPrefab, FriendListContainer);
        item.Init(this, aPlayer);
        item.transform.localScale = Vector3.one;
        m_FriendsToAdd.Add(item);
    }

    /// <summary>
    /// Update players infos.
    /// </summary>
    private void UpdateCurrentPlayers()
    {
        // Clears every seat up to the maximum, then re-adds slots in list order with 1-based seat
        // numbers, so slot 0 becomes seat 1.
        var gameInfo = AsmodeeManager.Instance.ServerConnectionHandler.GameInfo;

        // Remove all previous players infos
        for (int i = 0; i < gameInfo.GetMaxPlayer(); i++)
        {
            gameInfo.RemovePlayer(i + 1);
        }

        // Add players to new list
        for (int i = 0; i < m_Players.Count; i++)
        {
            // Update agent AI difficulty
            int aiLevelInt = m_Players[i].ChangeData(i);
            // Each slot's agent type in GameInfo follows whether its slot widget reports a human
            // agent.
            var gameInfoPlayer = gameInfo.AddPlayer(m_Players[i].Player, i + 1, m_Players[i].IsHumanAgent() ? EAgentType.Human : EAgentType.AI);
            
            // ChangeData returns -1 for a slot with no AI level; any other value is set as the
            // level of that seat's AI agent.
            if (aiLevelInt != -1)
            {
                (gameInfoPlayer.Agent as TM_AIAgent).SetAILevel((EAILevel)aiLevelInt);
            }
        }
    }

    #endregion
}
