/*
 * Drives one player's tab in the in-game HUD: name or corporation, corporation icon, terraforming
 * rating, status line, clock, end-turn panel, passed marker and resource-change popups. A caller
 * first passes an init record to Initialize, which stores the game, data set and board data, and
 * subscribes to rating changes and to player-ready server messages. Each frame, Update polls the
 * game state to refresh the "you" marker, clock, name and icon. Game events come in through the
 * Handle methods and SetStatus, which pick the status text and panels. Popups and the rating
 * update are built as DOTween sequences that callers can chain or wait on.
 */
using System;
using System.Collections;
using System.Text;

using UnityEngine;
using UnityEngine.UI;

using TMPro;
using DG.Tweening;
using com.zenmerix.@async;
using LorvaTor;
using LorvaTor.EltaVio;
using LorvaTor.Localization;
using LorvaTor.ScreenModule;
using LorvaTor.Audio;

public class HUD_PlayerTab : MonoBehaviour
{
    /// <summary>
    /// Statuses that SetStatus turns into visuals; the value last set is kept in _currentStatus so
    /// the tab can be restored after the resource panel closes.
    /// </summary>
    public enum EPlayerTabStatus
    {
        None,
        ProductionPhase,
        Ready,
        Playing,
        Passed,
        ConversionPhase,
        ConversionDone,
        Draft
    }
    
    /// <summary>
    /// Read through the localization layer on every access, so the text follows the current
    /// language.
    /// </summary>
    private string LocalizedYouText
    {
        get
        {
            return LocalizationInterface.GetLocalizedText("Board/tab_you");
        }
    }    
    
    [SerializeField]
    private TextMeshProUGUI PlayerNameDebug = null;
    [SerializeField]
    private TextMeshProUGUI PlayerNameOrCorpo = null;
    public HUD_EndTurnPanel EndTurnPanel = null;
    [SerializeField]
    private TextMeshProUGUI m_StatusText = null;
    [SerializeField]
    private HUD_ClockTab m_ClockTab = null;
    [SerializeField]
    private HUD_IdentifierTab IdentifierTab = null;
    [SerializeField]
    private HUD_PlayerTabResourceController PlayerTabResourceController = null;
    [SerializeField]
    private Image CorporationImage = null;
    [SerializeField]
    private Image PassedImage = null;
    [SerializeField]
    private TextMeshProUGUI TerraformingRatingText = null;
    [SerializeField]
    private Button IdentifierPannelButton = null;
    
    [Header("Animations")]
    [SerializeField]
    public Animator Animator = null;
    [SerializeField]
    private Animator TerraformingRatingAnimator = null;
    [SerializeField]
    private ParticleSystem TerraformingRatingParticleSystem = null;
    [SerializeField]
    private ParticleSystem TerraformingRatingParticleSystemNegative = null;
    [SerializeField]
    public Animator EffectsAnimator = null;
    [SerializeField]
    public TextCycle PlayingTextEffect = null;
    
    [Header("AnimationsRessource")]
    [SerializeField]
    public Animator AnimatorRessource = null;
    [SerializeField]
    private string GainRessourceAnimationTrigger;
    [SerializeField]
    private string LossRessourceAnimationTrigger;
    [SerializeField]
    private GameObject RessourcePopupGameObject = null;
    [SerializeField]
    private TextMeshProUGUI TextRessourceChange = null;
    [SerializeField]
    public Image IconRessourceChange = null;
    [SerializeField]
    public GameObject ProductionBackgroundRessourceChange = null;
    [SerializeField]
    public CardResourceDataSet CardResourceDataSet = null;
    [SerializeField]
    public TextMeshProUGUI TextRessourceMegaCredit = null;
    
    [Header("Tutorial")]
    [SerializeField]
    public GameObject TutorialArrow = null;
    [SerializeField]
    public GameObject TutorialArrow2 = null;
    [SerializeField]
    private GameObject m_ArrowContainer = null;
    
    [Header("Highlights")]
    [SerializeField]
    private Image m_ImgHighlightGain = null;
    
    /// <summary>
    /// Last status passed to SetStatus; HideResourcePanel reads it back to redraw the tab.
    /// </summary>
    private EPlayerTabStatus _currentStatus = EPlayerTabStatus.None;
    private TM_Player m_Player;
    private TM_PlayerBoardData m_PlayerData;
    private TM_Game m_CurrentGame;
    private TM_GameDataSet m_GameDataSet;
    /// <summary>
    /// Set by UpdateAllInfo. Start and Initialize both check it so that the full refresh runs once
    /// the board data and the component are both ready.
    /// </summary>
    private bool m_Initialized = false;

    #region Unity Callbacks

    /// <summary>
    /// The effects animator starts hidden; only ShowPlayingStatus turns it on.
    /// </summary>
    private void Awake()
    {
        EffectsAnimator.gameObject.SetActive(false);
    }

