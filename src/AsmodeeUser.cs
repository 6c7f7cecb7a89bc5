/*
 * Shows one user search result as a row with name, avatar, friend or ignore icon, a marker when
 * the user has a TerraformingMars online game entry, and an avatar ring colored by presence.
 * Initialize fills the row from a UserSearchResult and looks up the matching lobby player, and
 * Reset detaches it so the row can be reused. The ring tracks presence only while MonitorPresence
 * is true, and its setter adds or removes the player and lobby-list handlers. Clicking the player
 * icon raises SelectUser with either ranking data or the plain name and id.
 */
using System;
using System.Linq;
using TorsaNix.Foundation;
using TorsaNix.Network.RestApi;
using static TorsaNix.Network.ScalableServer.GameWorkflow;
using TorsaNix.Utils;
using LorvaTor;
using LorvaTor.EltaVio;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class AsmodeeUser : MonoBehaviour
{
    [Header("Player Info")]
    public TextMeshProUGUI playerName = null;
    public Image avatar = null;
    public Image avatarRing = null;
    public Image tfmUser = null;

    [Header("Friend")]
    public GameObject friendIcon = null;
    public GameObject ignoreIcon = null;

    /// <summary>
    /// Lobby player with the user's id; null when none is found, which keeps the ring white and
    /// both friend icons hidden.
    /// </summary>
    Player m_player = null;
    UserSearchResult m_user = null;
    /// <summary>
    /// Set only when the user has a TerraformingMars online game entry, and it decides which form
    /// of SelectUser is raised.
    /// </summary>
    UserRankGetUserRankData m_Ranking = null;
    bool m_MonitorPresence = false;
    const string OnlineGameName = "TerraformingMars";

    public event Action<UserRankGetUserRankData, string, int> SelectUser;

    /// <summary>
    /// Removes the presence handler from the current player before dropping the reference, so call
    /// it before Initialize reuses the row; otherwise the previous player would keep driving this
    /// ring.
    /// </summary>
    public void Reset()
    {
        if (m_player != null)
            m_player.OnPresenceChanged -= UpdatePresence;

        m_player = null;
        m_user = null;
        m_Ranking = null;

        tfmUser.gameObject.SetActive(false);
    }

    public void Initialize(UserSearchResult user)
    {
        m_user = user;

        // There is no break, so if several entries match, the last one's ranking is kept; when
        // none matches, tfmUser keeps its current state, which Reset sets to hidden.
        foreach (UserSearchResult.OnlineGame game in m_user.Onlinegames)
        {
            if (game.game == OnlineGameName)
            {
                tfmUser.gameObject.SetActive(true);
                m_Ranking = new UserRankGetUserRankData(m_user.UserId, m_user.LoginName, game);
            }
        }

        m_player = MonoSingleton<AsmodeeManager>.Instance.ServerConnectionHandler.GetLobbyPlayer(m_user.UserId);
        // Subscribes only if monitoring is already on; when it is switched on later, the
        // MonitorPresence setter adds the handler instead.
        if (m_player != null && m_MonitorPresence)
            m_player.OnPresenceChanged += UpdatePresence;

        playerName.text = m_user.LoginName;

        OnFriendIgnoreListReceived();

        avatar.sprite = CoreApplication.Instance.AvatarManager.defaultAvatar;
        CoreApplication.Instance.AvatarManager.LoadPlayerAvatar(m_user.UserId, avatar, complet =>
        {
            AsmoLogger.Error(!complet, "AsmodeeUser", $"Load image at id ({m_user.UserId}) has failed.");
        });

        UpdatePresence();
    }

    void Start()
    {
        MonoSingleton<AsmodeeManager>.Instance.ServerConnectionHandler.FriendListReceived += OnFriendIgnoreListReceived;
        MonoSingleton<AsmodeeManager>.Instance.ServerConnectionHandler.IgnoreListReceived += OnFriendIgnoreListReceived;
    }

    void OnDestroy()
    {
        if (MonoSingleton<AsmodeeManager>.IsInstantiated)
        {
            MonoSingleton<AsmodeeManager>.Instance.ServerConnectionHandler.FriendListReceived  -= OnFriendIgnoreListReceived;
            MonoSingleton<AsmodeeManager>.Instance.ServerConnectionHandler.IgnoreListReceived  -= OnFriendIgnoreListReceived;
            MonitorPresence = false;
        }
    }

    public bool MonitorPresence
    {
        set
        {
            // Returning on an unchanged value keeps handlers from being added twice.
            if (m_MonitorPresence == value)
                return;

            // Handlers are removed before the flag changes, while m_player still names the player
            // they were added to.
            if (m_MonitorPresence)
            {
                if (m_player != null)
                    m_player.OnPresenceChanged -= UpdatePresence;
                MonoSingleton<AsmodeeManager>.Instance.ServerConnectionHandler.PlayerInLobbyListReceived -= UpdatePresence;
            }

            
            m_MonitorPresence = value;

            if (m_MonitorPresence)
            {
                if (m_player != null)
                    m_player.OnPresenceChanged += UpdatePresence;
                MonoSingleton<AsmodeeManager>.Instance.ServerConnectionHandler.PlayerInLobbyListReceived += UpdatePresence;
            }
            UpdatePresence();
        }
        get { return m_MonitorPresence;}
    }

    void UpdatePresence()
    {
        if (m_player == null || !m_MonitorPresence)
        {
            avatarRing.color = Color.white;
            return;
        }
        // A player found in the lobby list by WWWId gets white; otherwise absent gives red, away
        // or invisible give yellow, and any other presence value leaves the color as it was.
        if (MonoSingleton<AsmodeeManager>.Instance.ServerConnectionHandler.LobbyPlayerList.FirstOrDefault(p => p.DowPlayer.WWWId == m_player.DowPlayer.WWWId) != null)
            avatarRing.color = Color.white;
        else
        {
            switch (m_player.Presence)
            {
                case Presence.absent:
                    avatarRing.color = Color.red;
                    break;
                case Presence.away:
                case Presence.invisible:
                    avatarRing.color = Color.yellow;
                    break;
            }
        }
    }

    void OnFriendIgnoreListReceived()
    {
        if (ignoreIcon != null && friendIcon != null)
        {
            friendIcon.SetActive(false);
            ignoreIcon.SetActive(false);

            if (m_player != null)
            {
                // Friend takes priority: an id found in both lists shows only the friend icon.
                if (MonoSingleton<AsmodeeManager>.Instance.ServerConnectionHandler.FriendList.Exists(f => f.DowPlayer.WWWId == m_user.UserId))
                    friendIcon.SetActive(true);
                else if (MonoSingleton<AsmodeeManager>.Instance.ServerConnectionHandler.IgnoreList.Exists(f => f.DowPlayer.WWWId == m_user.UserId))
                    ignoreIcon.SetActive(true);
            }
        }
    }

    public void OnPlayerIconButtonTriggered()
    {
        if (SelectUser != null)
        {
            // Ranked users are sent as ranking data with a null name and an id of -1; others as a
            // null ranking with login name and user id.
            if (m_Ranking != null)
                SelectUser(m_Ranking, null, -1);
            else
                SelectUser(null, m_user.LoginName, m_user.UserId);
        }
    }
}
