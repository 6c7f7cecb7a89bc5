/*
 * Presents a received online game invitation and relays the player's answer. Initialize picks the
 * first listed player other than the connected one as the inviter and fills in that player's name
 * and avatar. It then decodes the game configuration bytes and fills each rule line with localized
 * On/Off or value text. Accept and decline send the answer to the server connection handler. The
 * popup closes when a matching answer event arrives, when the invitation is cancelled, or on
 * disconnect. Listeners are attached in Awake and removed in OnDestroy.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;
using LorvaTor.ScreenModule;
using LorvaTor;
using System.Linq;
using RentaBex.WelviNor.Plugin.Manager.Persistence;
using LorvaTor.EltaVio;
using com.zenmerix;
using LorvaTor.Localization;
using TorsaNix.Utils;
using TorsaNix.Foundation;
using Player = com.zenmerix.Player;

public class InvitePopupScreen : BaseScreen
{
    /// <summary>
    /// Module name that tags each log message from this popup.
    /// </summary>
    private static string s_moduleName = "Invite Popup Screen";

    /// <summary>
    /// Localization keys; each text is looked up and then filled in through string.Format
    /// placeholders.
    /// </summary>
    const string NORMAL_RULES_KEY = "Menus/NormalRules";
    const string CORPORATE_ERA_RULES_KEY = "Menus/CorporateRules";
    const string KARMA_TEXT_KEY = "Menus/Karma";
    const string RANKED_TEXT_KEY = "Menus/Ranked";
    const string TIME_TEXT_KEY = "Menus/Time";
    const string AI_HOT_SWAP_TEXT_KEY = "Menus/AISub";
    const string PRELUDE_PHASE_TEXT_KEY = "Menus/PreludePhase";
    const string PRELUDE_TEXT_KEY = "Menus/Prelude";
    const string HIGHLIGHT_DRAW_TEXT_KEY = "Menus/CorporationHighlightDraw";
    const string ADDITIONAL_ACTION_TEXT_KEY = "Menus/AdditionalActionCards";
    const string ADDITIONAL_CORPORATION_TEXT_KEY = "Menus/AdditionalCorporationCards";
    const string MAP_TEXT_KEY = "Menus/Map";

    [Header("References")]
    [Header("Text")]
    [SerializeField] private TextMeshProUGUI PlayerInviteText = null;
    [SerializeField] private TextMeshProUGUI GameVariantText = null;
    [SerializeField] private TextMeshProUGUI DraftVariantText = null;
    [SerializeField] private TextMeshProUGUI KarmaText = null;
    [SerializeField] private TextMeshProUGUI RankedText = null;
    [SerializeField] private TextMeshProUGUI TimeText = null;
    [SerializeField] private TextMeshProUGUI AIHotSwapText = null;
    [SerializeField] private TextMeshProUGUI NumbPeopleGameText = null;
    [SerializeField] private TextMeshProUGUI PreludePhaseText = null;
    [SerializeField] private TextMeshProUGUI HighlightDrawText = null;
    [SerializeField] private TextMeshProUGUI PreludeActionText = null;
    [SerializeField] private TextMeshProUGUI PreludeCorporationText = null;
    [SerializeField] private TextMeshProUGUI MapText = null;

    [Header("Images")]
    [SerializeField] private Image InviterAvatar = null;
    [SerializeField] private CanvasGroup HighlightDrawCanvas = null;

    private CommonGameDetails m_GameDetails;
    public CommonGameDetails GameDetails { get { return m_GameDetails; } }

    private Player m_Inviter;

    protected override void Awake()
    {
        base.Awake();
        // Because subscribing happens in Awake, answers and disconnects are heard for as long as
        // the object exists, not only while it is shown; DetachListeners in OnDestroy balances
        // this.
        AttachListeners();
    }

    private void AttachListeners()
    {
        MonoSingleton<AsmodeeManager>.Instance.ServerConnectionHandler.DisconnectedFromServer += OnDisconnectedFromServer;
        MonoSingleton<AsmodeeManager>.Instance.ServerConnectionHandler.InviteAnswerReceived += OnInviteAnswerReceived;
    }

    private void DetachListeners()
    {
        // Skips unsubscribing when the singleton or its handler is gone, so teardown in either
        // order never touches a missing handler.
        if (MonoSingleton<AsmodeeManager>.IsInstantiated && MonoSingleton<AsmodeeManager>.Instance.ServerConnectionHandler != null)
        {
            MonoSingleton<AsmodeeManager>.Instance.ServerConnectionHandler.DisconnectedFromServer -= OnDisconnectedFromServer;
            MonoSingleton<AsmodeeManager>.Instance.ServerConnectionHandler.InviteAnswerReceived -= OnInviteAnswerReceived;
        }
    }

    public void Initialize(CommonGameDetails aGameDetails)
    {
        m_GameDetails = aGameDetails;
        m_Inviter = null;
        // The inviter is the first player whose id differs from the connected player's; if there
        // are several such players, the later ones are ignored.
        foreach (Player lPlayer in aGameDetails.Players)
        {
            if (lPlayer.WWWId != MonoSingleton<AsmodeeManager>.Instance.ServerConnectionHandler.Persistence.ConnectedPlayer.WWWId)
            {
                m_Inviter = lPlayer;
                break;
            }
        }

        PlayerInviteText.text = string.Format(LocalizationInterface.GetLocalizedText("Menus/Invitation"), m_Inviter.Name);
        CoreApplication.Instance.AvatarManager.LoadPlayerAvatar(m_Inviter.WWWId, InviterAvatar);
        SetupGameDetails(m_GameDetails);
    }
    private void SetupGameDetails(CommonGameDetails aGameDetails)
    {
        // The configuration bytes deserialize to GameConfigurationData, whose GameInfoData field
        // holds a second serialized object with the rule settings.
        GameConfigurationData lSettings = ByteConverter.ByteArrayToObject<GameConfigurationData>(aGameDetails.Configuration.Data.ToByteArray());
        var gameInfoData = ByteConverter.ByteArrayToObject<TM_GameInfo.TM_GameInfoData>(lSettings.GameInfoData);

        GameVariantText.text = LocalizationInterface.GetLocalizedText(gameInfoData.GameVariant == (int)EGameVariant.CorporateEra ? CORPORATE_ERA_RULES_KEY : NORMAL_RULES_KEY);
        // A draft-variant state machine means the early research phase is on; the title text's
        // placeholder receives the localized On or Off.
        bool isEarlyResearchPhaseActive = EStateMachineHelper.IsDraftVariantGame((EStateMachine)gameInfoData.StateMachineID);
        string textTitleDraftVariantOnOff = LocalizationInterface.GetLocalizedText("Menus/DraftVariant");
        string textDraftVariantOnOff = LocalizationInterface.GetLocalizedText(isEarlyResearchPhaseActive ? "Menus/On" : "Menus/Off");
        DraftVariantText.text = string.Format(textTitleDraftVariantOnOff, textDraftVariantOnOff);

        // The shown karma level is MinKarma / 20 + 1 using integer division: for example, 0 gives
        // 1 and 45 gives 3.
        KarmaText.text = string.Format(LocalizationInterface.GetLocalizedText(KARMA_TEXT_KEY), (aGameDetails.Configuration.MinKarma / 20 + 1).ToString());
        RankedText.text = string.Format(LocalizationInterface.GetLocalizedText(RANKED_TEXT_KEY), LocalizationInterface.GetLocalizedText(aGameDetails.Configuration.Rated ? "Menus/On" : "Menus/Off"));

        // The unit follows the largest threshold reached: at least a day gives days, at least an
        // hour gives hours, and anything shorter gives minutes.
        string timeLocalizationKey = aGameDetails.Configuration.Timeout >= OnlineGameParameters.TIME_ONE_DAY ? "Menus/DaysAbbreviation" : 
                                     aGameDetails.Configuration.Timeout >= OnlineGameParameters.TIME_ONE_HOUR ? "Menus/HoursAbbreviation" : "Menus/MinutesAbbreviation";
        // The unit abbreviation is appended after the formatted value rather than passed in as a
        // placeholder.
        TimeText.text = string.Format(LocalizationInterface.GetLocalizedText(TIME_TEXT_KEY), OnlineGameParameters.GetTimeStringFromValue(aGameDetails.Configuration.Timeout)) + LocalizationInterface.GetLocalizedText(timeLocalizationKey);

        AIHotSwapText.text = string.Format(LocalizationInterface.GetLocalizedText(AI_HOT_SWAP_TEXT_KEY), LocalizationInterface.GetLocalizedText(lSettings.hasBotSwawp ? "Menus/On" : "Menus/Off"));

        int PlayerCount = aGameDetails.Players.Count;
        string textTitlePlayerCount = LocalizationInterface.GetLocalizedText("Menus/Players");
        // Counts every entry in the game's player list.
        NumbPeopleGameText.text = string.Format(textTitlePlayerCount, PlayerCount);

        PreludePhaseText.text = string.Format(LocalizationInterface.GetLocalizedText(PRELUDE_PHASE_TEXT_KEY), LocalizationInterface.GetLocalizedText(gameInfoData.UsePreludePhase ? "Menus/On" : "Menus/Off"));

        // Any draw type above zero counts as On.
        HighlightDrawText.text = string.Format(LocalizationInterface.GetLocalizedText(HIGHLIGHT_DRAW_TEXT_KEY), LocalizationInterface.GetLocalizedText(gameInfoData.CorporationCardsDrawType > 0 ? "Menus/On" : "Menus/Off"));
        // These keys take two placeholders: the localized Prelude name, then On or Off depending
        // on whether the Prelude extension is in that card list.
        PreludeActionText.text = string.Format(LocalizationInterface.GetLocalizedText(ADDITIONAL_ACTION_TEXT_KEY), LocalizationInterface.GetLocalizedText(PRELUDE_TEXT_KEY), LocalizationInterface.GetLocalizedText(gameInfoData.ExtensionActionCards.Contains((int)EGameExtension.Prelude) ? "Menus/On" : "Menus/Off"));
        PreludeCorporationText.text = string.Format(LocalizationInterface.GetLocalizedText(ADDITIONAL_CORPORATION_TEXT_KEY), LocalizationInterface.GetLocalizedText(PRELUDE_TEXT_KEY), LocalizationInterface.GetLocalizedText(gameInfoData.ExtensionCorporationCards.Contains((int)EGameExtension.Prelude) ? "Menus/On" : "Menus/Off"));
        // The map key is built from the board type's enum name: "Menus/" plus the name plus "Map".
        MapText.text = string.Format(LocalizationInterface.GetLocalizedText(MAP_TEXT_KEY), LocalizationInterface.GetLocalizedText("Menus/" + (EBoardType)gameInfoData.BoardType + "Map"));
        // Hidden with alpha 0 unless at least one extension corporation card set is enabled.
        HighlightDrawCanvas.alpha = gameInfoData.ExtensionCorporationCards.Count > 0 ? 1 : 0;
    }

    /// <summary>
    /// Only sends the answer; OnInviteAnswerReceived hides the popup later, once the answer event
    /// names the connected player as the invitee.
    /// </summary>
    public void OnAcceptInvitation()
    {
        AsmoLogger.Info(s_moduleName, string.Format("Invitation accepted: {0}", m_GameDetails.GameId));
        MonoSingleton<AsmodeeManager>.Instance.ServerConnectionHandler.AnswerInvite(m_GameDetails, true);
    }

    public void OnDeclineInvitation()
    {
        AsmoLogger.Info(s_moduleName, string.Format("Invitation declined: {0}", m_GameDetails.GameId));
        MonoSingleton<AsmodeeManager>.Instance.ServerConnectionHandler.AnswerInvite(m_GameDetails, false);
    }

    /// <summary>
    /// Routes through the answer handler as a decline; invitee can be null here because accept
    /// being false short-circuits before invitee is read.
    /// </summary>
    public void OnCancelInvitation(long gameId)
    {
        AsmoLogger.Info(s_moduleName, string.Format("Invitation canceled: {0}", gameId));
        OnInviteAnswerReceived(gameId, null, false);
    }

    #region EVENTS
    private void OnDisconnectedFromServer()
    {
        AsmoLogger.Info(s_moduleName, "Disconnected from server: hide invitation popup screen");
        // Puts the invitation back on the handler's invite queue before hiding, so it is not lost
        // along with the popup.
        MonoSingleton<AsmodeeManager>.Instance.ServerConnectionHandler.InviteGameList.Enqueue(m_GameDetails);
        MonoSingleton<ScreenManager>.Instance.HideScreen(this);
    }

    public void OnDestroy()
    {
        DetachListeners();
        base.OnDestroy();
    }
    #endregion EVENTS

    #region EVENTS CALLBACKS
    private void OnInviteAnswerReceived(long gameId, Player invitee, bool accept)
    {
        // Answers for other games are ignored.
        if (gameId == m_GameDetails.GameId)
        {
            AsmoLogger.Info(s_moduleName, string.Format("Invitation answer received: {0} (accepted: {1})", gameId, accept));

            // A decline closes the popup whoever sent it; an acceptance closes it only when the
            // accepting invitee is the connected player, so other players' acceptances leave it
            // open.
            if (!accept || invitee.WWWId == MonoSingleton<AsmodeeManager>.Instance.ServerConnectionHandler.Persistence.ConnectedPlayer.WWWId)
                MonoSingleton<ScreenManager>.Instance.HideScreen(this);
            // A decline also raises a notice that the game was cancelled.
            if (!accept)
                GenericPopup.Show(EGenericPopupPreset.YesOnly, LocalizationInterface.GetLocalizedText("Menu/Invitation_GameCancelled"));
        }
    }
    #endregion EVENTS CALLBACKS
}