    private void Start()
    {
        // Replaces any serialized Animator with the one on this GameObject.
        Animator = gameObject.GetComponent<Animator>();
        // When Initialize ran before Start, the deferred full refresh happens here; when
        // Initialize has not run yet, the board data is null and nothing is refreshed.
        if (m_PlayerData != null && !m_Initialized)
        {
            UpdateAllInfo();
        }
        EndTurnPanel.Initialize();
        HidePlayerTrayIndicator();
        PlayerNameDebug.gameObject.SetActive(false);
    }

    /// <summary>
    /// Polls each frame instead of reacting to events, so name, icon and clock follow any change to
    /// the game data without extra wiring.
    /// </summary>
    private void Update()
    {
        UpdatePlayerTabText();
        UpdatePlayerNameOrCorporation();
        UpdatePlayerCorporationImage();
    }

    private void OnDestroy()
    {
        DetachListeners();
    }

    #endregion

    #region TabRoutine

    /// <summary>
    /// Neutral tabs and tabs not yet initialized have no board data, so they are skipped.
    /// </summary>
    private void UpdatePlayerTabText()
    {
        if(m_CurrentGame == null || m_PlayerData == null)
        {
            return;
        }

        TM_Player playerToUpdate = m_CurrentGame.GameInfo.GetPlayerWithLocalId(m_PlayerData.PlayerLocalID);

        // && binds tighter than ||. Online, the marker is shown on the local human's tab at all
        // times. Offline, it is shown only while that local human is also the current player, as
        // in hot-seat play.
        bool showYouText = IsGameOnline() && BoardDataUtils.IsLocalHumanPlayer(m_PlayerData)
            || (!IsGameOnline() && IsCurrentPlayer() && BoardDataUtils.IsLocalHumanPlayer(m_PlayerData));

        if (playerToUpdate != null)
        {
            IdentifierTab.YouText.text = showYouText ? LocalizedYouText : String.Empty;
            IdentifierTab.SetExtended(showYouText);

            // The color is read from the game data by local id, not from the cached m_PlayerData.
            EPlayerColor playerColor = m_CurrentGame.GameData.GetPlayerBoardData(m_PlayerData.PlayerLocalID).PlayerColor;
            m_ClockTab.SetColors(playerColor);
            // The clock tab widens only for the player whose turn it is.
            m_ClockTab.SetExtended(IsCurrentPlayer());

            m_ClockTab.UpdateClock(playerToUpdate);
        }
    }

    /// <summary>
    /// A null PlayerBoardData marks a neutral tab. It is cleared, labeled as the neutral player and
    /// left with no listeners, so m_PlayerData stays null and every guarded method returns early
    /// for it.
    /// </summary>
    public void Initialize(PlayerTabInitInfo aInitInfo)
    {
        m_CurrentGame = aInitInfo.Game;
        m_GameDataSet = aInitInfo.GameDataSet;
        if (aInitInfo.PlayerBoardData == null)
        {
            HideStatusText();
            EndTurnPanel.HideEndTurnButton();
            m_ClockTab.gameObject.SetActive(false);
            TerraformingRatingText.text = string.Empty;
            CorporationImage = null;
            IdentifierTab.SetExtended(false);
            IdentifierTab.SetDisabled();
            IdentifierTab.YouText.text = string.Empty;
            PlayerNameOrCorpo.text = LocalizationInterface.GetLocalizedText("Board/tab_NeutralPlayer");
            return;
        }
        
        m_PlayerData = aInitInfo.PlayerBoardData;
        // Keeps the rating text in step with the board data without polling.
        m_PlayerData.OnTerraformingRatingChanged += SetTerraformingRating;
        m_Player = aInitInfo.Player;

        SetTerraformingRating(m_PlayerData.TerraformingRating);
        TM_Player tmPlayer = m_CurrentGame.GameInfo.GetPlayerWithLocalId(m_PlayerData.PlayerLocalID);
        UpdateInfoPannel();
        // A second or later Initialize refreshes everything at once. A first call before Start
        // leaves the refresh to Start.
        if(m_Initialized)
        {
            UpdateAllInfo();
        }

        // The tutorial arrows stay only on the tab of the tutorial's human player. On every other
        // tab they are destroyed.
        if (TM_TutorialManager.Instance.IsTutorialActive() &&
            tmPlayer.LocalID == TM_TutorialManager.Instance.CurrentTMTutorial.HumanPlayerId)
        {
            TutorialArrow.SetActive(true);
            TutorialArrow2.SetActive(true);
        }
        else
        {
            Destroy(TutorialArrow.gameObject);
            Destroy(TutorialArrow2.gameObject);
        }
        AttachListeners();
    }

    /// <summary>
    /// Sets the text from the given board data, which need not be this tab's own.
    /// </summary>
    public void ForceTerraformingRate(TM_PlayerBoardData aBoardData)
    {
        SetTerraformingRating(aBoardData.TerraformingRating);
    }

