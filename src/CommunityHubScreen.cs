/*
 * Drives a community hub panel that slides in and out and has three tabs: chat, players and
 * leaderboard. DisplayState swaps the visible show and hide buttons and fires the matching
 * Animator trigger. DisplayContent recolours the tab buttons and turns on only the selected tab's
 * container. Each time the panel is enabled it resets to the chat tab in the hidden state. The
 * button handlers only set these two properties. The static helpers open or close the screen
 * through ScreenManager when it is not already in that state.
 */
using UnityEngine;
using UnityEngine.UI;
using LorvaTor;
using LorvaTor.ScreenModule;

public class CommunityHubScreen : BaseScreen
{
    [Header("Containers")]
    public Transform ChatContent;
    public Transform PlayersContent;
    public Transform LeaderboardContent;
    [Header("Tabs")]
    public Button ChatTabButton;
    public Button PlayersTabButton;
    public Button LeaderboardTabButton;
    [Space]
    public GameObject ShowCommunityHubButton;
    public GameObject HideCommunityHubButton;
    [Space]
    public Animator Animator;

    /// <summary>
    /// Starting at Unknown means the Hidden set in OnEnable differs from the current value, so the
    /// buttons and animator are updated on first enable.
    /// </summary>
    private EDisplayState m_DisplayState = EDisplayState.Unknown;
    public EDisplayState DisplayState
    {
        get
        {
            return m_DisplayState;
        }
        set
        {
            // Setting the current value again does nothing, so a repeated click does not fire the
            // animation again.
            if (m_DisplayState != value)
            {
                m_DisplayState = value;
                if (ShowCommunityHubButton != null)
                    ShowCommunityHubButton.SetActive(m_DisplayState == EDisplayState.Hidden);
                if (HideCommunityHubButton != null)
                    HideCommunityHubButton.SetActive(m_DisplayState == EDisplayState.Shown);
                if (Animator != null)
                {
                    // Both triggers are cleared before the new one is set, so a trigger set
                    // earlier but not yet used cannot play after this one.
                    Animator.ResetTrigger("Show");
                    Animator.ResetTrigger("Hide");
                    // Any state other than Shown, including Unknown, fires "Hide".
                    Animator.SetTrigger(m_DisplayState == EDisplayState.Shown ? "Show" : "Hide");
                }
            }
        }
    }

    public enum EDisplayContent
    {
        None,
        Chat,
        Players,
        Leaderboard,
    }
    private EDisplayContent m_DisplayContent = EDisplayContent.None;
    public EDisplayContent DisplayContent
    {
        get
        {
            return m_DisplayContent;
        }
        set
        {
            if (m_DisplayContent != value)
            {
                m_DisplayContent = value;

                Button selectedButton;
                // ColorBlock is a struct, so this copies Chat's colors with its disabled color as
                // the normal color, and all three tabs receive that same copy.
                ColorBlock colors = ChatTabButton.colors;
                colors.normalColor = ChatTabButton.colors.disabledColor;
                ChatTabButton.colors = colors;
                PlayersTabButton.colors = colors;
                LeaderboardTabButton.colors = colors;
                ChatContent.gameObject.SetActive(false);
                PlayersContent.gameObject.SetActive(false);
                LeaderboardContent.gameObject.SetActive(false);
                // With None, all tabs stay dimmed and every container stays hidden.
                if (m_DisplayContent == EDisplayContent.None)
                    return;
                selectedButton = null;
                switch (m_DisplayContent)
                {
                    case EDisplayContent.Chat:
                        selectedButton = ChatTabButton;
                        ChatContent.gameObject.SetActive(true);
                        break;
                    case EDisplayContent.Players:
                        selectedButton = PlayersTabButton;
                        PlayersContent.gameObject.SetActive(true);
                        break;
                    case EDisplayContent.Leaderboard:
                        selectedButton = LeaderboardTabButton;
                        LeaderboardContent.gameObject.SetActive(true);
                        break;
                    default:
                        break;
                }
                if (selectedButton != null)
                {
                    // Because every tab was just given Chat's block, the highlighted color used
                    // here is Chat's. The selected tab shows it as its normal color.
                    colors = selectedButton.colors;
                    colors.normalColor = colors.highlightedColor;
                    selectedButton.colors = colors;
                }
            }
        }
    }

    public enum EDisplayState
    {
        Unknown,
        Shown,
        Hidden
    }


    private void OnEnable()
    {
        // Content is set before state. Because both setters compare against the stored value,
        // re-enabling a panel already on Chat and Hidden changes nothing visible.
        DisplayContent = EDisplayContent.Chat;

        DisplayState = EDisplayState.Hidden;
    }

    public override bool OnBackButtonClick()
    {
        // The back press is handled only when both toggle buttons are assigned and the panel is
        // shown; it hides the panel and returns true, otherwise it returns false.
        if (ShowCommunityHubButton != null && HideCommunityHubButton != null)
        {
            if (DisplayState == EDisplayState.Shown)
            {
                DisplayState = EDisplayState.Hidden;
                return true;
            }
        }
        return false;
    }

    public static void ShowCommunityHub()
    {
        // Showing is skipped if the screen is already shown, so repeated calls open only one
        // instance.
        if (!ScreenManager.Instance.IsScreenShown(EScreen.CommunityHub))
        {
            ScreenManager.Instance.ShowScreen(EScreen.CommunityHub, "", null);
        }
    }

    public static void HideCommunityHub()
    {
        var screenManager = ScreenManager.Instance;
        if (screenManager.IsScreenShown(EScreen.CommunityHub))
        {
            var communityHub = screenManager.GetScreen(EScreen.CommunityHub);
            screenManager.HideScreen(communityHub, false);
        }
    }

    public void OnShowCommunityHubButtonTriggered()
    {
        DisplayState = EDisplayState.Shown;
    }

    public void OnHideCommunityHubButtonTriggered()
    {
        DisplayState = EDisplayState.Hidden;
    }

    public void OnChatButtonTriggered()
    {
        DisplayContent = EDisplayContent.Chat;
    }

    public void OnPlayersButtonTriggered()
    {
        DisplayContent = EDisplayContent.Players;
    }

    public void OnLeaderboardButtonTriggered()
    {
        DisplayContent = EDisplayContent.Leaderboard;
    }
}
