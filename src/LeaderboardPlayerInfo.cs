/*
 * Fills one leaderboard row from a fetched rank record or from the connected player, and keeps the
 * row's friend icon in step with the friend list. Initialize stores the record, writes the texts,
 * runs the friend check once and requests the avatar. Start subscribes the same check to
 * friend-list updates so that later lists refresh the icon, and OnDestroy removes that
 * subscription.
 */
using TorsaNix.Foundation;
using TorsaNix.Network.RestApi;
using DG.Tweening;
using LorvaTor.Localization;
using LorvaTor.ScreenModule;
using LorvaTor.EltaVio;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class LeaderboardPlayerInfo : MonoBehaviour
{
    [Header("Text")]
    [SerializeField]
    private TextMeshProUGUI PlayerNameTxt;
    [SerializeField]
    private TextMeshProUGUI LeaderboardRankTxt;
    [SerializeField]
    private TextMeshProUGUI PlayerRankingTxt;
    [SerializeField]
    private TextMeshProUGUI PlayerGamesPlayedTxt;

    [Header("Friend/Ignore related")]
    [SerializeField]
    private GameObject PlayerIsFriendIcon;
    [SerializeField]
    private GameObject PlayerAddFriendIcon;

    [Header("Canvas Group")]
    [SerializeField]
    private CanvasGroup PlayerProfileButtonCanvasGroup;

    [Header("Own Player")]
    [SerializeField]
    private GameObject Glow;

    [Header("Avatar")]
    [SerializeField]
    private GameObject DefaultAvatar;
    [SerializeField]
    private Image Avatar;

    /// <summary>
    /// Set only by Initialize; while it is null the friend check returns at once, so a row filled
    /// only through SetPlayer never touches the friend icon.
    /// </summary>
    GameRanksFetchData m_UserRankInfo;

    private void Start()
    {
        AsmodeeManager.Instance.ServerConnectionHandler.FriendListReceived += OnFriendListReceived;
    }

    private void OnDestroy()
    {
        // Unsubscribes only while the manager is still instantiated, so a row destroyed during
        // teardown does not reach for an instance that is gone.
        if (AsmodeeManager.IsInstantiated)
            AsmodeeManager.Instance.ServerConnectionHandler.FriendListReceived -= OnFriendListReceived;
    }



    public void Initialize(GameRanksFetchData aUserRank)
    {
        m_UserRankInfo = aUserRank;

        PlayerNameTxt.text = m_UserRankInfo.Name;
        LeaderboardRankTxt.text = "#" + m_UserRankInfo.Rank.ToString();
        PlayerRankingTxt.text = m_UserRankInfo.Score.ToString();
        PlayerGamesPlayedTxt.text = m_UserRankInfo.NbGames.ToString();

        // Runs the friend check directly because a friend list may have arrived before this row
        // existed.
        OnFriendListReceived();

        CoreApplication.Instance.AvatarManager.LoadPlayerAvatar(aUserRank.Id, Avatar);
    }

    public void SetPlayer(com.zenmerix.Player aPlayer)
    {
        PlayerNameTxt.text = aPlayer.Name;
        // A rank of 0 is treated as unranked: rank and score show "-" and games played show
        // progress against 20, e.g. 7 games shows "7/20".
        if (aPlayer.Rank == 0)
        {
            LeaderboardRankTxt.text = "-";
            PlayerRankingTxt.text = "-";
            PlayerGamesPlayedTxt.text = aPlayer.NbGames + "/20";
            return;
        }
        LeaderboardRankTxt.text = "#" + aPlayer.Rank.ToString();
        PlayerRankingTxt.text = "" + aPlayer.RankScore;
        PlayerGamesPlayedTxt.text = aPlayer.NbGames.ToString();
    }

    private void OnFriendListReceived()
    {
        if (m_UserRankInfo == null)
            return;
        // The connected player's own row never shows the friend icon; any other row shows it when
        // some friend list entry has a WWWId equal to the record's Id.
        if (!(AsmodeeManager.Instance.ServerConnectionHandler.Persistence.ConnectedPlayer != null && AsmodeeManager.Instance.ServerConnectionHandler.Persistence.ConnectedPlayer.WWWId == m_UserRankInfo.Id))
        {
            bool isFriend = AsmodeeManager.Instance.ServerConnectionHandler.FriendList.Exists(delegate (Player p) { return p.DowPlayer.WWWId == m_UserRankInfo.Id; });
            PlayerIsFriendIcon.SetActive(isFriend);
        }
        else
        {
            PlayerIsFriendIcon.SetActive(false);
        }
    }

    public void OnPlayerProfileButtonTriggered()
    {
    }
}