    /// <summary>
    /// False for a neutral tab, for a tab whose player is missing from the game info, and for any
    /// agent that is not a HumanAgent.
    /// </summary>
    public bool IsHumanPlayer()
    {
        if (m_PlayerData == null)
        {
            return false;
        }

        TM_Player player = m_CurrentGame.GameInfo.GetPlayerWithLocalId(m_PlayerData.PlayerLocalID);
        if (player == null)
        {
            return false;
        }

        return player.Agent is HumanAgent;
    }

    public bool IsCurrentPlayer()
    {
        if(m_PlayerData == null)
        {
            return false;
        }

        // Compares against the game's current player id, so the result changes as turns pass.
        return m_PlayerData.PlayerLocalID == m_CurrentGame.GameInfo.CurrentPlayerLocalId;
    }
    
    private bool IsGameOnline()
    {
        return m_CurrentGame.GameInfo.IsOnline;
    }
    
    /// <summary>
    /// Resets the panels and then decides whether the clock shows. Note that it reads the current
    /// player's clock, not this tab's player's clock.
    /// </summary>
    public void UpdateInfoPannel()
    {
        if(m_PlayerData == null)
        {
            return;
        }

        HidePannels();

        GameClock clock = m_CurrentGame.GameInfo.CurrentPlayer.Clock;

        // The clock shows only in online games, only when a clock exists, and only while it has
        // time left.
        m_ClockTab.gameObject.SetActive(IsGameOnline() && clock != null && clock.Remaining > 0);
    }
    
    /// <summary>
    /// Plays the popup sequence and invokes the callback after its full wait, or at once when
    /// animations are skipped and the wait is zero.
    /// </summary>
    internal void TriggerRessourceAnimation(EResourceType resourceType, bool isProdResource, int quantity, System.Action aCallback)
    {
        GetResourceQuantityChangeSequence(resourceType, isProdResource, quantity)
            .AppendCallback(() =>
            {
                if (aCallback != null)
                {
                    aCallback();
                }
            })
            .Play();
    }
    
    public Sequence GetResourceQuantityChangeSequence(EResourceType ressourceType, bool aIsProduction, int aIncreaseQuantity)
    {
        bool reloadingGame = MonoSingleton<GameManager>.Instance.Game.GameFlow.IsReloadingGame;
        // The owner of the action being handled decides opponent status. When no action is in
        // progress, the current player is used.
        bool isOpponent = MonoSingleton<GameManager>.Instance.Game.GameInfo.GetPlayerWithLocalId(MonoSingleton<GameManager>.Instance.Game.GetGameActionEventPlayer().CurrentlyHandledAction?.PlayerLocalID ?? MonoSingleton<GameManager>.Instance.Game.GameInfo.CurrentPlayerLocalId).IsOpponent();
        // Animations are skipped while a saved game reloads or when the settings ask to skip them
        // for this kind of player.
        bool shouldSkipAnimations = reloadingGame || MonoSingleton<ApplicationManager>.Instance.Configuration.Settings.ShouldSkipAnimation(isOpponent);
        float timerBeforeAnimation = 0f;
        float timerShowPopup = 0f;
        float timerAfterAnimation = 0f;
        if(!shouldSkipAnimations)
        {
            timerBeforeAnimation = MonoSingleton<GameManager>.Instance.DataSet.HUDAnimationDataSet.ResourceParticleSystemDelay;
            timerShowPopup = MonoSingleton<GameManager>.Instance.DataSet.HUDAnimationDataSet.TimeResourceWonShown;
            timerAfterAnimation = MonoSingleton<GameManager>.Instance.DataSet.HUDAnimationDataSet.ResourceQuantityChangePostDelay;
        }

        // The visual work runs in a callback at the start of the sequence, and the interval after
        // it gives the sequence its length.
        Sequence callback = DOTween.Sequence()
            .AppendCallback(() =>
            {
                if (!shouldSkipAnimations)
                {
                    bool isLoss = aIncreaseQuantity < 0;
                    AnimatorRessource.gameObject.SetActive(true);

                    // Mega credits put the sign and the number in separate texts. For example, +5
                    // gives "+" and "5". Other resources put the whole number in one text, so a
                    // steel loss of 2 reads "-2".
                    if(ressourceType == EResourceType.MegaCredit)
                    {
                        TextRessourceMegaCredit.gameObject.SetActive(true);
                        TextRessourceChange.text = isLoss ? "-" : "+";
                        TextRessourceMegaCredit.text = aIncreaseQuantity.ToString();
                    }
                    else
                    {
                        TextRessourceMegaCredit.gameObject.SetActive(false);
                        TextRessourceChange.text = aIncreaseQuantity.ToString();
                    }

                    // Only negative amounts count as a loss, so zero plays the gain effects.
                    if (isLoss)
                    {
                        TerraformingRatingParticleSystemNegative.Play();
                    }
                    else
                    {
                        TerraformingRatingParticleSystem.Play();
                    }

                    IconRessourceChange.sprite = CardResourceDataSet.GetResourceSpriteByResourceType(ressourceType);
                    ProductionBackgroundRessourceChange.SetActive(aIsProduction);
                    AnimatorRessource.SetTrigger(isLoss ? LossRessourceAnimationTrigger : GainRessourceAnimationTrigger);

                    // Production changes use the production sounds. Stock changes use one shared
                    // loss sound or a gain sound for each resource.
                    if (aIsProduction)
                    {
                        AudioInterface.PlaySound(isLoss ? "SFX_RESOURCE_PRODDECREASE" : "SFX_RESOURCE_PRODINCREASE");
                    } 
                    else if (isLoss)
                    {
                        AudioInterface.PlaySound("SFX_RESOURCE_DECREASE");
                    }
                    else
                    {
                        PlayResourceGainSound(ressourceType);
                    }
                }
            })
            .AppendInterval(timerAfterAnimation + timerShowPopup + timerBeforeAnimation);

        return callback;
    }

