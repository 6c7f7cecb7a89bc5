/*
 * Player profile screen that fills its labels once, in Awake. The data comes from the cached rank
 * info, the connected player's karma, avatar, achievement count and preferred board color. Fixed
 * defaults are used when no rank info has loaded. The screen also sends a password-reset request
 * and keeps at most one in flight through _resetPasswordEndpoint: a click while a request is
 * pending does nothing, the callback clears the field, and OnDisable aborts the request and clears
 * it. Other buttons log out or open achievements, the external account page, or the preferred
 * color screen.
 */
using TorsaNix.Foundation;
using TorsaNix.Network;
using TorsaNix.Network.RestApi;
using TorsaNix.Utils;
using LorvaTor;
using LorvaTor.AchievementModule;
using LorvaTor.Audio;
using LorvaTor.EltaVio;
using LorvaTor.Localization;
using LorvaTor.ScreenModule;
using UnityEngine;
using UnityEngine.UI;

public class PlayerProfileScreen : BaseScreen
{
    /// <summary>
    /// Shown when rank info is missing: karma 3, score 1500, zero matches.
    /// </summary>
    public static int DefaultKarma = 3;
    public static int DefaultRanking = 1500;
    public static int DefaultTotalMatch = 0;

    [SerializeField] private Image m_AvatatImg;
    [SerializeField] private TMPro.TextMeshProUGUI TxtKarma;
    [SerializeField] private TMPro.TextMeshProUGUI TxtRanking;
    [SerializeField] private TMPro.TextMeshProUGUI TxtTotalMatch;
    [SerializeField] private TMPro.TextMeshProUGUI TxtPlayerName;
    [SerializeField] private TMPro.TextMeshProUGUI TxtAchievementCount;
    [SerializeField] private Image ImgPreferredColor;
    [SerializeField] private Image ImgRandomColor;
    [SerializeField] private Button getMyPasswordButton;
    [SerializeField] private TMPro.TextMeshProUGUI getMyPasswordResultLabel;

    /// <summary>
    /// Non-null only while a reset request is pending.
    /// </summary>
    private UserPasswordResetPasswordEndpoint _resetPasswordEndpoint;

    protected override void Awake()
    {
        base.Awake();

        UserRankGetUserRankData info = MonoSingleton<AsmodeeManager>.Instance.RestApiHandler.RankInfo;

        if (info == null)
        {
            TxtRanking.text = DefaultRanking.ToString();
            TxtTotalMatch.text = DefaultTotalMatch.ToString();
            TxtKarma.text = DefaultKarma.ToString();
            // Without rank info, the name comes from the connected player instead.
            TxtPlayerName.text = MonoSingleton<AsmodeeManager>.Instance.ServerConnectionHandler.ConnectedPlayer.DowPlayer.Name;
        }
        else
        {
            TxtRanking.text = info.Score.ToString();
            TxtTotalMatch.text = info.NbGames.ToString();
            // placaholder for ranking
            if(info.NbGames < AsmodeeManager.NB_GAMES_FOR_RANKING)
            {
                TxtRanking.text = LocalizationInterface.GetLocalizedText("Menus/Unranked");
            }
            else
            {
                TxtRanking.text = info.Score.ToString();
            }
            // Karma becomes a rating: karma divided by 20, rounded up, plus 1, capped at 5. For
            // example, 0 gives 1, 60 gives 4, and 100 gives 6, which is capped to 5.
            TxtKarma.text = Mathf.Min(5, Mathf.CeilToInt(MonoSingleton<AsmodeeManager>.Instance.ServerConnectionHandler.Persistence.ConnectedPlayer.Karma / 20) + 1).ToString();
            TxtPlayerName.text = info.Name;
        }

        CoreApplication.Instance.AvatarManager.LoadPlayerAvatar(
            MonoSingleton<AsmodeeManager>.Instance.ServerConnectionHandler.ConnectedPlayer.DowPlayer.WWWId,
            m_AvatatImg,
            null
        );

        TxtAchievementCount.text = MonoSingleton<AchievementManager>.Instance.GetNbCompletedAchievements().ToString();

        EPlayerColor colorPreferred = MonoSingleton<AsmodeeManager>.Instance.RestApiHandler.GameData.GetPreferredColor();

        // None means no preference, shown by the random-color image instead of a colored swatch.
        if (colorPreferred == EPlayerColor.None)
        {
            ImgPreferredColor.enabled = false;

            ImgRandomColor.enabled = true;
        }
        else
        {
            ImgPreferredColor.enabled = true;
            ImgRandomColor.enabled = false;

            ImgPreferredColor.color = MonoSingleton<GameManager>.Instance.DataSet.ColorBank.GetPlayerColorDefinition(colorPreferred).MainColor;
        }
        // Hidden until a reset request completes.
        getMyPasswordResultLabel.gameObject.SetActive(false);

    }

    void OnDisable()
    {
        // Abort any in progress request
        if (_resetPasswordEndpoint != null)
        {
            // Clearing the field after aborting lets a later click start a new request.
            _resetPasswordEndpoint.Abort();
            _resetPasswordEndpoint = null;
        }
    }

    public void OnLogOutClick()
    {
        AudioInterface.PlaySound("SFX_MENU_CONFIRM");
        CoreApplication.Instance.OAuthGate.LogOut();
        // After logging out, the screen leaves through the normal back handling.
        OnBackButtonClick();
    }

    public void OnAchievementClick()
    {
        MonoSingleton<ScreenManager>.Instance.HideScreen(this, true);
        MonoSingleton<ScreenManager>.Instance.ShowScreen(EScreen.AchievementScreen);
    }

    public void OnGetMyPasswordButtonClicked()
    {
        if (_resetPasswordEndpoint == null)
        {
            // Disable button to avoid spawning lots of requests
            getMyPasswordButton.interactable = false;

            _resetPasswordEndpoint = new UserPasswordResetPasswordEndpoint(null);
            // The callback re-enables the button and shows either the sent message or the error
            // status formatted into the localized error message. It then hides the button, so the
            // result label takes its place.
            _resetPasswordEndpoint.Execute((webError) =>
            {
                getMyPasswordButton.interactable = true;  // Re-enable

                if (getMyPasswordResultLabel != null)
                {
                    if (webError == null)
                    {
                        getMyPasswordResultLabel.text = CoreApplication.Instance.LocalizationManager.GetLocalizedText("CommunityHub.UserAccount.EmailSent");
                    }
                    else
                    {
                        getMyPasswordResultLabel.text = string.Format(
                            CoreApplication.Instance.LocalizationManager.GetLocalizedText("Standard.Error.MessageFormat"),
                            webError.status
                        );
                    }
                    getMyPasswordResultLabel.gameObject.SetActive(true);
                    getMyPasswordButton.gameObject.SetActive(false);
                }

                // Cleared last, so the next click can send a fresh request.
                _resetPasswordEndpoint = null;
            });
        }
    }

    public void OnEditMyAccountButtonClicked()
    {
        TorsaNix.UserInterface.UserAccountContentController.OpenMyAsmodeeProfileInExternalBrowser();
    }

    public void OnChangePreferredBoardColorClicked()
    {
        MonoSingleton<ScreenManager>.Instance.ChangeScreen(EScreen.PreferredBoardColorScreen, EScreen.PlayerProfileScreen);
    }
}
