/*
 * Shows one player in a chat list: their name, avatar, a friend or ignore icon, and an avatar ring
 * whose colour follows presence. When the player's icon is pressed, it raises SelectUser with rank
 * data. Initialize binds the view to a Player and refreshes every part, and the friend and ignore
 * icons refresh again whenever the server connection handler reports a new friend or ignore list.
 * Presence tracking is opt-in through MonitorPresence, which adds or removes handlers on both the
 * player and the lobby list event, so the current player and the flag together decide which
 * handlers are attached. Rank data is fetched once per player and kept in m_Ranking.
 */
using System;
using System.Linq;
using TorsaNix.Foundation;
using TorsaNix.Network;
using TorsaNix.Network.RestApi;
using static TorsaNix.Network.ScalableServer.GameWorkflow;
using TorsaNix.Utils;
using LorvaTor.EltaVio;
using UnityEngine;
using UnityEngine.UI;

public class ChatUser : MonoBehaviour
{
    [Header("Player Info")]
    public TMPro.TextMeshProUGUI playerName;
    public Image avatar;
    public Image avatarRing;

    [Header("Friend")]
    public GameObject friendIcon;
    public GameObject ignoreIcon;

    public Player player { get; private set; }

    /// <summary>
    /// Rank data from the last successful fetch for the current player; while it is null, the next
    /// icon press sends a new request.
    /// </summary>
    private TorsaNix.Network.RestApi.UserRankGetUserRankData m_Ranking;
    private bool m_MonitorPresence;
    public bool MonitorPresence
    {
        get { return m_MonitorPresence; }
        set
        {
            // Returning on an unchanged value keeps handlers from being added twice, or removed
            // when they were never added.
            if (m_MonitorPresence == value)
            {
                return;
            }
            // Handlers are removed according to the old value, before it is overwritten.
            if (m_MonitorPresence)
            {
                if (player != null)
                    player.OnPresenceChanged -= UpdatePresence;
                AsmodeeManager.Instance.ServerConnectionHandler.PlayerInLobbyListReceived -= UpdatePresence;
            }
            m_MonitorPresence = value;
            if (m_MonitorPresence)
            {
                // Without a player yet, Initialize adds the presence handler to the first one.
                if (player != null)
                    player.OnPresenceChanged += UpdatePresence;
                AsmodeeManager.Instance.ServerConnectionHandler.PlayerInLobbyListReceived += UpdatePresence;
            }
            // Turning monitoring off also runs this, which resets the ring to white.
            UpdatePresence();
        }
    }

    public event Action<TorsaNix.Network.RestApi.UserRankGetUserRankData> SelectUser;

    private void Start()
    {
        AsmodeeManager.Instance.ServerConnectionHandler.FriendListReceived += OnFriendIgnoreListReceived;
        AsmodeeManager.Instance.ServerConnectionHandler.IgnoreListReceived += OnFriendIgnoreListReceived;
    }

    private void OnDestroy()
    {
        if (AsmodeeManager.IsInstantiated)//I hate you Unity, you never destroy things in order as a result, AsmodeeManager instance may be null here
        {
            AsmodeeManager.Instance.ServerConnectionHandler.FriendListReceived -= OnFriendIgnoreListReceived;
            AsmodeeManager.Instance.ServerConnectionHandler.IgnoreListReceived -= OnFriendIgnoreListReceived;
        
            // Going through the setter also removes the player and lobby presence handlers.
            MonitorPresence = false;
        }
    }

    public void Initialize(Player aPlayer)
    {
        // The presence handler moves from the old player to the new one, so events from a
        // previously shown player no longer recolour this ring.
        if (player != null && m_MonitorPresence)
        {
            player.OnPresenceChanged -= UpdatePresence;
        }

        player = aPlayer;
        // A rank fetched for the previous player is not handed on for this one.
        m_Ranking = null;
        if (m_MonitorPresence)
        {
            player.OnPresenceChanged += UpdatePresence;
        }

        playerName.text = player.Name;

        // Sets the icons at once instead of waiting for the next list event.
        OnFriendIgnoreListReceived();

        if (player.DowPlayer != null)
        {
            CoreApplication.Instance.AvatarManager.LoadPlayerAvatar(player.DowPlayer.WWWId, avatar);
        }
        else
        {
            avatar.sprite = CoreApplication.Instance.AvatarManager.defaultAvatar;
        }

        UpdatePresence();
    }

    void UpdatePresence()
    {
        // White is the neutral ring, used when there is no player or monitoring is off.
        if (player == null || !m_MonitorPresence)
        {
            avatarRing.color = Color.white;
            return;
        }

        var lobbyPlayer = AsmodeeManager.Instance.ServerConnectionHandler.LobbyPlayerList.FirstOrDefault(p => p.DowPlayer.WWWId == player.DowPlayer?.WWWId);
        // A player found in the lobby list keeps a white ring whatever their Presence; otherwise
        // ingame and playingInRoom give yellow, absent gives red, and any other value leaves the
        // previous colour.
        if (lobbyPlayer != null)
        {
            avatarRing.color = Color.white;
        }
        else
        {
            switch (player.Presence)
            {
                case Presence.ingame:
                    avatarRing.color = Color.yellow;
                    break;
                case Presence.playingInRoom:
                    avatarRing.color = Color.yellow;
                    break;
                case Presence.absent:
                    avatarRing.color = Color.red;
                    break;
            }
        }
    }

    void OnFriendIgnoreListReceived()
    {
        // Without an ignore icon nothing is changed, and that includes friendIcon.
        if (ignoreIcon == null)
            return;

        // Both icons are hidden first so that a player dropped from a list loses the old icon; a
        // player on both lists shows only the friend icon.
        friendIcon.SetActive(false);
        ignoreIcon.SetActive(false);

        if (player != null)
        {
            if (AsmodeeManager.Instance.ServerConnectionHandler.FriendList.Exists(f => f.DowPlayer.WWWId == player.DowPlayer?.WWWId))
            {
                friendIcon.SetActive(true);
            }
            else if (AsmodeeManager.Instance.ServerConnectionHandler.IgnoreList.Exists(f => f.DowPlayer.WWWId == player.DowPlayer?.WWWId))
            {
                ignoreIcon.SetActive(true);
            }
        }
    }

    public void OnPlayerIconButtonTriggered()
    {
        // Nothing is fetched when no one listens to SelectUser.
        if (SelectUser != null)
        {
            if (m_Ranking == null)
            {
                var parameters = CoreApplication.Instance.NetworkParameters;
                var ranking = new UserRankFetchEndpoint(player.DowPlayer.WWWId, parameters.GameType);
                ranking.Execute((result, webError) =>
                {
                    // On a failed request, a record built from the player's own fields is sent
                    // instead, with RankScore cast to int and null as the last field; it is not
                    // cached, so the next press tries the request again.
                    if (webError != null)
                    {
                        AsmoLogger.Info("Chat", "RankingError " + webError.status);
						SelectUser(new UserRankGetUserRankData(player.DowPlayer.WWWId, player.Name, player.DowPlayer.NbGames, player.DowPlayer.Rank, player.DowPlayer.Karma, (int)player.DowPlayer.RankScore, null));
                    }
                    else
                    {
                        m_Ranking = result;
                        SelectUser(m_Ranking);	
                    }

                });
            }
            else
            {
                // Later presses reuse the cached rank without a request until Initialize clears
                // it.
                SelectUser(m_Ranking);
            }
        }
    }
}