    private void PlayResourceGainSound(EResourceType resourceType)
    {
        switch (resourceType)
        {
            case EResourceType.MegaCredit:
                AudioInterface.PlaySound("SFX_RESOURCE_GAIN_MEGACREDIT");
                break;
            case EResourceType.Steel:
                AudioInterface.PlaySound("SFX_RESOURCE_GAIN_STEEL");
                break;
            case EResourceType.Titanium:
                AudioInterface.PlaySound("SFX_RESOURCE_GAIN_TITANIUM");
                break;
            case EResourceType.Plant:
                AudioInterface.PlaySound("SFX_RESOURCE_GAIN_PLANT");
                break;
            case EResourceType.Energy:
                AudioInterface.PlaySound("SFX_RESOURCE_GAIN_ENERGY");
                break;
            case EResourceType.Heat:
                AudioInterface.PlaySound("SFX_RESOURCE_GAIN_HEAT");
                break;
            // Resource types with no dedicated gain sound fall back to the production-increase
            // sound.
            default:
                AudioInterface.PlaySound("SFX_RESOURCE_PRODINCREASE");
                break;
        }
    }

    /// <summary>
    /// Online, each tab shows the account name, or the AI level with the corporation in brackets
    /// once the seat has been replaced. Offline, it shows the corporation name.
    /// </summary>
    private void UpdatePlayerNameOrCorporation()
    {
        if(m_PlayerData == null)
        {
            PlayerNameOrCorpo.text = LocalizationInterface.GetLocalizedText("Board/tab_NeutralPlayer");
            return;
        }

        TM_Player playerToUpdate = m_CurrentGame.GameInfo.GetPlayerWithLocalId(m_PlayerData.PlayerLocalID);
        if(IsGameOnline() && playerToUpdate != null)
        {
            if(!m_CurrentGame.GameInfo.IsPlayerReplaced(playerToUpdate.LocalID))
            {
                PlayerNameOrCorpo.text = playerToUpdate.Name;
            }
            else
            {
                string aiCorporationText = "";
                // Read from the game data at each update: applying a stash copies new board objects into it.
                ECorporationType aiCorporation = m_CurrentGame.GameData.GetPlayerBoardData(m_PlayerData.PlayerLocalID).Corporation;
                if (aiCorporation != ECorporationType.None)
                {
                    aiCorporationText = LocalizationInterface.GetLocalizedText(MonoSingleton<GameManager>.Instance.DataSet.CorporationDataSet.GetDataInfoByCorporationType(aiCorporation).CorporationNameLocalizationId);
                }

                // Builds the localization key from the AI level, then puts the bracketed
                // corporation on a second line. The brackets are empty when no corporation is set.
                PlayerNameOrCorpo.text = LocalizationInterface.GetLocalizedText("Menus/AI" + playerToUpdate.AIAgent.AILevel.ToString()) + "\n[" + aiCorporationText + "]";
            }
        }
        else
        {
            if (m_PlayerData.Corporation != ECorporationType.None)
            {
                // During player setup the text is left unchanged, so the chosen corporation is not
                // shown before setup ends.
                if (m_CurrentGame.GameFlow.CurrentPhase != EStateMachine.PlayerSetup)
                {
                    TM_CorporationDataInfo dataInfo = MonoSingleton<GameManager>.Instance.DataSet.CorporationDataSet.GetDataInfoByCorporationType(m_PlayerData.Corporation);
                    PlayerNameOrCorpo.text = LocalizationInterface.GetLocalizedText(dataInfo.CorporationNameLocalizationId);
                }
            }
            else
            {
                PlayerNameOrCorpo.text = "";
            }
        }
    }

    private void UpdatePlayerCorporationImage()
    {
        if (m_PlayerData == null)
        {
            return;
        }
        SetCorporationImage(m_PlayerData.Corporation);
    }

    public EPlayerTabStatus GetStatus()
    {
        return _currentStatus;
    }

