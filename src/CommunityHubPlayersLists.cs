/*
 * Shows lobby players, friends and blocked players as chat-user rows, and a separate search panel
 * filled from a login-name search or from recent opponents. OnEnable seeds a queue from the
 * connection handler's lobby, friend and ignore lists and subscribes to its events. Update then
 * drains the search-result queue in the two search states and the chat queue in every other state.
 * Each row's visibility is recomputed from the current tab, the filter text and membership in the
 * handler's lists. Tab buttons go through OnTabsButtonTriggered, which switches panels, recolors
 * buttons and clears the text field, while search results arrive page by page and reuse pooled row
 * objects.
 */
using System.Collections.Generic;
using System.Linq;
using TorsaNix.Analytics;
using TorsaNix.Foundation;
using TorsaNix.Network;
using TorsaNix.Network.RestApi;
using TorsaNix.Utils;
using TorsaNix.Utils.Extensions;
using DG.Tweening;
using LorvaTor;
using LorvaTor.NordadexModule;
using LorvaTor.EltaVio;
using NordadexManager = LorvaTor.EltaVio.AsmodeeManager;
using NordadexUser = AsmodeeUser;
using LorvaTor.Localization;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class CommunityHubPlayersLists : MonoBehaviour
{
    [SerializeField] public GameObject FilterContainer;
    
    [Header("Prefabs")]
    public GameObject ChatUserPrefab;
    public GameObject SearchUserPrefab;
    
    [Header("Containers")]
    public Transform ChatUsersContainer;
    public Transform SearchUsersContainer;

    [Header("Panel")]
    public GameObject PlayersPanel;
    public GameObject SearchPlayersPanel;
    public GameObject SearchTypeButtons;
    public GameObject ChatInputFieldPanel;

    [Header("Empty Chat")]
    public TextMeshProUGUI EmptyChatUser;
    public TextMeshProUGUI EmptySearchedUser;
    
    [Header("Input Fields")]
    public TMP_InputField FilterInputField;

    [Header("Tabs Button")]
    public Button SearchFriendInNordadexPlayerButton;
    public Button AllPlayerTabButton;
    public Button FriendTabButton;
    public Button BlockedTabButton;

    [Header("Search Type Button")]
    public Button SearchNordadexPlayerButton;
    public Button SearchRecentlyMetButton;

    [Header("Player Profile")]
    public PlayerProfileComponent PlayerProfileContainer;

    private Color m_baseColor;
    
    /// <summary>
    /// Players waiting for Update to give them a row. AddChatUser only enqueues a WWWId that is
    /// absent from both this queue and m_ChatUsers.
    /// </summary>
    private Queue<Player> m_QueuedUsers;
    /// <summary>
    /// Rows already instantiated. Every lookup into this list matches on the player's WWWId, not on
    /// the Player reference.
    /// </summary>
    private List<ChatUser> m_ChatUsers;

    /// <summary>
    /// Search results waiting for InstanciateSearchUsersEnqueueByFrame to bind them to pooled rows.
    /// </summary>
    private Queue<UserSearchResult> m_QueueSearchedUser;
    /// <summary>
    /// Pool of search rows kept across searches. Only the first m_refreshCount entries hold results
    /// of the current search; the rest are stale and kept hidden.
    /// </summary>
    private List<NordadexUser> m_SearchedUserList;

    private EFilterState m_Filter = EFilterState.None;

    /// <summary>
    /// Snapshot of the lobby list at the last sync. OnPlayerInLobbyListReceived diffs against it
    /// with Enumerable.Except, which compares Players with their default equality comparer rather
    /// than by WWWId.
    /// </summary>
    private List<Player> m_CurrentPlayers;
    /// <summary>
    /// Number of pooled search rows bound in the current search. It is reset to 0 when a search
    /// starts, so binding begins again at pool index 0.
    /// </summary>
    private int m_refreshCount = 0;
    /// <summary>
    /// Running total of search results enqueued across pages, used to stop paging.
    /// EndOfEnqueuePaginatedUser resets it to 0.
    /// </summary>
    private int m_countElement = 0;

    /// <summary>
    /// Spreads row creation over frames. For example, 35 queued players are instantiated over four
    /// frames as 10, 10, 10 and 5.
    /// </summary>
    private const int MAX_NUMBER_OF_PLAYERS_ADDED_DURING_ONE_FRAME = 10;
    /// <summary>
    /// Caps both the number of results paged in and the size of the search-row pool.
    /// </summary>
    private const int MAX_NUMBER_OF_PLAYERS_ADDED_IN_SEARCH_LIST = 500;
    
    /// <summary>
    /// Rebuilds the lists on every enable: the queues and row lists are recreated before any
    /// handler runs, because OnLobbyPlayerAddedHandler searches m_ChatUsers. If m_Filter is still
    /// AllUsers from an earlier enable, or the chat input panel is inactive, the tab call at the
    /// end returns without changing anything.
    /// </summary>
    private void OnEnable()
    {
        PlayersPanel.SetActive(true);
        PlayerProfileContainer.gameObject.SetActive(false);

        ChatUsersContainer.RemoveAllChildren();

        m_ChatUsers = new List<ChatUser>();

        // Lobby players are queued directly. Friends and blocked players are added below through
        // AddChatUser, which skips any WWWId already queued, so a friend who is also in the lobby
        // is queued once.
        m_QueuedUsers = new Queue<Player>(NordadexManager.Instance.ServerConnectionHandler.LobbyPlayerList);

        SearchUsersContainer.RemoveAllChildren();
        m_SearchedUserList = new List<NordadexUser>();
        m_QueueSearchedUser = new Queue<UserSearchResult>();
        m_CurrentPlayers = new List<Player>(NordadexManager.Instance.ServerConnectionHandler.LobbyPlayerList);
        // m_ChatUsers is empty at this point, so OnLobbyPlayerAddedHandler always takes its
        // AddChatUser branch here.
        foreach (Player player in NordadexManager.Instance.ServerConnectionHandler.FriendList)
        {
            OnLobbyPlayerAddedHandler(player);   
        }

        foreach (Player player in NordadexManager.Instance.ServerConnectionHandler.IgnoreList)
        {
            OnLobbyPlayerAddedHandler(player);  
        }
        
        // Each subscription is removed in OnDisable. Friend and ignore events share handlers
        // because both only queue, remove or recheck rows.
        NordadexManager.Instance.ServerConnectionHandler.FriendListReceived += OnFriendIgnoreListReceived;
        NordadexManager.Instance.ServerConnectionHandler.IgnoreListReceived += OnFriendIgnoreListReceived;
        NordadexManager.Instance.ServerConnectionHandler.FriendAdded += OnFriendIgnoreAdded;
        NordadexManager.Instance.ServerConnectionHandler.IgnoreAdded += OnFriendIgnoreAdded;
        NordadexManager.Instance.ServerConnectionHandler.FriendRemoved += OnFriendIgnoreRemoved;
        NordadexManager.Instance.ServerConnectionHandler.IgnoreRemoved += OnFriendIgnoreRemoved;
        NordadexManager.Instance.ServerConnectionHandler.PlayerInLobbyListReceived += OnPlayerInLobbyListReceived;

        // Selects the all-users tab. This only takes effect when m_Filter differs from AllUsers,
        // which holds on the first enable because m_Filter starts at None.
        OnTabsButtonTriggered(EFilterState.AllUsers);
    }

    /// <summary>
    /// Both search states drain the search queue. Every other state, None included, drains the chat
    /// queue.
    /// </summary>
    public void Update()
    {
        switch (m_Filter)
        {
            case EFilterState.SearchFriendInNordadexPlayer:
            case EFilterState.SearchFriendInRecentlyMet:
                InstanciateSearchUsersEnqueueByFrame();
                break;
            default:
                InstanciateChatUsersByFrame();
                break;
        }
    }

    /// <summary>
    /// Unsubscribes only while the manager singleton exists, so disabling after the manager is gone
    /// never reaches Instance.
    /// </summary>
    protected void OnDisable()
    {
        if (MonoSingleton<NordadexManager>.IsInstantiated)
        {
            NordadexManager.Instance.ServerConnectionHandler.FriendListReceived -= OnFriendIgnoreListReceived;
            NordadexManager.Instance.ServerConnectionHandler.IgnoreListReceived -= OnFriendIgnoreListReceived;
            NordadexManager.Instance.ServerConnectionHandler.FriendAdded -= OnFriendIgnoreAdded;
            NordadexManager.Instance.ServerConnectionHandler.IgnoreAdded -= OnFriendIgnoreAdded;
            NordadexManager.Instance.ServerConnectionHandler.FriendRemoved -= OnFriendIgnoreRemoved;
            NordadexManager.Instance.ServerConnectionHandler.IgnoreRemoved -= OnFriendIgnoreRemoved;
            NordadexManager.Instance.ServerConnectionHandler.PlayerInLobbyListReceived -= OnPlayerInLobbyListReceived;
        }
        
    }

    /// <summary>
    /// SelectUser handler for chat rows. It hides the list and the chat input and opens the profile
    /// with false as its second argument, the value ShowSearchedPlayerProfile passes as true.
    /// </summary>
    private void ShowPlayerProfile(UserRankGetUserRankData aRankInfo)
    {
        PlayersPanel.SetActive(false);
        ChatInputFieldPanel.SetActive(false);
        PlayerProfileContainer.gameObject.SetActive(true);
        PlayerProfileContainer.ConfigurePlayer(aRankInfo, false);
    }

    /// <summary>
    /// SelectUser handler for search rows. It hides the search panel and search-type buttons, and
    /// also passes the optional name and id to the profile.
    /// </summary>
    private void ShowSearchedPlayerProfile(UserRankGetUserRankData aRankInfo, string name = null, int id = -1)
    {
        ChatInputFieldPanel.SetActive(false);
        SearchPlayersPanel.SetActive(false);
        SearchTypeButtons.SetActive(false);
        PlayerProfileContainer.gameObject.SetActive(true);
        PlayerProfileContainer.ConfigurePlayer(aRankInfo, true, name, id);
    }

    /// <summary>
    /// Restores the search panel or the player list, whichever matches the current filter. The chat
    /// input is shown again in both cases.
    /// </summary>
    public void OnPlayerProfileDoneButtonCLicked()
    {
        var state = m_Filter == EFilterState.SearchFriendInNordadexPlayer || m_Filter == EFilterState.SearchFriendInRecentlyMet;
        SearchPlayersPanel.SetActive(state);
        SearchTypeButtons.SetActive(state);
        PlayersPanel.SetActive(!state);
        PlayerProfileContainer.gameObject.SetActive(false);
        ChatInputFieldPanel.SetActive(true);
    }

    /// <summary>
    /// Queues rows for any new friends or blocked players, then rechecks the visibility of existing
    /// rows, since a list change can alter what the Friends and Blocked tabs show. Rows queued here
    /// are checked later, when Update instantiates them.
    /// </summary>
    private void OnFriendIgnoreListReceived()
    {
        foreach (Player friend in NordadexManager.Instance.ServerConnectionHandler.FriendList)
        {
            AddChatUser(friend);   
        }
        foreach (Player ignore in NordadexManager.Instance.ServerConnectionHandler.IgnoreList)
        {
            AddChatUser(ignore);   
        }

        VerifyAllChatUsersBasedOnFilter();
    }

    /// <summary>
    /// The analytics label depends on which list now holds the player. The count passed is the
    /// friend list size in both branches.
    /// </summary>
    private void OnFriendIgnoreAdded(Player aPlayerAdded)
    {
        AddChatUser(aPlayerAdded);

        if (NordadexManager.Instance.ServerConnectionHandler.FriendList.Exists(f => f.DowPlayer.WWWId == aPlayerAdded.DowPlayer.WWWId))
        {
            AnalyticsEvents.LogFriendManagementEvent("add", aPlayerAdded.DowPlayer.WWWId, NordadexManager.Instance.ServerConnectionHandler.FriendList.Count);
        }
        else if (NordadexManager.Instance.ServerConnectionHandler.IgnoreList.Exists(f => f.DowPlayer.WWWId == aPlayerAdded.DowPlayer.WWWId))
        {
            AnalyticsEvents.LogFriendManagementEvent("ignore", aPlayerAdded.DowPlayer.WWWId, NordadexManager.Instance.ServerConnectionHandler.FriendList.Count);
        }
    }

    /// <summary>
    /// The row is removed only when the player is not in the lobby, because the all-users tab still
    /// shows lobby players.
    /// </summary>
    private void OnFriendIgnoreRemoved(Player aPlayerRemoved)
    {
        if (aPlayerRemoved == null)
        {
            return;
        }

        if (!NordadexManager.Instance.ServerConnectionHandler.LobbyPlayerList.Exists(p => p.DowPlayer.WWWId == aPlayerRemoved.DowPlayer.WWWId))
        {
            RemoveChatUser(aPlayerRemoved);
        }

        // "remove" is logged whenever the player is absent from the friend list after the event,
        // which also covers removals from the ignore list.
        if (!NordadexManager.Instance.ServerConnectionHandler.FriendList.Exists(f => f.DowPlayer.WWWId == aPlayerRemoved.DowPlayer.WWWId))
        {
            AnalyticsEvents.LogFriendManagementEvent("remove", aPlayerRemoved.DowPlayer.WWWId, NordadexManager.Instance.ServerConnectionHandler.FriendList.Count);
        }
    }

    /// <summary>
    /// Does nothing unless CoreApplication reports the main thread, because the handlers below
    /// create, move and destroy Unity objects. m_CurrentPlayers is then left unchanged, so the next
    /// call's diff still includes these joins and leaves.
    /// </summary>
    private void OnPlayerInLobbyListReceived()
    {
        if (!CoreApplication.IsMainThreadWithInstance)
        {
            return;
        }
        
        // Joins: players in the new lobby list that are not in the snapshot.
        foreach (var player in NordadexManager.Instance.ServerConnectionHandler.LobbyPlayerList.Except(m_CurrentPlayers))
        {
            OnLobbyPlayerAddedHandler(player);
        }

        // Leaves: players in the snapshot that are no longer in the lobby list.
        foreach (var player in m_CurrentPlayers.Except(NordadexManager.Instance.ServerConnectionHandler.LobbyPlayerList))
        {
            OnLobbyPlayersRemovedHandler(player);
        }

        // Takes a copy, so later changes to the handler's list cannot alter the snapshot before
        // the next diff.
        m_CurrentPlayers = new List<Player>(NordadexManager.Instance.ServerConnectionHandler.LobbyPlayerList);
    }

    /// <summary>
    /// Duplicates are checked by WWWId in both the row list and the queue. ToList copies the queue
    /// because Queue has no Exists.
    /// </summary>
    private void AddChatUser(Player aPlayerAdded)
    {
        if (!m_ChatUsers.Exists(c => c.player.DowPlayer.WWWId == aPlayerAdded.DowPlayer.WWWId))
        {
            if (!m_QueuedUsers.ToList().Exists(p => p.DowPlayer.WWWId == aPlayerAdded.DowPlayer.WWWId))
            {
                m_QueuedUsers.Enqueue(aPlayerAdded);
            }
        }
    }

    /// <summary>
    /// An instantiated row is destroyed. A player still in the queue is dropped by rebuilding the
    /// queue without every entry of that WWWId, but only when Contains finds the same Player under
    /// default equality.
    /// </summary>
    private void RemoveChatUser(Player aPlayerRemoved)
    {
        var cu = m_ChatUsers.Find(c => c.player.DowPlayer.WWWId == aPlayerRemoved.DowPlayer.WWWId);
        if (cu != null)
        {
            m_ChatUsers.Remove(cu);
            Destroy(cu.gameObject);
        }
        else
        {
            if (m_QueuedUsers.Contains(aPlayerRemoved))
            {
                m_QueuedUsers = new Queue<Player>(m_QueuedUsers.Where(qu => qu.DowPlayer.WWWId != aPlayerRemoved.DowPlayer.WWWId));
            }
        }
    }

    /// <summary>
    /// Runs in two stages. The text filter hides any name that does not contain the filter text,
    /// ignoring case; for example, "ann" matches "Joanna" because "joanna" contains "ann". Rows
    /// that pass then get the current tab's rule. Only the Friends tab turns MonitorPresence on. In
    /// None and the search states the row's active state is left as it was and MonitorPresence is
    /// set to false.
    /// </summary>
    private void VerifyChatUsersBasedOnFilter(ChatUser aChatUserToVerify)
    {
        if (!string.IsNullOrEmpty(FilterInputField.text) && !aChatUserToVerify.player.DowPlayer.Name.ToLower().Contains(FilterInputField.text.ToLower()))
        {
            aChatUserToVerify.gameObject.SetActive(false);
            return;
        }
        
        var monitorPresence = false;
        switch (m_Filter)
        {
            case EFilterState.FriendUsers:
                aChatUserToVerify.gameObject.SetActive(NordadexManager.Instance.ServerConnectionHandler.FriendList.Exists(p => p.DowPlayer.WWWId == aChatUserToVerify.player.DowPlayer.WWWId));
                monitorPresence = true;
                break;
            case EFilterState.IgnoreUsers:
                aChatUserToVerify.gameObject.SetActive(NordadexManager.Instance.ServerConnectionHandler.IgnoreList.Exists(p => p.DowPlayer.WWWId == aChatUserToVerify.player.DowPlayer.WWWId));
                break;
            case EFilterState.AllUsers:
                // The connected player's own row never shows on the all-users tab.
                if (NordadexManager.Instance.ServerConnectionHandler.ConnectedPlayer != null && NordadexManager.Instance.ServerConnectionHandler.ConnectedPlayer.DowPlayer.WWWId ==  aChatUserToVerify.player.DowPlayer.WWWId)
                {
                    aChatUserToVerify.gameObject.SetActive(false);
                }
                else
                {
                    aChatUserToVerify.gameObject.SetActive(NordadexManager.Instance.ServerConnectionHandler.LobbyPlayerList.Exists(p => p.DowPlayer.WWWId == aChatUserToVerify.player.DowPlayer.WWWId));
                }
                break;
        }
        
        aChatUserToVerify.MonitorPresence = monitorPresence;
    }

    /// <summary>
    /// In recently-met mode this walks the pooled search rows instead of chat rows. A row is
    /// visible only if its index is below m_refreshCount and its name matches the text; with 12
    /// pooled rows and 5 bound results, rows 5 to 11 are hidden. Every other state,
    /// SearchFriendInNordadexPlayer included, rechecks the chat rows and the empty message.
    /// </summary>
    private void VerifyAllChatUsersBasedOnFilter()
    {
        if (m_Filter == EFilterState.SearchFriendInRecentlyMet)
        {
            for (int i = 0; i < m_SearchedUserList.Count; i++)
            {
                NordadexUser userObj = m_SearchedUserList[i];
                if (!string.IsNullOrEmpty(FilterInputField.text))
                {
                    userObj.gameObject.SetActive(i < m_refreshCount && userObj.playerName.text.ToLower().Contains(FilterInputField.text.ToLower()));
                }
                else
                {
                    userObj.gameObject.SetActive(i < m_refreshCount);
                }
            }
        }
        else
        {
            foreach (ChatUser chatUser in m_ChatUsers)
            {
                VerifyChatUsersBasedOnFilter(chatUser);
            }

            VerifyIfEmpty();
        }
    }
    
    /// <summary>
    /// A player who already has a row is rechecked and moved to the top of the list; otherwise the
    /// player is queued for Update.
    /// </summary>
    private void OnLobbyPlayerAddedHandler(Player aPlayerAdded)
    {
        var chatUser = m_ChatUsers.Find(c => c.player.DowPlayer.WWWId == aPlayerAdded.DowPlayer.WWWId);
        if (chatUser == null)
        {
            AddChatUser(aPlayerAdded);
        }
        else
        {
            VerifyChatUsersBasedOnFilter(chatUser);
            
            chatUser.transform.SetAsFirstSibling();
        }
    }
    
    /// <summary>
    /// A player leaving the lobby keeps the row when they are still a friend or blocked. The row is
    /// reinitialized with the friend-list Player (preferred over the ignore-list one), rechecked
    /// and moved to the end. Anyone else loses the row.
    /// </summary>
    private void OnLobbyPlayersRemovedHandler(Player aPlayerRemoved)
    {
       var friend = NordadexManager.Instance.ServerConnectionHandler.FriendList.Find(p => p.DowPlayer.WWWId == aPlayerRemoved.DowPlayer.WWWId);
       var ignore = NordadexManager.Instance.ServerConnectionHandler.IgnoreList.Find(p => p.DowPlayer.WWWId == aPlayerRemoved.DowPlayer.WWWId);
       var player = friend ?? ignore;
       
       if (player != null)
       {
           var chatUser = m_ChatUsers.Find(c => c.player.DowPlayer.WWWId == aPlayerRemoved.DowPlayer.WWWId);
           if (chatUser != null)
           {
               chatUser.Initialize(player);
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
    /// Chooses the message key from the tab when the text is empty, and the no-match key when text
    /// is typed. The label is shown exactly when no chat row is active in the hierarchy, and its
    /// text is only replaced in that case.
    /// </summary>
    private void VerifyIfEmpty()
    {
        string localizedID = string.Empty;
        if (string.IsNullOrEmpty(FilterInputField.text))
        {
            switch (m_Filter)
            {
                case EFilterState.FriendUsers:
                    localizedID = "Menus/FriendEmpty";
                    break;
                case EFilterState.IgnoreUsers:
                    localizedID = "Menus/BlockEmpty";
                    break;
                case EFilterState.AllUsers:
                    localizedID = "Menus/ChatEmpty";
                    break;
            }            
        }
        else
        {
            localizedID = "Menus/FindFriendsNo";
        }
        
        // activeInHierarchy is false for every row while the container or an ancestor is inactive,
        // so the list counts as empty then.
        var isEmpty = !m_ChatUsers.Exists(user => user.gameObject.activeInHierarchy);
        if ( isEmpty )
        {
            EmptyChatUser.text = LocalizationInterface.GetLocalizedText( localizedID );
        }
        
        EmptyChatUser.gameObject.SetActive( isEmpty );
    }
    
    /// <summary>
    /// Runs every frame outside search mode, so VerifyIfEmpty is called each frame even when the
    /// queue is empty.
    /// </summary>
    private void InstanciateChatUsersByFrame()
    {
        for(int i = 0; i < MAX_NUMBER_OF_PLAYERS_ADDED_DURING_ONE_FRAME; i++)
        {
            if (m_QueuedUsers.Count <= 0)
            {
                break;
            }

            var newPlayer = m_QueuedUsers.Dequeue();
            var newChatUser = Instantiate(ChatUserPrefab).GetComponent<ChatUser>();
            
            // SetParent keeps world position, so scale is reset to one and z is zeroed below to
            // undo whatever the parent's transform would otherwise leave on the row.
            newChatUser.transform.SetParent(ChatUsersContainer, true);
            newChatUser.transform.localScale = Vector3.one;
            
            newChatUser.SelectUser += ShowPlayerProfile;
            newChatUser.GetComponent<RectTransform>().anchoredPosition3D = new Vector3(newChatUser.GetComponent<RectTransform>().anchoredPosition3D.x, newChatUser.GetComponent<RectTransform>().anchoredPosition3D.y, 0.0f);
            newChatUser.Initialize(newPlayer);
            
            m_ChatUsers.Add(newChatUser);

            var player = NordadexManager.Instance.ServerConnectionHandler.LobbyPlayerList.FirstOrDefault(p => p.DowPlayer.WWWId == newChatUser.player.DowPlayer.WWWId);
            if (player != null)
            {
                // Rows follow lobby order: a player at index 3 of LobbyPlayerList becomes sibling
                // 3. Players not in the lobby go last.
                newChatUser.transform.SetSiblingIndex(NordadexManager.Instance.ServerConnectionHandler.LobbyPlayerList.IndexOf(player));
            }
            else
            {
                newChatUser.transform.SetAsLastSibling();
            }

            VerifyChatUsersBasedOnFilter(newChatUser);
        }
        VerifyIfEmpty();
    }

     /// <summary>
     /// Same recheck as OnChatUserNameFilterValueChanged, but without its skip in login-search
     /// mode.
     /// </summary>
     public void OnDebugChatUserNameFilterValueChanged()
    {
        VerifyAllChatUsersBasedOnFilter();
    }
     
    /// <summary>
    /// Search view and player list are mutually exclusive, and either way the profile is closed.
    /// </summary>
    private void ShowSearchPlayer(bool show)
    {
        SearchTypeButtons.SetActive(show);
        SearchPlayersPanel.SetActive(show);
        PlayersPanel.SetActive(!show);
        PlayerProfileContainer.gameObject.SetActive(false);
    }
    
    /// <summary>
    /// Hides the chat input while the request pages in; EndOfEnqueuePaginatedUser shows it again.
    /// That also blocks tab switches, because OnTabsButtonTriggered returns while the chat input is
    /// inactive. If the endpoint throws synchronously, the input is restored at once.
    /// m_refreshCount is reset so the results rebind pooled rows from index 0.
    /// </summary>
    private void AddSearchedUserByLogin()
    {
        ChatInputFieldPanel.gameObject.SetActive(false);
        HideAllSearchUserObject();
        m_refreshCount = 0;
        try
        {
            var endPoint = new UserSearchByLoginNameEndpoint(FilterInputField.text, Extras.Onlinegames);
            endPoint.Execute(EnqueuePaginatedUser);
        }
        catch
        {
            ChatInputFieldPanel.gameObject.SetActive(true);
        }
    }

    /// <summary>
    /// Callback for each page. On an error, the status goes into the localized message and the
    /// search ends. Otherwise the whole page is queued and the next page is requested until the
    /// running total reaches the cap or Next is null. With 200-result pages, the third page brings
    /// the total to 600, so paging stops with 600 results queued.
    /// </summary>
    private void EnqueuePaginatedUser(PaginatedResult<UserSearchResult> paginatedResult, WebError webError)
    {
        if (webError != null)
        {
            EmptySearchedUser.text = string.Format(CoreApplication.Instance.LocalizationManager.GetLocalizedText("Standard.Error.MessageFormat"), webError.status);
            GalterixLogger.Error("CommunityHubPlayerList", $"UserSearchByLoginNameEndpoint has encounter an error => status {webError.status} : {webError.error}");
            EndOfEnqueuePaginatedUser();
            return;
        }

        // With zero results, the empty label stays as HideAllSearchUserObject left it, which is
        // visible.
        if (paginatedResult.TotalElement > 0)
        {
            EmptySearchedUser.gameObject.SetActive(false);
            m_countElement += paginatedResult.Elements.Length;
            foreach (var element in paginatedResult.Elements)
            {
                m_QueueSearchedUser.Enqueue(element);
            }

            if (m_countElement < MAX_NUMBER_OF_PLAYERS_ADDED_IN_SEARCH_LIST)
            {
                if (paginatedResult.Next == null)
                {
                    EndOfEnqueuePaginatedUser();
                }
                else
                {
                    paginatedResult.Next(EnqueuePaginatedUser);
                }
            }
            else
            {
                EndOfEnqueuePaginatedUser();
            }
        }
        else
        {
            EndOfEnqueuePaginatedUser();
        }
    }

    /// <summary>
    /// Ends a search: the chat input is usable again and the page counter starts from 0 for the
    /// next search.
    /// </summary>
    private void EndOfEnqueuePaginatedUser()
    {
        ChatInputFieldPanel.gameObject.SetActive(true);
        m_countElement = 0;
    }

    /// <summary>
    /// Unlike the chat queue, this drains every queued result in one frame. When the pool can give
    /// no row, the remaining results are discarded; with 600 queued and an empty pool, 501 rows are
    /// created before InstanciateOrRefreshSearchedUser returns null.
    /// </summary>
    private void InstanciateSearchUsersEnqueueByFrame()
    {
        while (m_QueueSearchedUser.Count != 0)
        {
            var newChatUser = InstanciateOrRefreshSearchedUser();
            if (newChatUser == null)
            {
                m_QueueSearchedUser.Clear();
                return;
            }
            
            newChatUser.transform.SetParent(SearchUsersContainer, true);
            newChatUser.transform.localScale = Vector3.one;

            // Pooled rows had this handler removed in InstanciateOrRefreshSearchedUser, so each
            // row keeps exactly one subscription.
            newChatUser.SelectUser += ShowSearchedPlayerProfile;
            newChatUser.GetComponent<RectTransform>().anchoredPosition3D = new Vector3(newChatUser.GetComponent<RectTransform>().anchoredPosition3D.x, newChatUser.GetComponent<RectTransform>().anchoredPosition3D.y, 0.0f);
            newChatUser.Initialize(m_QueueSearchedUser.Dequeue());
        }
    }

    /// <summary>
    /// Login search starts only in SearchFriendInNordadexPlayer mode and only with at least two
    /// characters typed.
    /// </summary>
    public void OnEndEditSearchedName()
    {
        if (m_Filter == EFilterState.SearchFriendInNordadexPlayer)
        {
            if (FilterInputField.text.Length >= 2)
            {
                 AddSearchedUserByLogin();
            }
        }
    }

    /// <summary>
    /// Reuses the pooled row at m_refreshCount after resetting it and dropping its click handler.
    /// Otherwise it creates a new row while the pool holds at most 500, so the pool can reach 501,
    /// and it returns null beyond that. New rows are not parented here; the caller does that.
    /// </summary>
    public NordadexUser InstanciateOrRefreshSearchedUser()
    {
        NordadexUser newChatUser = null;
        if (m_refreshCount < m_SearchedUserList.Count)
        {
            newChatUser = m_SearchedUserList[m_refreshCount];
            newChatUser.gameObject.SetActive(true);
            newChatUser.Reset();
            newChatUser.SelectUser -= ShowSearchedPlayerProfile;
            m_refreshCount++;
        }
        else if(m_SearchedUserList.Count <= MAX_NUMBER_OF_PLAYERS_ADDED_IN_SEARCH_LIST)
        {
            newChatUser = Instantiate(SearchUserPrefab).GetComponent<NordadexUser>();
            newChatUser.transform.SetAsLastSibling();
            m_SearchedUserList.Add(newChatUser);
            m_refreshCount++;
        }

        return newChatUser;
    }    

    /// <summary>
    /// Hides every pooled row and shows the empty label until results arrive.
    /// </summary>
    private void HideAllSearchUserObject()
    {
        foreach (NordadexUser userObj in m_SearchedUserList)
        {
            userObj.gameObject.SetActive(false);
        }

        EmptySearchedUser.gameObject.SetActive(true);
    }
    
    /// <summary>
    /// Two requests: first the recent opponents, whose ids are collected, then a search by those
    /// ids that feeds the same paging callback as the login search. This path never hides the chat
    /// input, so an error can simply return.
    /// </summary>
    private void AddNordadexPlayerRecentlyMeet()
    {
        EmptySearchedUser.gameObject.SetActive(false);
        HideAllSearchUserObject();
        m_refreshCount = 0;

        var endPoint = new UserOnlineGameGetRecentOpponentsEndpoint();
        endPoint.Execute((userOnlineGameRecentOpponentsDatas, webError) =>
        {
            if (webError != null)
            {
                EmptySearchedUser.text = string.Format(CoreApplication.Instance.LocalizationManager.GetLocalizedText("Standard.Error.MessageFormat"), webError.status);
                GalterixLogger.Error("CommunityHubPlayerList", $"UserSearchByLoginNameEndpoint has encounter an error => status {webError.status} : {webError.error}");
                return;
            }

            var ids = new List<int>();
            foreach (var player in userOnlineGameRecentOpponentsDatas)
            {
                ids.Add(player.Id);
            }
            EmptySearchedUser.gameObject.SetActive(ids.Count > 0);

            var playerEndpoint = new UserSearchByIdEndpoint(ids.ToArray(), Extras.Onlinegames);
            playerEndpoint.Execute(EnqueuePaginatedUser);
        });
    }
    
    /// <summary>
    /// Maps states to tab buttons. SearchFriendInRecentlyMet and None log an error and return null,
    /// which SetTabsButtonColorHighlighted ignores.
    /// </summary>
    private Button GetTabsButtonByState(EFilterState eState)
    {
        switch (eState)
        {
            case EFilterState.SearchFriendInNordadexPlayer:
                return SearchFriendInNordadexPlayerButton;
            case EFilterState.AllUsers:
                return AllPlayerTabButton;
            case EFilterState.FriendUsers:
                return FriendTabButton;
            case EFilterState.IgnoreUsers:
                return BlockedTabButton;
            default:
                GalterixLogger.Error("CommunityHubPlayersLists", $"Button can't select in GetTabsButtonByState by state {eState}");
                return null;
        }
    }

    /// <summary>
    /// Maps the two search states to their search-type buttons; any other state logs an error and
    /// returns null.
    /// </summary>
    private Button GetSearchTypeButtonByState(EFilterState eState)
    {
        switch (eState)
        {
            case EFilterState.SearchFriendInNordadexPlayer:
                return SearchNordadexPlayerButton;
            case EFilterState.SearchFriendInRecentlyMet:
                return SearchRecentlyMetButton;
            default:
                GalterixLogger.Error("CommunityHubPlayersLists", $"Button can't select in GetSearchTypeButtonByState by state {eState}");
                return null;
        }
    }

    /// <summary>
    /// Button.colors is a ColorBlock struct, so the edited copy must be assigned back. The chosen
    /// button's highlighted color becomes its normal color after all search buttons are reset.
    /// </summary>
    private void SetSearchButtonColorHighlighted(Button tab)
    {
        if (tab != null)
        {
            ResetSearchButtonColors();
            var colorBlock = tab.colors;
            colorBlock.normalColor = colorBlock.highlightedColor;
            tab.colors = colorBlock;
        }
    }

    /// <summary>
    /// Both search buttons receive the first button's color block with its disabled color as the
    /// normal color, so they also share its other colors.
    /// </summary>
    private void ResetSearchButtonColors()
    {
        var colorBlock = SearchFriendInNordadexPlayerButton.colors;
        colorBlock.normalColor = SearchFriendInNordadexPlayerButton.colors.disabledColor;
        SearchRecentlyMetButton.colors = colorBlock;
        SearchNordadexPlayerButton.colors = colorBlock;
        
    }

    private void SetTabsButtonColorHighlighted(Button tab)
    {
        if (tab != null)
        {
            ResetTabsButtonColors();
            var colorBlock = tab.colors;
            colorBlock.normalColor = colorBlock.highlightedColor;
            tab.colors = colorBlock;
            
        }
    }

    /// <summary>
    /// All four tab buttons take the all-players button's block with its disabled color as the
    /// normal color.
    /// </summary>
    private void ResetTabsButtonColors()
    {
        var colorBlock = AllPlayerTabButton.colors;
        colorBlock.normalColor = AllPlayerTabButton.colors.disabledColor;
        SearchFriendInNordadexPlayerButton.colors = colorBlock;
        AllPlayerTabButton.colors = colorBlock;
        FriendTabButton.colors = colorBlock;
        BlockedTabButton.colors = colorBlock;
        
    }

    /// <summary>
    /// Central state switch. It is ignored when the state is unchanged or the chat input is hidden,
    /// for example while a login search is still paging or a profile is open. Recently-met mode
    /// only recolors the search-type buttons and leaves the tab highlight as it was. Every accepted
    /// change ends by clearing the text and rerunning the visibility checks.
    /// </summary>
    private void OnTabsButtonTriggered(EFilterState state)
    {
        if (m_Filter == state || !ChatInputFieldPanel.activeSelf)
        {
            return;
        }
        
        m_Filter = state;

        switch (m_Filter)
        {
            case EFilterState.SearchFriendInNordadexPlayer:
                HideAllSearchUserObject();
                SetTabsButtonColorHighlighted(GetTabsButtonByState(state));
                SetSearchButtonColorHighlighted(GetSearchTypeButtonByState(state));
                ShowSearchPlayer(true);
                break;
            case EFilterState.SearchFriendInRecentlyMet:
                SetSearchButtonColorHighlighted(GetSearchTypeButtonByState(state));
                AddNordadexPlayerRecentlyMeet();
                ShowSearchPlayer(true);
                break;
            default:
                VerifyAllChatUsersBasedOnFilter();
                SetTabsButtonColorHighlighted(GetTabsButtonByState(state));
                ChatInputFieldPanel.SetActive(true);
                ShowSearchPlayer(false);
                break;
        }
        ClearInputField(); 
    }

    public void OnSearchFriendInNordadexPlayerButton()
    {
        OnTabsButtonTriggered(EFilterState.SearchFriendInNordadexPlayer);
    }

    public void OnRecentlyMeetButton()
    {
        OnTabsButtonTriggered(EFilterState.SearchFriendInRecentlyMet);
    }

    public void OnAllUsersButton()
    {
        OnTabsButtonTriggered(EFilterState.AllUsers);
    }

    public void OnFriendUsersButton()
    {
        OnTabsButtonTriggered(EFilterState.FriendUsers);
    }

    public void OnIgnoreUsersButton()
    {
        OnTabsButtonTriggered(EFilterState.IgnoreUsers);
    }

    public void OnChatUserNameFilterValueChanged()
    {
        // In login-search mode, typing does not filter rows; the search runs from
        // OnEndEditSearchedName instead.
        if (m_Filter != EFilterState.SearchFriendInNordadexPlayer)
        {
            VerifyAllChatUsersBasedOnFilter(); 
        }
    }

    /// <summary>
    /// Empties the filter text and then recomputes visibility for the current state.
    /// </summary>
    public void ClearInputField()
    {
        FilterInputField.text = "";
        VerifyAllChatUsersBasedOnFilter();
    }
    
    /// <summary>
    /// None is only the starting value; it makes the first OnTabsButtonTriggered(AllUsers) from
    /// OnEnable differ from m_Filter, so that call is not skipped.
    /// </summary>
    public enum EFilterState
    {
        None, 
        SearchFriendInNordadexPlayer,
        SearchFriendInRecentlyMet,
        AllUsers, 
        FriendUsers,
        IgnoreUsers
    }

}
