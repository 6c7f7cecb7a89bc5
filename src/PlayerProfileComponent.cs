/*
 * Fills a player profile card and keeps its add-friend and ignore buttons in line with the server
 * connection handler. ConfigurePlayer has two layouts, chosen by whether rank data is given. With
 * rank data it shows the rank info panel with name, ranking, games played and karma. Without it,
 * the card shows only the login and avatar, with the non-user text. In both cases the player's id
 * is stored for the friend and ignore checks. While enabled, the component listens for friend and
 * ignore changes and refreshes the buttons on each one.
 */
using TorsaNix.Foundation;
using TorsaNix.Network.RestApi;
using TorsaNix.Utils;
using LorvaTor;
using LorvaTor.EltaVio;
using LorvaTor.Localization;
using LorvaTor.ScreenModule;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class PlayerProfileComponent : MonoBehaviour
{
    [Header ("Avatar")]
    [SerializeField] private Image m_AvatarImg;

    [Header("Text")]
    [SerializeField] private TextMeshProUGUI TxtKarma;
    [SerializeField] private TextMeshProUGUI TxtRanking;
    [SerializeField] private TextMeshProUGUI TxtTotalMatch;
    [SerializeField] private TextMeshProUGUI TxtPlayerName;

    [Header("Button")]
    [SerializeField] private Button AddFriendButton;
    [SerializeField] private Button IgnoreButton;

    [Header("Panel")]
    [SerializeField] private GameObject RankInfoPanel;
    [SerializeField] private GameObject TFMInfoPanel;
    [SerializeField] private GameObject TFMNotUserText;
    [SerializeField] private GameObject TFMUserPanel;

    /// <summary>
    /// Assigned in OnEnable; ConfigurePlayer, IsLocalPlayer and the friend and ignore methods all
    /// rely on it being set.
    /// </summary>
    private ServerConnectionHandler m_aServerConnectionHandler = null;

    private int m_id;

    /// <summary>
    /// Compares the displayed id with the connected player's id; the local player gets neither
    /// button.
    /// </summary>
    private bool IsLocalPlayer
    {
        get
        {
            return m_id == m_aServerConnectionHandler.ConnectedPlayer.DowPlayer.WWWId;
        }
    }

    private void OnEnable()
    {
        m_aServerConnectionHandler = AsmodeeManager.Instance.ServerConnectionHandler;

        m_aServerConnectionHandler.FriendAdded += OnFriendIgnoreModified;
        m_aServerConnectionHandler.FriendRemoved += OnFriendIgnoreModified;

        m_aServerConnectionHandler.IgnoreAdded += OnFriendIgnoreModified;
        m_aServerConnectionHandler.IgnoreRemoved += OnFriendIgnoreModified;
    }

    private void OnDisable()
    {
        // Make sure we did not get destroyed while application is quitting, in which case we don't unsubscribe the events just to avoid double unsub
        if (CoreApplication.IsQuitting == true)
            return;

        m_aServerConnectionHandler.FriendAdded -= OnFriendIgnoreModified;
        m_aServerConnectionHandler.FriendRemoved -= OnFriendIgnoreModified;

        m_aServerConnectionHandler.IgnoreAdded -= OnFriendIgnoreModified;
        m_aServerConnectionHandler.IgnoreRemoved -= OnFriendIgnoreModified;
    }

    /// <summary>
    /// Builds a message from the rank data and the other inputs, then passes it to AsmoLogger.Error
    /// together with whether the load result was false.
    /// </summary>
    private void LoadingImageError(bool condition, UserRankGetUserRankData aRankInfo,bool tfmInfoPanelIsActive, string login = null, int id = -1)
    {
        string rankInfoStr = aRankInfo != null ? $"aRankInfo => id : {aRankInfo.Id}, name : {aRankInfo.Name}" : $"aRankInfo is null";
        AsmoLogger.Error(condition == false, "PlayerProfileComponent", $"LoadPlayerAvatar has an error {rankInfoStr} :: tfmInfoPanelIsActive is {tfmInfoPanelIsActive} :: login : {login} / id : {id}");
    }

    public void ConfigurePlayer(UserRankGetUserRankData aRankInfo, bool tfmInfoPanelIsActive,string login = null, int id = -1)
    {
        // Non-null rank data selects the ranked layout; null falls back to the login and id
        // parameters.
        bool isUsingTFMInfoPanel = aRankInfo != null;
        RankInfoPanel.SetActive(isUsingTFMInfoPanel);
        TFMInfoPanel.SetActive(tfmInfoPanelIsActive);

        // The default avatar is set first, then LoadPlayerAvatar is given the same Image for that
        // player's id.
        m_AvatarImg.sprite = CoreApplication.Instance.AvatarManager.defaultAvatar;
        if (!isUsingTFMInfoPanel)
        {
            m_id = id;
            TxtPlayerName.text = login;
            CoreApplication.Instance.AvatarManager.LoadPlayerAvatar(m_id, m_AvatarImg, complet => LoadingImageError(complet, aRankInfo, tfmInfoPanelIsActive, login, id));
            TFMNotUserText.SetActive(true);
            TFMUserPanel.SetActive(false);
        }
        else
        {
            m_id = aRankInfo.Id;
            TxtPlayerName.text = aRankInfo.Name;
            CoreApplication.Instance.AvatarManager.LoadPlayerAvatar(aRankInfo.Id, m_AvatarImg, complet => LoadingImageError(complet, aRankInfo, tfmInfoPanelIsActive, login, id));
            // This text is overwritten by the branch below.
            TxtRanking.text = aRankInfo.Score.ToString();
            TxtTotalMatch.text = aRankInfo.NbGames.ToString();
            TxtKarma.text = ConvertKarmaValue(aRankInfo.Karma).ToString();
            // Players with fewer than NB_GAMES_FOR_RANKING games show the localized "Unranked"
            // text instead of their score.
            if (aRankInfo.NbGames < AsmodeeManager.NB_GAMES_FOR_RANKING)
            {
                TxtRanking.text = LocalizationInterface.GetLocalizedText("Menus/Unranked");
            }
            else
            {
                TxtRanking.text = aRankInfo.Score.ToString();
            }
            TFMNotUserText.SetActive(false);
            TFMUserPanel.SetActive(true);
        }
        // Runs after m_id is set, so the buttons reflect the newly shown player.
        UpdateAddFriendIgnoreButtons();
    }

    private void OnFriendIgnoreModified(Player player)
    {
        UpdateAddFriendIgnoreButtons();
    }

    /// <summary>
    /// Integer division maps karma to a 1 to 5 scale: 0 to 19 gives 1, 20 gives 2, 85 gives 5, and
    /// 100 would give 6 but is capped at 5. Values from -19 to -1 truncate to 0 / 20 + 1 = 1, and
    /// -30 gives 0.
    /// </summary>
    private int ConvertKarmaValue(int aKarma)
    {
        return Mathf.Min(5, aKarma / 20 + 1);
    }

    private void UpdateAddFriendIgnoreButtons()
    {
        bool isFriend = m_aServerConnectionHandler.IsFriend(m_id);
        bool isIgnored = m_aServerConnectionHandler.IsIgnore(m_id);

        // Outcomes: a friend who is not ignored gets only the add-friend button, an ignored
        // non-friend gets only the ignore button, and a player who is neither or both gets both.
        // The local player gets none.
        AddFriendButton.gameObject.SetActive((isFriend || !isIgnored) && !IsLocalPlayer);
        IgnoreButton.gameObject.SetActive((isIgnored || !isFriend) && !IsLocalPlayer);
    }

    /// <summary>
    /// Toggles the friendship, so the same button removes an existing friend.
    /// </summary>
    public void AddFriend()
    {
        if (m_aServerConnectionHandler.IsFriend(m_id))
        {
            m_aServerConnectionHandler.RemoveFriend(m_id);
        }
        else
        {
            m_aServerConnectionHandler.AddFriend(m_id);
        }
    }

    public void Ignore()
    {
        // Toggles the ignore state in the same way: an ignored player is un-ignored.
        if (m_aServerConnectionHandler.IsIgnore(m_id))
        {
            m_aServerConnectionHandler.RemoveIgnore(m_id);
        }
        else
        {
            m_aServerConnectionHandler.AddIgnore(m_id);
        }
    }
}