    /// <summary>
    /// Clears the playing effects before each switch, so only ShowPlayingStatus can leave them on.
    /// </summary>
    public void SetStatus(EPlayerTabStatus aStatus)
    {
        _currentStatus = aStatus;

        EffectsAnimator.gameObject.SetActive(false);

        if (PlayingTextEffect != null)
        {
            PlayingTextEffect.enabled = false;
        }

        switch (aStatus)
        {
            case EPlayerTabStatus.ProductionPhase:
                ShowStatusText(LocalizationInterface.GetLocalizedText("Board/tab_productionphase"));
                EndTurnPanel.HideEndTurnButton();                
                break;
            case EPlayerTabStatus.Ready:
                ShowStatusText(LocalizationInterface.GetLocalizedText("Board/tab_ready"));
                EndTurnPanel.HideEndTurnButton();
                break;
            case EPlayerTabStatus.Playing:
                ShowPlayingStatus();
                EndTurnPanel.HideEndTurnButton();
                break;
            // Passed leaves the end-turn button to SetPassedImage, which hides it.
            case EPlayerTabStatus.Passed:
                HideStatusText();
                SetPassedImage();                
                break;
            case EPlayerTabStatus.ConversionPhase:
                ShowStatusText(LocalizationInterface.GetLocalizedText("Board/tab_conversionphase"));
                EndTurnPanel.HideEndTurnButton();
                break;
            case EPlayerTabStatus.ConversionDone:
                SetLastPlantConversionDone();
                break;
            case EPlayerTabStatus.Draft:
                EndTurnPanel.HideEndTurnButton();
                break;
            // None has no status text of its own, so it only resets the panels and the clock.
            case EPlayerTabStatus.None:
                UpdateInfoPannel();
                break;
        }
    }

    public void ShowPlayingStatus()
    {
        // Only opponents' tabs show the playing status. The local player's tab keeps what it had,
        // minus the effects that SetStatus already cleared.
        if (!m_Player.IsOpponent())
        {
            return;
        }

        StringBuilder tabActionTextStringBuilder = new StringBuilder();

        if (!IsGameOnline())
        {
            // Offline, the action counter comes from the current player. Online, a plain "playing"
            // label is shown instead.
            string tabActionText = GetTabActionText(m_CurrentGame.GameInfo.CurrentPlayer.NbActionsLeft, m_GameDataSet.MaxNbActionPerTurn);
            tabActionTextStringBuilder.Append(tabActionText);
        }
        else
        {
            tabActionTextStringBuilder.Append(LocalizationInterface.GetLocalizedText("Board/tab_playing"));
        }

        ShowStatusText(tabActionTextStringBuilder.ToString());

        EndTurnPanel.HideEndTurnButton();

        if (PlayingTextEffect != null)
        {
            // The text effect animates the text that was just set.
            PlayingTextEffect.StartAnimation(m_StatusText.text, true);
        }
        EffectsAnimator.gameObject.SetActive(true);
    }

    public void ShowStatusText()
    {
        m_StatusText.gameObject.SetActive(true);
    }

    /// <summary>
    /// Keeps the color already on the status text.
    /// </summary>
    public void ShowStatusText(string aText)
    {
        ShowStatusText(aText, m_StatusText.color);
    }

    public void ShowStatusText(string aText, Color aColor)
    {
        ShowStatusText();

        m_StatusText.text = aText;
        m_StatusText.color = aColor;        

        // The arrow container turns on one frame later, through DelayedShowArrowContainer.
        StartCoroutine(DelayedShowArrowContainer());
    }

    public void HideStatusText()
    {
        m_StatusText.gameObject.SetActive(false);
    }
    /// <summary>
    /// Turns off every status visual for a real player's tab. Neutral tabs are skipped.
    /// </summary>
    public void HidePannels()
    {
        if(m_PlayerData == null)
        {
            return;
        }

        HideStatusText();        
        
        m_ArrowContainer.SetActive(false);

        PassedImage.gameObject.SetActive(false);

        EffectsAnimator.gameObject.SetActive(false);

        if (PlayingTextEffect != null)
        {
            PlayingTextEffect.enabled = false;
        }
    }

    /// <summary>
    /// Marks the tab as initialized, refreshes the icon and texts, and tints the passed image with
    /// the player's main color from the color bank.
    /// </summary>
    public void UpdateAllInfo()
    {
        if(m_PlayerData == null)
        {
            return;
        }

        m_Initialized = true;

        SetCorporationImage(m_PlayerData.Corporation);
        UpdatePlayerTabText();

        // Load colors from bank
        PassedImage.color = m_GameDataSet.ColorBank.GetPlayerColorDefinition(m_PlayerData.PlayerColor).MainColor;
    }

