/*
 * Builds and filters a list of chat-user rows for lobby players, friends and ignored players,
 * driven by the server connection handler's lists and events. Players who need a row go into a
 * queue, and Update creates one row per call once a short delay has passed since the last one,
 * places it and applies the current filter. Tab buttons, the name filter field and the list events
 * all lead to VerifyChatUsersBasedOnFilter, which shows or hides each row. VerifyIfEmpty then
 * shows a localized message when no row is visible. Initialize subscribes the handlers and
 * OnDestroy removes them.
 */
using com.zenmerix.async;
using LorvaTor;
using LorvaTor.EltaVio;
using LorvaTor.Localization;
using LorvaTor.ScreenModule;
using System.Collections.Generic;
using System.Linq;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class ChatScreen : BaseScreen
{
    #region Types
    /// <summary>
    /// None is only the starting value, so the first OnAllPlayersButtonTriggered call from
    /// Initialize is not cut short by its early return.
    /// </summary>
    private enum EFilterState
    {
        None,
        AllUsers,
        FriendUsers,
        IgnoreUsers
    }
    #endregion

    #region Fields
    public CanvasGroup CanvasGroup;
    public ScrollRect Scrollview;
    public GameObject Handle;
    public GameObject FilterContainer;
    public TextMeshProUGUI OnlinePlayerCountText;

    [Header("Prefabs")]
    public ChatController ChatController;
    public GameObject ChatUserPrefab;

    [Header("Containers")]
    public Transform ChatUsersContainer;
    public Transform ChatContainer;
    public PlayerProfileComponent PlayerProfileContainer;

    [Header("Empty Chat")]
    public GameObject EmptyChatUser;

    [Header("Input Fields")]
    public TMP_InputField FilterInputField;

    [Header("Tabs")]
    public Button AllPlayerTabButton;
    public Button FriendTabButton;
    public Button BlockedTabButton;
    
    private Color baseColor;
    const float TIME_NEXT_CHAT_ENTRY = 0.01f;
    /// <summary>
    /// Minimum seconds between two rows built in Update, measured against m_LastChatUserAdded.
    /// </summary>
    const float TIME_NEXT_CHAT_USER = 0.01f;

    /// <summary>
    /// Rows already built; players are matched by WWWId here and in the queue, so AddChatUser never
    /// gives a player a second row.
    /// </summary>
    private List<ChatUser> m_ChatUsers = new List<ChatUser>();
    /// <summary>
    /// Chat entries passed to OnChatMessageReceivedHandler are kept here in arrival order.
    /// </summary>
    private Queue<ChatHistoryEntry> m_QueuedMessages = new Queue<ChatHistoryEntry>();
    /// <summary>
    /// Players waiting for a row; Update drains it one player at a time.
    /// </summary>
    private Queue<Player> m_QueuedUsers = new Queue<Player>();

    [HideInInspector]
    public bool IsOpen = false;
    private float m_LastChatAddedEntry;
    /// <summary>
    /// Time.time when the last row was built; it starts at 0, so the first row appears once
    /// Time.time reaches 0.01.
    /// </summary>
    private float m_LastChatUserAdded;
    private EFilterState m_Filter = EFilterState.None;
    private float m_HandleOffset;
    /// <summary>
    /// Snapshot of the lobby list taken in Initialize and after each lobby update, diffed against
    /// the new list to find who joined and who left.
    /// </summary>
    private List<Player> m_CurrentPlayers;
    #endregion


    #region Methods
    /// <summary>
    /// Hides the profile, creates the chat controller, snapshots the lobby and queues its players.
    /// Friends and ignored players go through OnLobbyPlayerAddedHandler; since no rows exist yet,
    /// each is queued. The events are then subscribed and the All tab is selected.
    /// </summary>
    public void Initialize()
    {
        PlayerProfileContainer.gameObject.SetActive(false);

        ChatController chatController = Instantiate(ChatController, ChatContainer);

        chatController.Initialize(0);


        m_CurrentPlayers = new List<Player>(AsmodeeManager.Instance.ServerConnectionHandler.LobbyPlayerList);
        OnlinePlayerCountText.text = m_CurrentPlayers.Count.ToString();

        // Lobby players are queued directly. The friend and ignore loops below pass through
        // AddChatUser, which skips anyone already queued, so a friend who is also in the lobby
        // gets only one row.
        m_QueuedUsers = new Queue<Player>(AsmodeeManager.Instance.ServerConnectionHandler.LobbyPlayerList);

        foreach (var player in AsmodeeManager.Instance.ServerConnectionHandler.FriendList)
        {
            OnLobbyPlayerAddedHandler(player);
        }
        foreach (var player in AsmodeeManager.Instance.ServerConnectionHandler.IgnoreList)
        {
            OnLobbyPlayerAddedHandler(player);
        }

        AsmodeeManager.Instance.ServerConnectionHandler.FriendListReceived += OnFriendIgnoreListReceived;
        AsmodeeManager.Instance.ServerConnectionHandler.IgnoreListReceived += OnFriendIgnoreListReceived;
        AsmodeeManager.Instance.ServerConnectionHandler.FriendAdded += OnFriendIgnorePlayerAdded;
        AsmodeeManager.Instance.ServerConnectionHandler.IgnoreAdded += OnFriendIgnorePlayerAdded;
        AsmodeeManager.Instance.ServerConnectionHandler.FriendRemoved += OnFriendIgnorePlayerRemoved;
        AsmodeeManager.Instance.ServerConnectionHandler.IgnoreRemoved += OnFriendIgnorePlayerRemoved;
        AsmodeeManager.Instance.ServerConnectionHandler.PlayerInLobbyListReceived += OnPlayerInLobbyListReceived;        

        OnAllPlayersButtonTriggered();
    }

    /// <summary>
    /// Except uses Player's default equality. Example: snapshot [A,B] and new list [B,C] give C as
    /// joined and A as left. The snapshot is then replaced so the next update diffs against the
    /// current list.
    /// </summary>
    private void OnPlayerInLobbyListReceived()
    {
        foreach (var toAdd in AsmodeeManager.Instance.ServerConnectionHandler.LobbyPlayerList.Except(m_CurrentPlayers))
        {
            OnLobbyPlayerAddedHandler(toAdd);
        }

        foreach (var toRemove in m_CurrentPlayers.Except(AsmodeeManager.Instance.ServerConnectionHandler.LobbyPlayerList))
        {
            OnLobbyPlayersRemovedHandler(toRemove);
        }

        m_CurrentPlayers = new List<Player>(AsmodeeManager.Instance.ServerConnectionHandler.LobbyPlayerList);

        OnlinePlayerCountText.text = m_CurrentPlayers.Count.ToString();
    }

    public void Update()
    {
        if (m_QueuedUsers.Count > 0)
        {
            // At most one row is built per call, and only after the delay has passed, so a large
            // queue is spread over several frames.
            if (Time.time >= TIME_NEXT_CHAT_USER + m_LastChatUserAdded)
            {
                m_LastChatUserAdded = Time.time;
                
                // The prefab is created unparented. SetParent keeps world position by default, so
                // scale and anchored z are reset afterwards to fit the container.
                ChatUser newChatUser = Instantiate<GameObject>(ChatUserPrefab).GetComponent<ChatUser>();

                newChatUser.transform.SetParent(ChatUsersContainer);

                newChatUser.transform.localScale = Vector3.one;

                newChatUser.SelectUser += ShowPlayerProfile;

                RectTransform rect = newChatUser.GetComponent<RectTransform>();

                rect.anchoredPosition3D = new Vector3(rect.anchoredPosition3D.x, rect.anchoredPosition3D.y, 0);

                newChatUser.Initialize(m_QueuedUsers.Dequeue());

                m_ChatUsers.Add(newChatUser);

                OnlinePlayerCountText.text = AsmodeeManager.Instance.ServerConnectionHandler.LobbyPlayerList.Count.ToString();

                // A row for a lobby player takes that player's index in LobbyPlayerList as its
                // sibling index, so lobby index 3 gives sibling 3. Offline friends or ignored
                // players go to the end.
                Player onlineChatUser = AsmodeeManager.Instance.ServerConnectionHandler.LobbyPlayerList.FirstOrDefault(p => p.DowPlayer.WWWId == newChatUser.player.DowPlayer.WWWId);

                if (onlineChatUser != null)
                {
                    newChatUser.transform.SetSiblingIndex(AsmodeeManager.Instance.ServerConnectionHandler.LobbyPlayerList.IndexOf(onlineChatUser));
                }
                else
                {
                    newChatUser.transform.SetAsLastSibling();
                }

                // The current filter is applied at once, so a row that does not match is hidden
                // from its first frame.
                VerifyChatUsersBasedOnFilter(newChatUser);
            }
        }

        // Runs every frame, so the empty message tracks rows hidden or destroyed by any path.
        VerifyIfEmpty();
    }

    protected override void OnDestroy()
    {
        // Unsubscribes only while the manager still exists, so Instance is not read after it is
        // gone.
        if (AsmodeeManager.IsInstantiated)
        {
            AsmodeeManager.Instance.ServerConnectionHandler.FriendListReceived -= OnFriendIgnoreListReceived;
            AsmodeeManager.Instance.ServerConnectionHandler.IgnoreListReceived -= OnFriendIgnoreListReceived;
            AsmodeeManager.Instance.ServerConnectionHandler.FriendAdded -= OnFriendIgnorePlayerAdded;
            AsmodeeManager.Instance.ServerConnectionHandler.IgnoreAdded -= OnFriendIgnorePlayerAdded;
            AsmodeeManager.Instance.ServerConnectionHandler.FriendRemoved -= OnFriendIgnorePlayerRemoved;
            AsmodeeManager.Instance.ServerConnectionHandler.IgnoreRemoved -= OnFriendIgnorePlayerRemoved;
            AsmodeeManager.Instance.ServerConnectionHandler.PlayerInLobbyListReceived -= OnPlayerInLobbyListReceived;
        }
    }

    /// <summary>
    /// Stops the handle image and the whole canvas group from receiving clicks; EnableHandle below
    /// restores both.
    /// </summary>
    public void DisableHandle()
    {
        Handle.GetComponent<Image>().raycastTarget = false;
        CanvasGroup.blocksRaycasts = CanvasGroup.interactable = false;
    }

    public void EnableHandle()
    {
        Handle.GetComponent<Image>().raycastTarget = true;
        CanvasGroup.blocksRaycasts = CanvasGroup.interactable = true;
    }

    /// <summary>
    /// Wired to each row's SelectUser in Update. It swaps the chat container for the profile view,
    /// and ClosePlayerProfile swaps them back.
    /// </summary>
    private void ShowPlayerProfile(TorsaNix.Network.RestApi.UserRankGetUserRankData aRankInfo)
    {
        ChatContainer.gameObject.SetActive(false);
        PlayerProfileContainer.gameObject.SetActive(true);

        PlayerProfileContainer.ConfigurePlayer(aRankInfo, false, null, -1);
    }

    public void ClosePlayerProfile()
    {
        ChatContainer.gameObject.SetActive(true);
        PlayerProfileContainer.gameObject.SetActive(false);
    }

    /// <summary>
    /// Shared by both list events. It queues any friend or ignored player without a row, then
    /// refilters every row because tab membership may have changed.
    /// </summary>
    private void OnFriendIgnoreListReceived()
    {
        foreach (Player friend in AsmodeeManager.Instance.ServerConnectionHandler.FriendList)
        {
            AddChatUser(friend);
        }

        foreach (Player ignore in AsmodeeManager.Instance.ServerConnectionHandler.IgnoreList)
        {
            AddChatUser(ignore);
        }

        VerifyAllChatUsersBasedOnFilter();
    }

    private void VerifyChatUsersBasedOnFilter(ChatUser aChatUserToVerify)
    {
        // The name filter comes first and is a case-insensitive substring match. With filter "ab",
        // the name "Cabin" lowers to "cabin", matches and goes on to the tab check. A name that
        // does not match is hidden whatever the tab.
        if (!string.IsNullOrEmpty(FilterInputField.text))
        {
            if (!aChatUserToVerify.player.DowPlayer.Name.ToLower().Contains(FilterInputField.text.ToLower()))
            {
                aChatUserToVerify.gameObject.SetActive(false);
                return;
            }
        }

        // Each tab compares WWWId against its list. With m_Filter at None no case matches, and the
        // row's active state is left as it was.
        switch (m_Filter)
        {
            case EFilterState.FriendUsers:
                aChatUserToVerify.gameObject.SetActive(AsmodeeManager.Instance.ServerConnectionHandler.FriendList.Exists(p => p.DowPlayer.WWWId == aChatUserToVerify.player.DowPlayer.WWWId));

                break;

            case EFilterState.IgnoreUsers:
                aChatUserToVerify.gameObject.SetActive(AsmodeeManager.Instance.ServerConnectionHandler.IgnoreList.Exists(p => p.DowPlayer.WWWId == aChatUserToVerify.player.DowPlayer.WWWId));

                break;

            case EFilterState.AllUsers:
                // On the All tab the local player's own row is always hidden; other rows show only
                // while their player is in the lobby.
                if (AsmodeeManager.Instance.ServerConnectionHandler.Persistence.ConnectedPlayer != null && AsmodeeManager.Instance.ServerConnectionHandler.ConnectedPlayer.DowPlayer.WWWId == aChatUserToVerify.player.DowPlayer.WWWId)
                {
                    aChatUserToVerify.gameObject.SetActive(false);
                    break;
                }

                aChatUserToVerify.gameObject.SetActive(AsmodeeManager.Instance.ServerConnectionHandler.LobbyPlayerList.Exists(p => p.DowPlayer.WWWId == aChatUserToVerify.player.DowPlayer.WWWId));

                break;
        }
    }

    private void VerifyAllChatUsersBasedOnFilter()
    {
        for (int i = 0; i < m_ChatUsers.Count; i++)
        {
            VerifyChatUsersBasedOnFilter(m_ChatUsers[i]);
        }

        VerifyIfEmpty();
    }

    /// <summary>
    /// The message object is shown exactly when no row is active in the hierarchy. Its text is set
    /// only in that case: a non-empty name filter chooses the not-found text, otherwise the text
    /// for the current tab is used.
    /// </summary>
    private void VerifyIfEmpty()
    {
        bool isEmpty = true;

        foreach (var chatusers in m_ChatUsers)
        {
            if (chatusers.gameObject.activeInHierarchy)
            {
                isEmpty = false;
                break;
            }
        }

        string key = string.Empty;

        if (string.IsNullOrEmpty(FilterInputField.text))
        {
            switch (m_Filter)
            {
                case EFilterState.FriendUsers: key = "Menus/FriendEmpty"; break;
                case EFilterState.IgnoreUsers: key = "Menus/BlockEmpty"; break;
                case EFilterState.AllUsers: key = "Menus/ChatEmpty"; break;
            }
        }
        else
        {
            key = "Menus/FindFriendsNo";
        }
        
        if (isEmpty)
        {
            EmptyChatUser.GetComponent<TextMeshProUGUI>().text = LocalizationInterface.GetLocalizedText(key); 
        }

        EmptyChatUser.SetActive(isEmpty);
    }

    /// <summary>
    /// Hides a chat node whose sender GlobalPlayerID equals the WWWId of an ignored player.
    /// </summary>
    private void VerifyChatMessage(ChatNode aChatNode)
    {
        bool shouldDisplay = true;

        if (AsmodeeManager.Instance.ServerConnectionHandler.IgnoreList.Exists(p => p.DowPlayer.WWWId == aChatNode.ChatEntry.GlobalPlayerID))
        {
            shouldDisplay = false;
        }

        aChatNode.gameObject.SetActive(shouldDisplay);
    }

    /// <summary>
    /// A player without a row is queued, and Update places the row later. A player with a row, such
    /// as an offline friend, is refiltered and moved to the top.
    /// </summary>
    private void OnLobbyPlayerAddedHandler(Player aPlayerAdded)
    {
        ChatUser chatUser = m_ChatUsers.Find(c => c.player.DowPlayer.WWWId == aPlayerAdded.DowPlayer.WWWId);

        if (chatUser == null)
        {
            AddChatUser(aPlayerAdded);

            return;
        }
        
        VerifyChatUsersBasedOnFilter(chatUser);

        chatUser.transform.SetAsFirstSibling();
    }

    /// <summary>
    /// Friends and ignored players keep their row when they leave the lobby. The row is refiltered,
    /// so the All tab hides it, and moved to the bottom. Any other player's row or queue entry is
    /// removed.
    /// </summary>
    private void OnLobbyPlayersRemovedHandler(Player aPlayerRemoved)
    {
        if (AsmodeeManager.Instance.ServerConnectionHandler.FriendList.Exists(p => p.DowPlayer.WWWId == aPlayerRemoved.DowPlayer.WWWId) ||
            AsmodeeManager.Instance.ServerConnectionHandler.IgnoreList.Exists(p => p.DowPlayer.WWWId == aPlayerRemoved.DowPlayer.WWWId))
        {
            ChatUser chatUser = m_ChatUsers.Find(c => c.player.DowPlayer.WWWId == aPlayerRemoved.DowPlayer.WWWId);

            if (chatUser != null)
            {
                VerifyChatUsersBasedOnFilter(chatUser);

                chatUser.transform.SetAsLastSibling();
            }
        }
        else
        {
            RemoveChatUser(aPlayerRemoved);
        }
    }

    /// <summary>
    /// The friend check runs first, so a player in both lists logs "add". The ignore event also
    /// passes the friend count.
    /// </summary>
    private void OnFriendIgnorePlayerAdded(Player aPlayerAdded)
    {
        AddChatUser(aPlayerAdded);

        if (AsmodeeManager.Instance.ServerConnectionHandler.FriendList.Exists(f => f.DowPlayer.WWWId == aPlayerAdded.DowPlayer.WWWId))
        {
            TorsaNix.Analytics.AnalyticsEvents.LogFriendManagementEvent("add", aPlayerAdded.DowPlayer.WWWId, AsmodeeManager.Instance.ServerConnectionHandler.FriendList.Count);
        }
        else
        {
            if (AsmodeeManager.Instance.ServerConnectionHandler.IgnoreList.Exists(f => f.DowPlayer.WWWId == aPlayerAdded.DowPlayer.WWWId))
            {
                TorsaNix.Analytics.AnalyticsEvents.LogFriendManagementEvent("ignore", aPlayerAdded.DowPlayer.WWWId, AsmodeeManager.Instance.ServerConnectionHandler.FriendList.Count);
            }
        }
    }

    private void OnFriendIgnorePlayerRemoved(Player aPlayerRemoved)
    {
        if (aPlayerRemoved == null)
        {
            return;
        }

        // A player still in the lobby keeps the row, since it is still needed on the All tab.
        if (!AsmodeeManager.Instance.ServerConnectionHandler.LobbyPlayerList.Exists(p => p.DowPlayer.WWWId == aPlayerRemoved.DowPlayer.WWWId))
        {
            RemoveChatUser(aPlayerRemoved);
        }

        // "remove" is logged whenever the player is not in FriendList after the event, and that
        // includes removal from the ignore list.
        if (!AsmodeeManager.Instance.ServerConnectionHandler.FriendList.Exists(f => f.DowPlayer.WWWId == aPlayerRemoved.DowPlayer.WWWId))
        {
            TorsaNix.Analytics.AnalyticsEvents.LogFriendManagementEvent("remove", aPlayerRemoved.DowPlayer.WWWId, AsmodeeManager.Instance.ServerConnectionHandler.FriendList.Count);
        }
    }

    /// <summary>
    /// Matches by WWWId against both the built rows and the queue; ToList copies the queue so
    /// Exists can be used on it.
    /// </summary>
    private void AddChatUser(Player aPlayerAdded)
    {
        if (!m_ChatUsers.Exists(c => c.player.DowPlayer.WWWId == aPlayerAdded.DowPlayer.WWWId) && !m_QueuedUsers.ToList().Exists(p => p.DowPlayer.WWWId == aPlayerAdded.DowPlayer.WWWId))
        {
            m_QueuedUsers.Enqueue(aPlayerAdded);
        }
    }

    private void RemoveChatUser(Player aPlayerRemoved)
    {
        ChatUser chatUserToRemove = m_ChatUsers.Find(cu => cu.player.DowPlayer.WWWId == aPlayerRemoved.DowPlayer.WWWId);

        if (chatUserToRemove != null)
        {
            // The entry is taken out of the list before Destroy, so later loops over m_ChatUsers
            // never reach the destroyed row.
            m_ChatUsers.Remove(chatUserToRemove);
            Destroy(chatUserToRemove.gameObject);
            OnlinePlayerCountText.text = AsmodeeManager.Instance.ServerConnectionHandler.LobbyPlayerList.Count.ToString();
        }
        else
        {
            // The queue is rebuilt without every entry that has this WWWId, keeping the order of
            // the rest.
            if (m_QueuedUsers.Contains(aPlayerRemoved))
            {
                m_QueuedUsers = new Queue<Player>(m_QueuedUsers.Where(qu => qu.DowPlayer.WWWId != aPlayerRemoved.DowPlayer.WWWId));
            }

            return;
        }
    }

    private void OnExitGame()
    {
        FilterContainer.SetActive(true);
    }

    private void OnChatMessageReceivedHandler(ChatHistoryEntry aNewEntry)
    {
        this.m_QueuedMessages.Enqueue(aNewEntry);
    }

    private void InitializeChatScreen()
    {
        VerifyIfEmpty();
    }

    public void OnAllPlayersButtonTriggered()
    {
        // Choosing the active tab again does nothing. Otherwise the tab is selected, every tab's
        // colour is reset, this tab's normal colour is set to its highlighted colour, and all rows
        // are refiltered.
        if (m_Filter == EFilterState.AllUsers)
        {
            return;
        }

        m_Filter = EFilterState.AllUsers;
        ResetTabsColors();

        ColorBlock colors = AllPlayerTabButton.colors;
        colors.normalColor = colors.highlightedColor;
        AllPlayerTabButton.colors = colors;

        VerifyAllChatUsersBasedOnFilter();
    }

    public void OnFriendPlayersButtonTriggered()
    {
        if (m_Filter == EFilterState.FriendUsers)
        {
            return;
        }

        m_Filter = EFilterState.FriendUsers;
        ResetTabsColors();

        ColorBlock colors = FriendTabButton.colors;
        colors.normalColor = colors.highlightedColor;
        FriendTabButton.colors = colors;

        VerifyAllChatUsersBasedOnFilter();
    }

    public void OnIgnorePlayersButtonTriggered()
    {
        if (m_Filter == EFilterState.IgnoreUsers)
        {
            return;
        }

        m_Filter = EFilterState.IgnoreUsers;
        ResetTabsColors();

        ColorBlock colors = BlockedTabButton.colors;
        colors.normalColor = colors.highlightedColor;
        BlockedTabButton.colors = colors;

        VerifyAllChatUsersBasedOnFilter();
    }

    /// <summary>
    /// Takes the All tab's ColorBlock, sets its normal colour to its disabled colour and copies the
    /// whole block to all three buttons, so the Friend and Blocked tabs also take the All tab's
    /// other colours.
    /// </summary>
    public void ResetTabsColors()
    {
        ColorBlock colors = AllPlayerTabButton.colors;
        colors.normalColor = AllPlayerTabButton.colors.disabledColor;
        AllPlayerTabButton.colors = colors;
        FriendTabButton.colors = colors;
        BlockedTabButton.colors = colors;
    }

    /// <summary>
    /// Refilters after clearing the text, so rows hidden only by the name filter appear again.
    /// </summary>
    public void ClearInputField()
    {
        FilterInputField.text = "";
        VerifyAllChatUsersBasedOnFilter();
    }

    /// <summary>
    /// Wired to the filter field; each edit refilters every row and updates the empty message.
    /// </summary>
    public void OnChatUserNameFilterValueChanged()
    {
        VerifyAllChatUsersBasedOnFilter();
    }

    public void OnDebugChatUserNameFilterValueChanged()
    {
        VerifyAllChatUsersBasedOnFilter();
    }
    #endregion
}
