/*
 * Drives the HUD tray that shows one player's board at a time: resources and production, hand and
 * used card counts, tags, card resources, card actions, effects, victory points and corporation.
 * Initialize points the tray at a board, repaints it and subscribes handlers to that board's
 * events, plus static phase, corporation and global parameter events. DetachListeners undoes those
 * subscriptions; it runs first in every Initialize and on destroy, so switching players never
 * stacks handlers. Event handlers repaint only their own widget, and RefreshAllDisplay repaints
 * everything. The animation methods build DOTween sequences whose waits drop to zero when the game
 * is reloading or settings skip animations.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using TorsaNix.Utils;
using DG.Tweening;
using JetBrains.Annotations;
using LorvaTor.Audio;
using LorvaTor.Localization;
using LorvaTor.ScreenModule;
using Newtonsoft.Json;
using UnityEngine;
using UnityEngine.UI;
using static LorvaTor.MonoSingleton<GameManager>;
using Image = UnityEngine.UI.Image;

public class HUD_PlayerTray : MonoBehaviour
{
    #region Debug

    /// <summary>
    /// Hidden in Awake and not shown anywhere else in this class.
    /// </summary>
    [UsedImplicitly, SerializeField]
    private TMPro.TextMeshProUGUI PlayerNameDebug;

    #endregion

    #region Resources

    /// <summary>
    /// Tabs are matched to resources by their ResourceType, and the first matching tab wins in
    /// GetResource and SetResourceData.
    /// </summary>
    [Header("Resources"), SerializeField]
    private List<HUD_PlayerTabResource> Resources;

    #endregion

    #region Conversions

    [Header("Conversion"), SerializeField]
    private CanvasGroup PlantConversion;

    [SerializeField]
    private GameObject PlantResourceTooltip;

    [SerializeField]
    private CanvasGroup HeatConversion;

    [SerializeField]
    private GameObject HeatResourceTooltip;

    /// <summary>
    /// Only these two types have a conversion button. CheckConversionButton returns early for any
    /// other type, and its Plant-or-Heat choice of canvas group depends on the list holding just
    /// these two.
    /// </summary>
    private readonly List<EResourceType> m_HandledConversionTypes = new List<EResourceType>(2)
    {
        EResourceType.Plant,
        EResourceType.Heat
    };

    #endregion

    #region Cards

    [Header("Hand"), SerializeField]
    private GameObject CardHand;

    [SerializeField]
    private TMPro.TextMeshProUGUI NumbHandCardTxt;

    [SerializeField]
    private GameObject CardHandTooltip = null;

    [SerializeField]
    private Animator m_CardAnimator;

    /// <summary>
    /// The name of the Animator trigger that TriggerCardAnimation fires for a positive card change.
    /// The loss trigger below is used for a negative change.
    /// </summary>
    [SerializeField]
    private string m_CardGainAnimTrigger;

    [SerializeField]
    private string m_CardLossAnimTrigger;

    [SerializeField]
    private TMPro.TextMeshProUGUI m_TxtCardGainAmount;

    [SerializeField]
    private GameObject m_ImgFeedbackIcon;

    [Header("Used Cards"), SerializeField]
    private GameObject m_UsedCards;

    [SerializeField]
    private GameObject m_Log;

    #endregion

    #region Corporation

    [Header("Corporation"), SerializeField]
    private Image CorporationImage;

    [SerializeField]
    private TMPro.TextMeshProUGUI CorporationName;

    [SerializeField]
    private Button CorporationButton;

    #endregion

    #region Assets

    [Header("Assets"), SerializeField]
    private List<Image> ColorChangingImages;

    [SerializeField]
    private List<Image> ColorHighlightImages;

    [SerializeField]
    private Image ArrowColor;

    [SerializeField]
    private GameObject AnimatedArowContainer;

    [SerializeField]
    private Material ActionButtonGlowShader;

    #endregion

    [Header("Toggle Popup Buttons"), SerializeField]
    private List<HUD_TogglePopupButton> TogglePopupButtons;

    [SerializeField]
    private Image ActionButtonIcon;

    #region Card Stats

    [Header("Card Stats"), SerializeField]
    private TMPro.TextMeshProUGUI NumberofCardResources;

    [SerializeField]
    private TMPro.TextMeshProUGUI NumberOfCardTagsText;

    [SerializeField]
    private TMPro.TextMeshProUGUI NumberOfCardActionsText;

    [SerializeField]
    private TMPro.TextMeshProUGUI NumberOfCardEffectsText;

    #endregion

    #region Card Stat Highlight

    [Header("Card Stat Highlight"), SerializeField]
    private Image CardResourcesGain;
    [SerializeField]
    private Image CardActionsGain;
    [SerializeField]
    private Image CardEffectsGain;
    [SerializeField]
    private Image VictoryPointsGain;
    [SerializeField]
    private Image VictoryPointsLoss;

    #endregion

    #region Card Stat Missing Requirements

    [Header("Card Stat Missing Requirements"), SerializeField]
    private Animator CardTagsMissingReqAnimator;

    #endregion

    #region VictoryPoints

    [Header("Victory Points"), SerializeField]
    private TMPro.TextMeshProUGUI NumberOfVictoryPointsText;

    [SerializeField]
    private Animator VictoryPointsAnimator;

    [SerializeField]
    private GameObject VictoryPointsParticleSystem;

    #endregion

    #region Animations

    [Header("Animations"), SerializeField]
    private Animator HandCardAnimator;

    [SerializeField]
    private TMPro.TextMeshProUGUI HandCardText;

    [SerializeField]
    private Animator m_ResourcesInventoryAnimator;

    [SerializeField]
    private Animator m_ResourcesGainGlowAnimator;

    [SerializeField]
    private TMPro.TextMeshProUGUI m_TxtResourcesInventoryAnimAmount;

    #endregion

    /// <summary>
    /// The effect count of the shown corporation, set in OnCorporationSet. OnUsedCardsAmountChanged
    /// adds green used cards with passive effects to it, so a new corporation changes the base of
    /// that total.
    /// </summary>
    private int m_InitialCardEffects;

    /// <summary>
    /// The board this tray currently shows. It is null until Initialize runs, which is why
    /// RefreshAllDisplay, DetachListeners and IsCurrentlyDisplayingPlayer check it.
    /// </summary>
    public TM_PlayerBoardData m_PlayerData { get; private set; }

    /// <summary>
    /// Both conversion buttons start invisible and unclickable. Only CheckConversionButton turns
    /// one on, once its conversion action reports that it can be played.
    /// </summary>
    public void Awake()
    {
        PlantConversion.interactable = false;
        PlantConversion.alpha = 0f;

        HeatConversion.interactable = false;
        HeatConversion.alpha = 0f;
        m_InitialCardEffects = 0;

        PlayerNameDebug.gameObject.SetActive(false);
    }

    /// <summary>
    /// Removes every subscription so that board, phase and global events no longer reach a
    /// destroyed tray.
    /// </summary>
    private void OnDestroy()
    {
        DetachListeners();
    }

    #region PublicMethods

    /// <summary>
    /// Switches the tray to another player. Detaching runs first, while m_PlayerData still holds
    /// the previous board, so the old handlers come off that board before the field is replaced.
    /// OnCorporationSet is called directly and ends in RefreshAllDisplay, so the tray is repainted
    /// before the listeners are attached again.
    /// </summary>
    public void Initialize(int aPlayerLocalId)
    {
        DetachListeners();

        m_PlayerData = Instance.Game.GameData.GetPlayerBoardData(aPlayerLocalId);
        SetTrayColor();
        Instance.Game.GameInfo.GetPlayerWithLocalId(aPlayerLocalId);
        var playerData = Instance.Game.GameData.GetPlayerBoardData(m_PlayerData.PlayerLocalID);

        OnCorporationSet(aPlayerLocalId, playerData.Corporation);

        // If the card view is open on used cards rather than on hand or prelude cards, it is given
        // the new player's used cards. The state is chosen by comparing the board's id with the
        // local player's id.
        var viewCardScreen = LorvaTor.MonoSingleton<ScreenManager>.Instance.GetScreen(EScreen.ViewPlayerCardsScreen) as ViewPlayerCardsScreen;
        if (viewCardScreen != null && viewCardScreen.State != EViewCardsScreenState.ViewHandCards &&
            viewCardScreen.State != EViewCardsScreenState.ViewHandCardsDuringAction &&
            viewCardScreen.State != EViewCardsScreenState.ViewPreludeCards &&
            viewCardScreen.State != EViewCardsScreenState.ViewPreludeCardsDuringAction)
        {
            var loc = m_PlayerData.PlayerLocalID == Instance.Game.GameInfo.GetMyPlayerLocalId()
                ? EViewCardsScreenState.ViewPlayerUsedCards
                : EViewCardsScreenState.ViewOpponentUsedCards;
            object[] targetData = {m_PlayerData.PlayerLocalID, loc, m_PlayerData.UsedCards};
            viewCardScreen.InitInfo(targetData);
        }

        // The hand block stays hidden while the card view screen is shown.
        SetCardHandActive(!LorvaTor.MonoSingleton<ScreenManager>.Instance.IsScreenShown(EScreen.ViewPlayerCardsScreen));

        // All tabs are unhighlighted first, so only the shown player's tab keeps the tray
        // indicator.
        var hudPlayerTab = Instance.Game.HUD.PlayerTabs.GetHudPlayer(aPlayerLocalId);
        Instance.Game.HUD.PlayerTabs.UnhighlightAllPlayerTabs();
        hudPlayerTab?.ShowPlayerTrayIndicator();

        AttachListeners();
    }

    /// <summary>
    /// Returns without painting when no board is set or the board has no corporation yet. Otherwise
    /// it repaints every counter from the board by calling the same handlers that the events use.
    /// </summary>
    public void RefreshAllDisplay()
    {
        if (m_PlayerData == null || m_PlayerData.Corporation == ECorporationType.None)
        {
            return;
        }
        CorporationName.text =
            LocalizationInterface.GetLocalizedText(Instance.DataSet.CorporationDataSet
                .GetDataInfoByCorporationType(m_PlayerData.Corporation)
                .CorporationNameLocalizationId);
        CorporationImage.sprite =
            Instance.DataSet.CorporationDataSet.GetDataInfoByCorporationType(m_PlayerData.Corporation)
                .CorporationCardLogo;
        RefreshResourceDisplay();
        OnHandCardAmountChanged(m_PlayerData.PlayerLocalID, m_PlayerData.HandCards.Count);
        OnUsedCardsAmountChanged(m_PlayerData.UsedCards.Count);

        // Passes both totals, computed with the flag true and then false. OnVictoryPointsChanged
        // picks one of them depending on whether this player is the current player.
        OnVictoryPointsChanged(m_PlayerData.VictoryPointBank.CalculateVictoryPoints(true),
            m_PlayerData.VictoryPointBank.CalculateVictoryPoints(false));
        RefreshTotalTagQuantity();
        RefreshTotalCardResources();
        // This runs after OnUsedCardsAmountChanged, so the actions text ends up with the count of
        // playable blue actions rather than the count of all blue actions.
        RefreshTotalCardActions();
    }

    /// <summary>
    /// Reads each configured tab's type from the board's resource bank. It sets production,
    /// quantity and both protection flags, then updates the conversion button for that resource.
    /// </summary>
    private void RefreshResourceDisplay()
    {
        foreach (var tabResource in Resources)
        {
            var pd = m_PlayerData.ResourceBank[tabResource.ResourceType];
            tabResource.SetProduction(pd.ProductionQuantity);
            tabResource.SetValue(pd.Quantity);
            // Protection is queried twice, with the second argument false and then true, and both
            // results go to the tab.
            tabResource.SetProtectedStatus(
                m_PlayerData.IsResourceProtected(tabResource.ResourceType, false),
                m_PlayerData.IsResourceProtected(tabResource.ResourceType, true)
            );
            // Called for every tab. Types other than Plant and Heat return early inside
            // CheckConversionButton.
            CheckConversionButton(pd);
        }
    }

    /// <summary>
    /// Only Plant, Heat and MegaCredits changes are subscribed. The other resource tabs are not
    /// updated by any event here, only by RefreshResourceDisplay.
    /// </summary>
    private void AttachListeners()
    {
        TM_Player.PlayerStartActionPhase += OnPlayerStartActionPhase;

        m_PlayerData.ResourceBank.Plant.OnResourceChanged += SetResourceData;
        m_PlayerData.ResourceBank.Heat.OnResourceChanged += SetResourceData;
        m_PlayerData.ResourceBank.MegaCredits.OnResourceChanged += SetResourceData;
        m_PlayerData.OnHandCardsAmountChanged += OnHandCardAmountChanged;
        m_PlayerData.OnUsedCardsAmountChanged += OnUsedCardsAmountChanged;
        // This is a static event raised for any player, and OnCorporationSet filters on the
        // player id.
        TM_PlayerBoardData.OnCorporationSet += OnCorporationSet;
        m_PlayerData.VictoryPointBank.OnVictoryPointsChanged += OnVictoryPointsChanged;
        m_PlayerData.TagBank.OnTagQuantityChanged += OnTagQuantityChanged;
        m_PlayerData.OnCardResourceChanged += OnCardResourcesChanged;
        // The action bank is reached through GameData by player id rather than through
        // m_PlayerData. DetachListeners unsubscribes through the same path.
        Instance.Game.GameData.GetPlayerBoardData(m_PlayerData.PlayerLocalID).PlayerActionBank.OnAddAction +=
            OnPlayerAddAction;
        TM_GlobalParameterData.OnGlobalParameterChanged += OnGlobalParameterChangedHandler;
    }

    /// <summary>
    /// Can run before any Initialize. Board events are removed only when a board is set. The action
    /// bank and global parameter events are removed only while the GameManager singleton is
    /// instantiated and has a game with game data.
    /// </summary>
    private void DetachListeners()
    {
        // Removing a handler that was never added does nothing in C#, so the first call on a new
        // tray has no effect here.
        TM_Player.PlayerStartActionPhase -= OnPlayerStartActionPhase;
        if (m_PlayerData != null)
        {
            m_PlayerData.ResourceBank.Plant.OnResourceChanged -= SetResourceData;
            m_PlayerData.ResourceBank.Heat.OnResourceChanged -= SetResourceData;
            m_PlayerData.ResourceBank.MegaCredits.OnResourceChanged -= SetResourceData;
            m_PlayerData.OnHandCardsAmountChanged -= OnHandCardAmountChanged;
            m_PlayerData.OnUsedCardsAmountChanged -= OnUsedCardsAmountChanged;
            TM_PlayerBoardData.OnCorporationSet -= OnCorporationSet;
            m_PlayerData.VictoryPointBank.OnVictoryPointsChanged -= OnVictoryPointsChanged;
            m_PlayerData.TagBank.OnTagQuantityChanged -= OnTagQuantityChanged;
            m_PlayerData.OnCardResourceChanged -= OnCardResourcesChanged;
        }

        if (IsInstantiated &&

            Instance.Game != null)
        {
            if (Instance.Game.GameData != null)
            {
                if (m_PlayerData != null)
                    Instance.Game.GameData.GetPlayerBoardData(m_PlayerData.PlayerLocalID).PlayerActionBank
                        .OnAddAction -=
                        OnPlayerAddAction;
                TM_GlobalParameterData.OnGlobalParameterChanged -= OnGlobalParameterChangedHandler;
            }
        }
    }

    #endregion

    #region EventHandlers

    /// <summary>
    /// Shows the hand block when this tray's player begins the action phase. The event fires for
    /// any player, so other players are ignored.
    /// </summary>
    private void OnPlayerStartActionPhase(object aSender, PlayerStartActionPhaseArgs aArgs)
    {
        if (aArgs.CurrentPlayer.LocalID == m_PlayerData.PlayerLocalID)
            SetCardHandActive(true);
    }

    /// <summary>
    /// Only production resources are handled, and any other resource data returns at once. The
    /// first tab of the matching type gets its quantity and protection status, but not its
    /// production. If no tab matches, the loop ends and the whole tray is repainted instead.
    /// </summary>
    private void SetResourceData(TM_PlayerResourceData aResourceData)
    {
        if (!(aResourceData is TM_PlayerProductionResourceData pData))
        {
            return;
        }

        foreach (var tabResource in Resources)
        {
            if (tabResource.ResourceType != pData.ResourceType) continue;

            tabResource.SetValue(pData.Quantity);
            tabResource.SetProtectedStatus(
                m_PlayerData.IsResourceProtected(tabResource.ResourceType, false),
                m_PlayerData.IsResourceProtected(tabResource.ResourceType, true)
            );
            CheckConversionButton(aResourceData as TM_PlayerProductionResourceData);
            return;
        }

        RefreshAllDisplay();
    }

    /// <summary>
    /// Shows or hides both conversion objects, the used cards and log blocks, and the popup buttons
    /// together. It also sets whether the corporation button is clickable.
    /// </summary>
    public void EnableFunctionalities(bool aValue)
    {
        HeatConversion.gameObject.SetActive(aValue);
        PlantConversion.gameObject.SetActive(aValue);
        SetUsedCardsAndLogActive(aValue);
        EnableAllButtons(aValue);
        CorporationButton.interactable = aValue;
    }

    /// <summary>
    /// The event carries a player id, so counts for other players are ignored.
    /// </summary>
    private void OnHandCardAmountChanged(int aPlayerLocalID, int aHandCardsAmount)
    {
        if (aPlayerLocalID == m_PlayerData.PlayerLocalID)
        {
            NumbHandCardTxt.text = aHandCardsAmount.ToString();
        }
    }

    /// <summary>
    /// A value of zero fires neither trigger but still writes "0" to the amount text. For example,
    /// -2 fires the loss trigger and shows "-2".
    /// </summary>
    public void TriggerCardAnimation(int aHandCardsGained)
    {
        if (aHandCardsGained > 0)
        {
            m_CardAnimator.SetTrigger(m_CardGainAnimTrigger);
        }
        else if (aHandCardsGained < 0)
        {
            m_CardAnimator.SetTrigger(m_CardLossAnimTrigger);
        }
        m_TxtCardGainAmount.text = aHandCardsGained.ToString();
    }

    /// <summary>
    /// The event is static and raised for every player, so other ids return early. None is looked
    /// up as Beginner so that an effect count still exists. While the board's corporation is None,
    /// RefreshAllDisplay returns early, and the effects text is the only widget updated.
    /// </summary>
    private void OnCorporationSet(int aPlayerLocalID, ECorporationType aCorporationType)
    {
        if (aPlayerLocalID != m_PlayerData.PlayerLocalID)
        {
            return;
        }
        var corpInfo = Instance.DataSet.CorporationDataSet.GetDataInfoByCorporationType(aCorporationType == ECorporationType.None ? ECorporationType.Beginner : aCorporationType);
        m_InitialCardEffects = corpInfo.CountEffects();
        NumberOfCardEffectsText.text = m_InitialCardEffects.ToString();
        RefreshAllDisplay();
    }

    /// <summary>
    /// The amount argument is ignored, and the count is rebuilt from the full used card list.
    /// Effects are the corporation effects plus the green used cards with at least one passive
    /// effect. For example, 1 corporation effect plus 2 such cards shows "3". The actions text here
    /// counts every blue card action, and the glow material is applied when there is at least one.
    /// </summary>
    private void OnUsedCardsAmountChanged(int aUsedCardsAmount)
    {
        var currentPlayerPassiveEffects = 0;
        for (var i = 0; i < m_PlayerData.UsedCards.Count; i++)
        {
            var card = Instance.DataSet.GetCardById(m_PlayerData.UsedCards[i]);
            if (card.Color == ECardColor.Green && card.PassiveEffects.Count > 0)
            {
                currentPlayerPassiveEffects++;
            }
        }

        NumberOfCardEffectsText.text = (m_InitialCardEffects + currentPlayerPassiveEffects).ToString();

        var currentCardActions = Instance.Game.GameData.GetPlayerBoardData(m_PlayerData.PlayerLocalID)
            .PlayerActionBank.GetAllBlueCardPlayerAction().Count;
        NumberOfCardActionsText.text = currentCardActions.ToString();
        ActionButtonIcon.material = currentCardActions > 0 ? ActionButtonGlowShader : null;
    }

    /// <summary>
    /// If this player is the current player, the first total is shown. Otherwise the second total
    /// is shown.
    /// </summary>
    private void OnVictoryPointsChanged(int aVPIfCurrentPlayer, int aVPIfNotCurrentPlayer)
    {
        if (m_PlayerData.PlayerLocalID == Instance.Game.GameInfo.CurrentPlayerLocalId)
        {
            NumberOfVictoryPointsText.text = aVPIfCurrentPlayer.ToString();
        }
        else
        {
            NumberOfVictoryPointsText.text = aVPIfNotCurrentPlayer.ToString();
        }
    }

    private void OnTagQuantityChanged()
    {
        RefreshTotalTagQuantity();
    }

    private void RefreshTotalTagQuantity()
    {
        // Shows the single total that the tag bank returns for all tags.
        NumberOfCardTagsText.text = m_PlayerData.TagBank.GetAllTagQuantities().ToString();
    }

    private void OnCardResourcesChanged(int aCardId, EResourceType aResourceType, int aCardResoures)
    {
        RefreshTotalCardResources();
    }

    private void RefreshTotalCardResources()
    {
        // Shows the board's total of resources held on cards. The event's card, type and amount
        // arguments are not used.
        NumberofCardResources.text = m_PlayerData.GetTotalNumberOfCardResources().ToString();
    }

    /// <summary>
    /// Only blue card actions change the actions counter, so other action types are ignored.
    /// </summary>
    private void OnPlayerAddAction(PlayerAction aPlayerAction)
    {
        if (aPlayerAction is BlueCardPlayerAction)
        {
            RefreshTotalCardActions();
        }
    }

    /// <summary>
    /// Counts only the blue actions whose CanPlayAction(false) returns true. For example, three
    /// blue actions with one usable show "1".
    /// </summary>
    private void RefreshTotalCardActions()
    {
        var actions = Instance.Game.GameData.GetPlayerBoardData(m_PlayerData.PlayerLocalID)
            .PlayerActionBank.GetAllBlueCardPlayerAction();
        var num = 0;
        foreach (var action in actions)
        {
            num += action.CanPlayAction(false) ? 1 : 0;
        }

        NumberOfCardActionsText.text = num.ToString();
    }

    /// <summary>
    /// Availability comes from the board's conversion action, not from the resource quantity. The
    /// button is fully shown and clickable when that action can be played, and it is invisible and
    /// unclickable otherwise.
    /// </summary>
    private void CheckConversionButton(TM_PlayerProductionResourceData aResourceData)
    {
        var resourceType = aResourceData.ResourceType;
        if (!m_HandledConversionTypes.Contains(resourceType))
        {
            return;
        }

        var isAvailable = m_PlayerData.PlayerActionBank.GetConversionPlayerAction(resourceType).CanPlayAction(false);
        var canvasGroup = resourceType == EResourceType.Plant ? PlantConversion : HeatConversion;
        canvasGroup.interactable = isAvailable;
        canvasGroup.alpha = isAvailable ? 1 : 0;
    }

    /// <summary>
    /// Main colors go to one image list and highlight colors to the other. The method reads
    /// m_PlayerData, so it needs a board to be set.
    /// </summary>
    public void SetTrayColor()
    {
        var playerColorDefinition =
            Instance.DataSet.ColorBank.GetPlayerColorDefinition(m_PlayerData.PlayerColor);

        foreach (var image in ColorChangingImages)
        {
            image.color = playerColorDefinition.MainColor;
        }

        foreach (var image in ColorHighlightImages)
        {
            image.color = playerColorDefinition.HighlightColor;
        }
    }

    public void SetLightTransferArrowActive(bool active)
    {
        ArrowColor.gameObject.SetActive(active);
        AnimatedArowContainer.SetActive(active);
    }

    /// <summary>
    /// Passing avoidClick as true keeps the block visible but makes its Button unclickable. Any
    /// later call without that argument makes it clickable again. A Button component is expected on
    /// CardHand.
    /// </summary>
    public void SetCardHandActive(bool active, bool avoidClick = false)
    {
        AsmoLogger.Debug("PlayerTray", (active ? "Enable" : "Disable") + " cards hand bloc");
        CardHand.SetActive(active);
        CardHand.GetComponent<Button>().interactable = !avoidClick;
    }
    public void SetUsedCardsAndLogActive(bool aActive)
    {
        m_UsedCards.SetActive(aActive);
        m_Log.SetActive(aActive);
    }

    /// <summary>
    /// Returns the first tab with the type, or null. InstantiateResourceCounterOnResource, the
    /// sequence getters and the highlight methods use the result directly, so their types need a
    /// configured tab.
    /// </summary>
    public HUD_PlayerTabResource GetResource(EResourceType resourceType)
    {
        foreach (var tabResource in Resources)
        {
            if (tabResource.ResourceType != resourceType) continue;
            return tabResource;
        }

        return null;
    }

    /// <summary>
    /// The counter prefab is spawned as a child of the tab's transform and returned to the caller.
    /// </summary>
    public GameObject InstantiateResourceCounterOnResource(EResourceType resourceType)
    {
        return Instantiate(Instance.DataSet.HUDAnimationDataSet.ResourceCounterPrefab,
            GetResource(resourceType).gameObject.transform);
    }

    /// <summary>
    /// Used by OnResourceConversion to reach a resource tab's tooltip.
    /// </summary>
    public HUD_PlayerTabResource GetPlayerTabResource(EResourceType aResourceType)
    {
        HUD_PlayerTabResource playerTabResource = null;

        for (int i = 0; i < Resources.Count; i++)
        {
            playerTabResource = Resources[i];

            if (playerTabResource.ResourceType == aResourceType)
            {
                break;
            }
            else if (i == Resources.Count)
            {
                playerTabResource = null;
            }
        }

        return playerTabResource;
    }

    public void EnableAllButtons(bool aActive)
    {
        foreach (var btn in TogglePopupButtons)
        {
            btn.EnableButton(aActive);
        }
    }
    public void DisableSelectedStateForTogglePopupButton(EScreen aScreenType)
    {
        // Only the first button whose screen type matches is changed. No match does nothing.
        var btn = TogglePopupButtons.Find(x => x.GetScreenType() == aScreenType);
        if (btn != null)
        {
            btn.EnableSelectedState(false);
        }
    }
    public void DisableSelectedStateAllButtons()
    {

        foreach (var btn in TogglePopupButtons)
        {
            btn.EnableSelectedState(false);
        }
    }
    /// <summary>
    /// Behaves like a click on that screen's button, so a screen that is already shown gets hidden.
    /// Returns false when no tray button handles the screen.
    /// </summary>
    public bool ShowPopup(EScreen aScreenType)
    {
        var btn = TogglePopupButtons.Find(tb => tb.GetScreenType() == aScreenType);
        if (btn != null)
        {
            OnClick(btn);
            return true;
        }
        return false;
    }

    /// <summary>
    /// Works as a toggle. When the screen is not shown, every other tray popup that is shown is
    /// hidden and deselected first. The requested screen is then shown for this tray's player, its
    /// button is selected, and the action popup is closed.
    /// </summary>
    public void OnClick(HUD_TogglePopupButton aTogglePopupButton)
    {
        var hud = Instance.Game.HUD;
        var hudManager = hud.HUDScreenManager;
        var toggledScreenType = aTogglePopupButton.GetScreenType();

        if (!LorvaTor.MonoSingleton<ScreenManager>.Instance.IsScreenShown(toggledScreenType))
        {
            List<EHudScreenElements> elements;
            foreach (var tb in TogglePopupButtons)
            {
                var screenType = tb.GetScreenType();
                if (LorvaTor.MonoSingleton<ScreenManager>.Instance.IsScreenShown(screenType))
                {
                    hudManager.HideScreen(screenType, false);
                    tb.EnableSelectedState(false);
                }
            }

            // While the card selection screen is up, the HUD's above-overlay element list is
            // passed to ShowScreen. Otherwise null is passed.
            if (LorvaTor.MonoSingleton<ScreenManager>.Instance.IsScreenShown(EScreen.CardSelectionScreen))
            {
                elements = hud.GetHUDElementsAboveOverlay();
            }
            else
            {
                elements = null;
            }

            hudManager.ShowScreen(toggledScreenType, "", m_PlayerData.PlayerLocalID, elements);
            aTogglePopupButton.EnableSelectedState(true);
            CloseTopButtons();
        }
        else
        {
            // This branch only hides the screen, and the button's selected state is not changed
            // here.
            hudManager.HideScreen(toggledScreenType, false);
        }
    }
    #endregion

    #region Animations
    /// <summary>
    /// When no tab exists for the type, the callback is invoked directly so that the caller's flow
    /// still continues.
    /// </summary>
    public void TriggerResourceAnimation(EResourceType aResourceType, bool aIsProd, int aFinalAmount, int aIncreaseQuantity, Action aCallback = null)
    {
        HUD_PlayerTabResource resource = GetResource(aResourceType);
        if (resource != null)
        {
            resource.TriggerResourceQuantityChangeAnimation(aIsProd, aFinalAmount, aIncreaseQuantity, aCallback);
        }
        else
        {
            aCallback.Invoke();
        }
    }

    /// <summary>
    /// Returns the tab's short sequence, and the Long variant below returns the full one. Both need
    /// a tab for the type.
    /// </summary>
    public Sequence GetResourceAnimationSequence(EResourceType aResourceType, bool aIsProd, int aFinalAmount, int aIncreaseQuantity)
    {
        return GetResource(aResourceType).GetResourceQuantityChangeSequenceShort(aIsProd, aFinalAmount, aIncreaseQuantity);
    }
    public Sequence GetResourceAnimationSequenceLong(EResourceType aResourceType, bool aIsProd, int aFinalAmount, int aIncreaseQuantity)
    {
        return GetResource(aResourceType).GetResourceQuantityChangeSequenceFull(aIsProd, aFinalAmount, aIncreaseQuantity);
    }

    /// <summary>
    /// Builds the sequence and discards the reference. It relies on DOTween autoplaying newly
    /// created sequences.
    /// </summary>
    public void TriggerVictoryPointsAnimation(int aQuantity, bool aIsIncrease, Action aCallback = null)
    {
        GetVictoryPointsAnimationSequence(aQuantity, aIsIncrease, aCallback);
    }
    /// <summary>
    /// The acting player is taken from the action currently being handled, falling back to the
    /// current player. Reloading, or a skip setting for that player's side, sets both waits to
    /// zero. The order is pulse and particles, a scaled 0.4 wait, sound and text update, a scaled
    /// 0.5 wait, then the callback. When skipped, the text is still set and the callback still
    /// runs.
    /// </summary>
    public Sequence GetVictoryPointsAnimationSequence(int aQuantity, bool aIsIncrease, Action aCallback = null)
    {
        var reloadingGame = Instance.Game.GameFlow.IsReloadingGame;
        var isOpponent = Instance.Game.GameInfo.GetPlayerWithLocalId(Instance.Game.GetGameActionEventPlayer().CurrentlyHandledAction?.PlayerLocalID ?? Instance.Game.GameInfo.CurrentPlayerLocalId).IsOpponent();
        bool shouldSkipAnimations = reloadingGame || LorvaTor.MonoSingleton<ApplicationManager>.Instance.Configuration.Settings.ShouldSkipAnimation(isOpponent);
        string audioId = aIsIncrease ? "SFX_INGAME_VPINCREASE" : "SFX_INGAME_VPDECREASE";
        var sequence = DOTween.Sequence()
            .AppendCallback(() =>
            {
                if (!shouldSkipAnimations)
                {
                    VictoryPointsAnimator.SetTrigger("Pulse");
                    VictoryPointsParticleSystem.GetComponent<ParticleSystem>().Play();
                }
            })
            .AppendInterval(shouldSkipAnimations ? 0: ApplicationManager.FeedbackDurationScaler(0.4f))
            .AppendCallback(() =>
            {
                if (!shouldSkipAnimations)
                {
                    AudioInterface.PlaySound(audioId);
                }
                NumberOfVictoryPointsText.text = aQuantity.ToString();
            })
            .AppendInterval(shouldSkipAnimations ? 0 : ApplicationManager.FeedbackDurationScaler(0.5f))
            .AppendCallback(() =>
            {
                aCallback?.Invoke();
            });
        return sequence;
    }

    public void TriggerEnergyToHeatSequence(Action aCallback)
    {
        // The callback is appended after the hiding of the arrow, so it runs once the transfer
        // visuals end.
        GetEnergyToHeatSequence().AppendCallback(() => aCallback?.Invoke());
    }
    /// <summary>
    /// The transfer arrow is shown as soon as this is called, not when the sequence plays. The
    /// delay gets the data set's base value only when animations are not skipped. The tickers
    /// target the board's energy and heat quantities as read at build time, and they run together
    /// between two delays before the arrow is hidden.
    /// </summary>
    public Sequence GetEnergyToHeatSequence()
    {
        var reloadingGame = Instance.Game.GameFlow.IsReloadingGame;
        var isOpponent = Instance.Game.GameInfo.GetPlayerWithLocalId(Instance.Game.GetGameActionEventPlayer().CurrentlyHandledAction?.PlayerLocalID ?? Instance.Game.GameInfo.CurrentPlayerLocalId).IsOpponent();
        bool shouldSkipAnimations = reloadingGame || LorvaTor.MonoSingleton<ApplicationManager>.Instance.Configuration.Settings.ShouldSkipAnimation(isOpponent);

        TM_GameDataSet dataSet = Instance.DataSet;
        SetLightTransferArrowActive(true);
        HUD_PlayerTabResource energyResource = GetResource(EResourceType.Energy);
        HUD_PlayerTabResource heatResource = GetResource(EResourceType.Heat);

        var preDelay = new ScaledFloat(ApplicationManager.FeedbackDurationScaler);
        if (!shouldSkipAnimations)
        {
            preDelay.ChangeBaseValue(dataSet.HUDAnimationDataSet.EnergyToHeatTransferPreDelay);
        }

        return DOTween.Sequence().AppendInterval(preDelay)
            .Append(energyResource.GetChangeResourceQuantityTickerSequence(m_PlayerData.ResourceBank.Energy.Quantity))
            .Join(heatResource.GetChangeResourceQuantityTickerSequence(m_PlayerData.ResourceBank.Heat.Quantity)).AppendInterval(preDelay)
            .AppendCallback(() => Instance.Game.HUD.PlayerTray.SetLightTransferArrowActive(false));
    }

    /// <summary>
    /// The label shows the absolute count right away. For example, -2 shows "2" and fires Loss. On
    /// a gain, the hand counter is written after the scaled 3 second wait. On a loss, it is written
    /// at the start. When skipped, this sequence never writes the counter, and it always hides the
    /// hand block at the end.
    /// </summary>
    public Sequence GetReceiveHandCardsSequence(int aNumberOfCards, int aHandCardsAmount)
    {
        HandCardText.text = Mathf.Abs(aNumberOfCards).ToString();

        var reloadingGame = Instance.Game.GameFlow.IsReloadingGame;
        var isOpponent = Instance.Game.GameInfo.GetPlayerWithLocalId(Instance.Game.GetGameActionEventPlayer().CurrentlyHandledAction?.PlayerLocalID ?? Instance.Game.GameInfo.CurrentPlayerLocalId).IsOpponent();
        bool shouldSkipAnimations = reloadingGame || LorvaTor.MonoSingleton<ApplicationManager>.Instance.Configuration.Settings.ShouldSkipAnimation(isOpponent);

        var drawCardsSequence = DOTween.Sequence();
        drawCardsSequence.AppendCallback(() =>
        {
            if (!shouldSkipAnimations)
            {
                SetCardHandActive(true, true);
                if (aNumberOfCards > 0)
                {
                    HandCardAnimator.SetTrigger("Gain");
                }
                else
                {
                    NumbHandCardTxt.text = "" + aHandCardsAmount;
                    HandCardAnimator.SetTrigger("Loss");
                }
            }
        });

        drawCardsSequence.AppendInterval(shouldSkipAnimations ? 0 : ApplicationManager.FeedbackDurationScaler(3f));

        drawCardsSequence.AppendCallback(() =>
        {
            if (!shouldSkipAnimations && aNumberOfCards > 0)
            {
                NumbHandCardTxt.text = "" + aHandCardsAmount;
            }
            SetCardHandActive(false);
        });

        return drawCardsSequence;
    }

    #endregion

    private void OnCompleteTween(GameObject go)
    {
        Destroy(go);
    }

    /// <summary>
    /// Ignored during replay and in the Production and PlayerOrder phases. The state depends on
    /// whether the board belongs to the local human player. The card selection screen is hidden
    /// after the card view is shown.
    /// </summary>
    public void OpenPlayerUsedCardsView()
    {
        var state = Instance.Game.GameFlow.CurrentPhase;
        if (Instance.Game.GameFlow.IsReplay || state == EStateMachine.Production || state == EStateMachine.PlayerOrder)
            return;

        m_UsedCards.GetComponent<TooltipTrigger>().DisableTooltip();
        var loc = BoardDataUtils.IsLocalHumanPlayer(m_PlayerData)
            ? EViewCardsScreenState.ViewPlayerUsedCards
            : EViewCardsScreenState.ViewOpponentUsedCards;
        LorvaTor.MonoSingleton<ScreenManager>.Instance.ShowScreen(EScreen.ViewPlayerCardsScreen, "",
            m_PlayerData.PlayerLocalID, loc, m_PlayerData.UsedCards);
        if (LorvaTor.MonoSingleton<ScreenManager>.Instance.IsScreenShown(EScreen.CardSelectionScreen))
            Instance.Game.HUD.HUDScreenManager.HideScreen(EScreen.CardSelectionScreen);
        CloseTopButtons();
    }

    /// <summary>
    /// The feedback icon and hand tooltip are hidden before any check, so a refused click still
    /// clears them. The Prelude phase is allowed only when the HUD screen's CheckGameStateToggle is
    /// set. After that, only the local player's own tray opens, and only when the current player is
    /// not an AI agent, it is not a replay, and the hand has at least one card.
    /// </summary>
    public void OpenPlayerDeckView()
    {
        var game = Instance.Game;
        var screen = LorvaTor.MonoSingleton<ScreenManager>.Instance.GetScreen(EScreen.HUDScreen) as HUDScreen;
        var state = game.GameFlow.CurrentPhase;
        AsmoLogger.Debug("PlayerTray",
            $"OpenPlayerDeckView has been triggered :: CurrentPhase => {state}");
        m_ImgFeedbackIcon.SetActive(false);
        CardHandTooltip.SetActive(false);
        if (state == EStateMachine.Production || state == EStateMachine.PlayerOrder ||
            (state == EStateMachine.Prelude && !screen.CheckGameStateToggle)) return;

        AsmoLogger.Debug("PlayerTray", "CurrentPhase is GOOD");

        if (m_PlayerData.PlayerLocalID != game.GameInfo.GetMyPlayerLocalId() ||
            game.GameInfo.CurrentPlayer.Agent is TM_AIAgent ||
            game.GameFlow.IsReplay || !m_PlayerData.HandCards.Any())
            return;

        AsmoLogger.Debug("PlayerTray", "Can open deck view");

        // Hand cards come first, followed by prelude cards, in one list.
        object[] targetData =
        {
            m_PlayerData.PlayerLocalID, EViewCardsScreenState.ViewHandCards,
            m_PlayerData.HandCards.Concat(m_PlayerData.HandPreludeCards).ToList()
        };
        if (LorvaTor.MonoSingleton<ScreenManager>.Instance.IsScreenShown(EScreen.CardSelectionScreen))
            game.HUD.HUDScreenManager.HideScreen(EScreen.CardSelectionScreen);
        LorvaTor.MonoSingleton<ScreenManager>.Instance.ShowScreen(EScreen.ViewPlayerCardsScreen, "",
            targetData);
        CloseTopButtons();
        AsmoLogger.Debug("PlayerTray", "Deck view is open !");
    }

    /// <summary>
    /// Casts the shown screen and initializes it with this board's corporation. The action popup is
    /// then closed.
    /// </summary>
    public void OpenPlayerCorporationView()
    {
        var screen = Instance.Game.HUD.HUDScreenManager.ShowScreen(EScreen.ViewCorporationCardScreen, "") as
            ViewCorporationCardScreen;
        screen.Initialize(m_PlayerData.Corporation);
        CloseTopButtons();
    }

    /// <summary>
    /// Hides the action popup and deselects the top action buttons, but only when that popup is
    /// shown.
    /// </summary>
    private void CloseTopButtons()
    {
        if (LorvaTor.MonoSingleton<ScreenManager>.Instance.IsScreenShown(EScreen.ActionPopup))
        {
            Instance.Game.HUD.HUDScreenManager.HideScreen(EScreen.ActionPopup, false);
            Instance.Game.HUD.TopActionButtons.DisableSelectedStateAllButtons();
        }
    }


    public void OnPlantConversion()
    {
        OnResourceConversion(EResourceType.Plant);
    }

    public void OnHeatConversion()
    {
        OnResourceConversion(EResourceType.Heat);
    }

    /// <summary>
    /// The tab's tooltip is disabled even when the conversion is refused. The unavailable sound
    /// plays during replay, when it is not the local player's turn, when the tray shows another
    /// player, or when the local player has no actions left. Otherwise the conversion is passed to
    /// the current player's action selection with the resource type.
    /// </summary>
    private void OnResourceConversion(EResourceType aResourceType)
    {
        var playerTabResource = GetPlayerTabResource(aResourceType);

        if (null != playerTabResource)
        {
            playerTabResource.GetComponent<TooltipTrigger>().DisableTooltip();
        }

        var game = Instance.Game;
        var gameInfo = game.GameInfo;
        var localPlayer = gameInfo.GetMyPlayer();
        if (game.GameFlow.IsReplay || !gameInfo.CurrentPlayer.IsMe() ||
            localPlayer.LocalID != m_PlayerData.PlayerLocalID || localPlayer.NbActionsLeft <= 0)
        {
            AudioInterface.PlaySound("SFX_INGAME_UNAVAILABLE");
            return;
        }

        AudioInterface.PlaySound("SFX_INGAME_SELECT");
        gameInfo.CurrentPlayer.HandleSelectActionSelection(EActionType.Conversion, aResourceType);
    }

    /// <summary>
    /// Acts only when the temperature parameter reaches its maximum, and the Plant button is never
    /// touched. A later CheckConversionButton call for Heat shows the button again if its action
    /// reports that it can be played.
    /// </summary>
    private void OnGlobalParameterChangedHandler(int value, TM_GlobalParameterData param)
    {
        //disables the convert button in the player tray.
        if (param.GlobalParameterType == EGlobalParameter.TemperatureLevel && param.HasReachedMaxValue())
        {
            if (HeatConversion != null)
            {
                HeatConversion.interactable = false;
                HeatConversion.alpha = 0f;
            }
        }
    }

    /// <summary>
    /// A negative amount passes true as the third argument. For example, {Heat: -3} highlights the
    /// Heat tab with that flag set. Every key needs a configured tab.
    /// </summary>
    public void HighlightResources(bool aHighlight, bool aIsProduction, Dictionary<EResourceType, int> aResources)
    {
        foreach (var resource in aResources)
        {
            var type = resource.Key;
            GetResource(type).HighlightResource(aHighlight, aIsProduction, resource.Value < 0);
        }
    }

    /// <summary>
    /// Only the keys are used, and the amounts are ignored. Each key's tab shows or clears its
    /// missing-requirement highlight.
    /// </summary>
    public void HighlightMissingRequiredResources(bool aHighlight, bool aIsProduction, Dictionary<EResourceType, int> aResources)
    {
        foreach (var resource in aResources)
        {
            var type = resource.Key;
            GetResource(type).HighlightMissingRequirement(aHighlight, aIsProduction);
        }
    }

    public void HighlightCardActions(bool aHighlight)
    {
        CardActionsGain.enabled = aHighlight;
    }

    public void HighlightCardEffects(bool aHighlight)
    {
        CardEffectsGain.enabled = aHighlight;
    }

    public void HighlightCardResources(bool aHighlight)
    {
        CardResourcesGain.enabled = aHighlight;
    }

    /// <summary>
    /// Fires "Open" to show the highlight and "Close" to hide it. The Animator needs both triggers.
    /// </summary>
    public void HighlightMissingTags(bool aHighlight)
    {
        var triggerName = aHighlight ? "Open" : "Close";
        CardTagsMissingReqAnimator.SetTrigger(triggerName);
    }

    /// <summary>
    /// Zero counts as a loss, so an amount of 0 toggles the loss image.
    /// </summary>
    public void HighlightVictoryPoints(bool aHighlight, int aAmount)
    {
        if(aAmount > 0)
        {
            VictoryPointsGain.enabled = aHighlight;
        }
        else
        {
            VictoryPointsLoss.enabled = aHighlight;
        }

    }


    /// <summary>
    /// The trigger name is built from the enum name, so Plant fires "Gain_Plant". The Animator
    /// needs one trigger per resource type that it receives.
    /// </summary>
    public void AnimateGainCardResource(EResourceType eResourceType, int aQuantity)
    {
        m_TxtResourcesInventoryAnimAmount.text = aQuantity.ToString();
        m_ResourcesInventoryAnimator.SetTrigger($"Gain_{eResourceType.ToString()}");
        m_ResourcesGainGlowAnimator.SetTrigger("Pulse");
    }

    /// <summary>
    /// Returns false before Initialize has set a board.
    /// </summary>
    public bool IsCurrentlyDisplayingPlayer(int playerLocalId)
    {
        if (m_PlayerData == null)
        {
            return false;
        }
        return m_PlayerData.PlayerLocalID == playerLocalId;
    }
}