    /// <summary>
    /// No corporation hides the icon. During player setup the icon is left as it is.
    /// </summary>
    private void SetCorporationImage(ECorporationType aCorporationType)
    {
        if (aCorporationType == ECorporationType.None)
        {
            CorporationImage.enabled = false;
            return;
        }

        if (m_CurrentGame.GameFlow.CurrentPhase == EStateMachine.PlayerSetup)
        {
            return;
        }

        TM_CorporationDataInfo dataInfo = m_GameDataSet.CorporationDataSet.GetDataInfoByCorporationType(aCorporationType);
        CorporationImage.enabled = true;
        CorporationImage.sprite = dataInfo.PlayerTabIcon;
    }

    private void SetTerraformingRating(int aTerraformingRating)
    {
        TerraformingRatingText.text = aTerraformingRating.ToString();              
    }

    /// <summary>
    /// With aUpdate false, the panels are hidden but the clock's visibility is not recomputed.
    /// </summary>
    public void ResetPlayerTab(bool aUpdate = true)
    {
        HidePlayerTrayIndicator();
        HidePannels();
        ResetColors();

        if(aUpdate)
        {
            UpdateInfoPannel();
        }

        EndTurnPanel.HideEndTurnButton();
    }
    
    /// <summary>
    /// The resource panel takes the place of the clock and the arrows. HideResourcePanel undoes
    /// this.
    /// </summary>
    public void ShowResourcePanel(System.Collections.Generic.List<EResourceType> aResourceList)
    {
        if(m_PlayerData == null)
        {
            return;
        }

        m_ArrowContainer.SetActive(false);

        m_ClockTab.gameObject.SetActive(false);
        PlayerTabResourceController.gameObject.SetActive(true);
        PlayerTabResourceController.SetResources(aResourceList, m_PlayerData.PlayerLocalID);
    }

    public void HideResourcePanel()
    {
        PlayerTabResourceController.gameObject.SetActive(false);
        // UpdateInfoPannel hides every panel, so the saved status is applied again afterwards to
        // redraw its text and effects.
        EPlayerTabStatus previousStatus = _currentStatus;
        UpdateInfoPannel();
        SetStatus(previousStatus);
    }

    /// <summary>
    /// Marks the player as passed and dims the identifier.
    /// </summary>
    private void SetPassedImage()
    {
        PassedImage.gameObject.SetActive(true);
        HideStatusText();
        StartCoroutine(DelayedShowArrowContainer());
        EndTurnPanel.HideEndTurnButton();
        IdentifierTab.SetDisabled();
        EndTurnPanel.HideEndTurnButton();

        bool reloadingGame = MonoSingleton<GameManager>.Instance.Game.GameFlow.IsReloadingGame;
        bool isOpponent = MonoSingleton<GameManager>.Instance.Game.GameInfo.GetPlayerWithLocalId(MonoSingleton<GameManager>.Instance.Game.GetGameActionEventPlayer().CurrentlyHandledAction?.PlayerLocalID ?? MonoSingleton<GameManager>.Instance.Game.GameInfo.CurrentPlayerLocalId).IsOpponent();
        // When an AI is the current player and animations are not skipped, the game flow pauses. A
        // callout in the player's color announces the pass, and the flow resumes when the
        // callout's callback runs.
        if (!reloadingGame && !MonoSingleton<ApplicationManager>.Instance.Configuration.Settings.ShouldSkipAnimation(isOpponent))
        {
            if (m_CurrentGame.GameInfo.CurrentPlayer.Agent is TM_AIAgent)
            {
                EPlayerColor color = m_CurrentGame.GameData.GetPlayerBoardData(m_PlayerData.PlayerLocalID).PlayerColor;
                string colorName = m_GameDataSet.ColorBank.GetPlayerColorDefinition(color).GetLocalizedName(false);
                string text = string.Format(LocalizationInterface.GetLocalizedText("GameMessage/OpponentPass"), colorName);

                MonoSingleton<GameManager>.Instance.Game.GameFlow.Pause();
                m_CurrentGame.HUD.Callout.Show(text, true, 1.0f, color, () => { MonoSingleton<GameManager>.Instance.Game.GameFlow.Resume(false); }, "");
            }
        }
    }

    /// <summary>
    /// Shows the passed image together with a gray "conversion done" text for a player who has
    /// finished the final plant conversion.
    /// </summary>
    private void SetLastPlantConversionDone()
    {
        m_StatusText.gameObject.SetActive(true);
        StartCoroutine(DelayedShowArrowContainer());
        PassedImage.gameObject.SetActive(true);
        IdentifierTab.SetDisabled();
        ShowStatusText(LocalizationInterface.GetLocalizedText("Board/tab_conversiondone"), Color.gray);
    }

    /// <summary>
    /// Restores the identifier to the player's color and the status text to white, undoing any
    /// custom color from ShowStatusText.
    /// </summary>
    public void ResetColors()
    {
        if(m_PlayerData == null)
        {
            return;
        }
        IdentifierTab.SetColors(m_PlayerData.PlayerColor);
        m_StatusText.color = Color.white;
    }

    public void ShowPlayerTrayIndicator()
    {
        IdentifierTab.SetHighlight(true);
    }

    public void HidePlayerTrayIndicator()
    {
        IdentifierTab.SetHighlight(false);
    }
        
    /// <summary>
    /// Opens this player's tray on the HUD, unless the game is in a phase or screen where switching
    /// trays is blocked.
    /// </summary>
    public void OnClickIdentifierPannel()
    {
        if(m_PlayerData == null)
        {
            return;
        }

        bool isCheckGameStateActive = MonoSingleton<GameManager>.Instance.Game.HUD.CheckGameStateToggle.IsCheckGameStateActive();
        EStateMachine phase = m_CurrentGame.GameFlow.CurrentPhase;
        // && binds tighter than ||, so the check-game-state toggle matters only in Prelude.
        // Production, player order, initialization and player setup block the click in every case.
        if (phase == EStateMachine.Production || phase == EStateMachine.PlayerOrder || phase == EStateMachine.Initialization || phase == EStateMachine.PlayerSetup || phase == EStateMachine.Prelude && !isCheckGameStateActive)
        {
            return;
        }

        if(MonoSingleton<ScreenManager>.Instance.IsScreenShown(EScreen.FundAwards))
        {
            return;
        }

        if (MonoSingleton<ScreenManager>.Instance.IsScreenShown(EScreen.ViewPlayerCardsScreen))
        {
            ViewPlayerCardsScreen viewPlayerCardsScreen = MonoSingleton<ScreenManager>.Instance.GetScreen(EScreen.ViewPlayerCardsScreen) as ViewPlayerCardsScreen;
            // While prelude cards are being viewed during an action, the click is ignored and the
            // screen stays open. Otherwise that screen is closed first.
            if (viewPlayerCardsScreen.State == EViewCardsScreenState.ViewPreludeCardsDuringAction)
            {
                return;
            }
            viewPlayerCardsScreen.HideScreen();
        }

        if (MonoSingleton<ScreenManager>.Instance.IsScreenShown(EScreen.ExpandPlayerCardsScreen))
        {
            (MonoSingleton<ScreenManager>.Instance.GetScreen(EScreen.ExpandPlayerCardsScreen) as ExpandPlayerCardsScreen).HideScreen();
        }

        // Sets the HUD tray to this player's local id, then highlights this tab.
        m_CurrentGame.HUD.SetPlayerTray(m_PlayerData.PlayerLocalID);
        SetHighlight(true);

        AudioInterface.PlaySound("SFX_MENU_CONFIRM");
    }

    public void SetHighlight(bool aIsHighlighted)
    {
        IdentifierTab.SetHighlight(aIsHighlighted);
    }

    #endregion

    #region Coroutines

    /// <summary>
    /// Waits one frame before showing the arrows. A HidePannels or ShowResourcePanel call later in
    /// the same frame is therefore overridden on the next frame.
    /// </summary>
    private IEnumerator DelayedShowArrowContainer()
    {
        yield return null;
        m_ArrowContainer.SetActive(true);
    }

    #endregion

    #region Animations

    /// <summary>
    /// The new rating is written after 0.4 s and the callback runs 0.5 s later. Both waits become
    /// zero when animations are skipped.
    /// </summary>
    public void TriggerAnimation(int TerraformingRatingValue, System.Action aCallback)
    {
        bool reloadingGame = MonoSingleton<GameManager>.Instance.Game.GameFlow.IsReloadingGame;
        bool isOpponent = MonoSingleton<GameManager>.Instance.Game.GameInfo.GetPlayerWithLocalId(MonoSingleton<GameManager>.Instance.Game.GetGameActionEventPlayer().CurrentlyHandledAction?.PlayerLocalID ?? MonoSingleton<GameManager>.Instance.Game.GameInfo.CurrentPlayerLocalId).IsOpponent();
        bool shouldSkipAnimations = reloadingGame || MonoSingleton<ApplicationManager>.Instance.Configuration.Settings.ShouldSkipAnimation(isOpponent);

        if (shouldSkipAnimations)
        {
            TerraformingRatingAnimator.SetTrigger("Pulse");
            TerraformingRatingParticleSystem.GetComponent<ParticleSystem>().Play();
        }
            DOTween.Sequence()
                .AppendInterval(shouldSkipAnimations ? 0 : 0.4f)
                .AppendCallback(() => SetTerraformingRating(TerraformingRatingValue))
                .AppendInterval(shouldSkipAnimations ? 0 : 0.5f)
                .AppendCallback(() =>
                    {
                        if (aCallback != null)
                        {
                            aCallback();
                        }
                    }
                );        
    }

    /// <summary>
    /// Wrapped in a sequence so the trigger can be placed in a caller's timeline.
    /// </summary>
    public Sequence GetGlowOpenSequence()
    {
        return DOTween.Sequence()
            .AppendCallback(() =>
            {
                TerraformingRatingAnimator.SetTrigger("Open");
            }
            );
    }

    public Sequence GetGlowCloseSequence()
    {
        return DOTween.Sequence()
            .AppendCallback(() =>
            {
                TerraformingRatingAnimator.SetTrigger("Close");
            }
            );
    }

    /// <summary>
    /// Toggles the gain highlight image behind the rating.
    /// </summary>
    public void HighlightTerraformingRating(bool aHighlight)
    {
        m_ImgHighlightGain.enabled = aHighlight;
    }

    #endregion
    
    #region Event Handler
    
    /// <summary>
    /// Neutral tabs have no player, so they never subscribe.
    /// </summary>
    private void AttachListeners()
    {
        if (m_Player == null)
        {
            return;
        }

        MonoSingleton<AsmodeeManager>.Instance.ServerConnectionHandler.PlayerReadyMessageReceived += OnPlayerReadyMessageReceived;
    }

    private void DetachListeners()
    {
        // Unsubscribes only while the manager instance exists.
        if (MonoSingleton<AsmodeeManager>.IsInstantiated)
        {
            MonoSingleton<AsmodeeManager>.Instance.ServerConnectionHandler.PlayerReadyMessageReceived -= OnPlayerReadyMessageReceived;
        }
    }

    /// <summary>
    /// Every tab receives every ready message, so each one ignores messages about other players.
    /// </summary>
    private void OnPlayerReadyMessageReceived(RentaBex.WelviNor.Game.Domain.Message.PlayerReadyMessage aPlayerReadyMessage)
    {
        if (aPlayerReadyMessage.PlayerLocalID != m_Player.LocalID)
        {
            return;
        }

        SetStatus(EPlayerTabStatus.Ready);
    }

    #endregion

    #region Handlers
    /// <summary>
    /// An opponent's tab shows the playing status. The local player's tab shows the end-turn button
    /// and the action counter, except that Prelude keeps the button hidden and solo games show no
    /// status text.
    /// </summary>
    public void HandleActionRequest()
    {
        if (m_Player.IsOpponent())
        {
            SetStatus(EPlayerTabStatus.Playing);
        }
        else
        {
            UpdateInfoPannel();
            if(MonoSingleton<GameManager>.Instance.Game.GameFlow.CurrentPhase != EStateMachine.Prelude)
            {
                EndTurnPanel.ShowEndTurnButton(false);
            }
            // The button label depends on the actions the player has left.
            EndTurnPanel.SetButtonText(m_Player.NbActionsLeft);

            if(m_CurrentGame.GameInfo.IsSoloModeGame())
            {
                HideStatusText();
            }
            else
            {
                string tabActionText = GetTabActionText(m_Player.NbActionsLeft, m_GameDataSet.MaxNbActionPerTurn);
                ShowStatusText(tabActionText);
            }
        }
    }

    /// <summary>
    /// Sets the conversion status first, then shows the end-turn button only on the local player's
    /// tab.
    /// </summary>
    public void HandleFinalPlantConversionRequest()
    {
        SetStatus(EPlayerTabStatus.ConversionPhase);
        if (m_Player.IsOpponent())
        {
            EndTurnPanel.HideEndTurnButton();
        }
        else
        {
            EndTurnPanel.ShowEndTurnButton(false);
        }        
    }

    public void HandleNextActionPlayer()
    {
        // Only in online mode
        if(IsGameOnline())
        {
            // Only opponents' tabs switch to the playing status here.
            if(m_Player.IsOpponent())
            {
                SetStatus(EPlayerTabStatus.Playing);
            }
        }
    }

    /// <summary>
    /// Both pass types mark the tab as passed. A normal end of turn clears it, and any other
    /// end-turn type changes nothing.
    /// </summary>
    public void HandleEndTurnAction(EEndTurnType aEndTurnType)
    {
        switch (aEndTurnType)
        {
            case EEndTurnType.Pass:
            case EEndTurnType.PassPrelude:
                SetStatus(EPlayerTabStatus.Passed);
                break;
            case EEndTurnType.EndTurn:
                SetStatus(EPlayerTabStatus.None);
                HidePannels();
                break;
            default:                
                break;
        }
    }

    /// <summary>
    /// Returns a one-based action counter, or "no more actions" once the count is zero or below.
    /// </summary>
    private static string GetTabActionText(int aNbActionsLeft, int aMaxNbActionPerTurn)
    {
        if (aNbActionsLeft <= 0)
        {
            return LocalizationInterface.GetLocalizedText("Board/tab_nomoreaction");
        }
        else
        {
            // The current action number is max − left + 1. With 2 actions per turn, 2 left gives
            // "1 of 2" and 1 left gives "2 of 2".
            return string.Format(LocalizationInterface.GetLocalizedText("Board/tab_action"), aMaxNbActionPerTurn - aNbActionsLeft + 1, aMaxNbActionPerTurn);
        }
    }
    #endregion
}
