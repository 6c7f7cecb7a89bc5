/*
 * Shows one card in its large preview form and drives the buttons and panels a player uses to
 * play, select or inspect it. HandleState is the hub: for each ECardState it decides which use,
 * prelude, select and deselect buttons are shown, whether the cost-decrease, action-choice and
 * resource-conversion panels are active, and whether the face or the back of the card is visible.
 * It then records the state in _CurrentState, which later reads such as PlayCard and
 * UpdateTutorialSelectableState depend on. Affordability combines the evaluated card cost, the
 * MegaCredit bank and any discount chosen in the decrease-cost panel. PlayCard either forwards the
 * resulting parameter array to a callback or to the current player, or shows a popup that reopens
 * the expanded card screen.
 */
using System.Collections.Generic;
using I2.Loc;
using LorvaTor;
using LorvaTor.Localization;
using LorvaTor.Pooling;
using LorvaTor.ScreenModule;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class BigCardPreview : BaseCardPreview
{
    [Header("Big Card Selection")]
    [SerializeField]
    protected Image m_imgSelectionFrame;

    [Header("Big Card Effect/Action Containers")]
    [SerializeField] private GameObject m_EffectsPanel;
    /// <summary>
    /// Its child alignment is switched between UpperCenter and MiddleCenter by
    /// ConfigurePassiveEffectsAndActions, depending on which containers get spawned into
    /// m_EffectsPanel.
    /// </summary>
    [SerializeField] private VerticalLayoutGroup m_EffectLayoutGroup;
    /// <summary>
    /// Pooled template for blue cards; its BlueCardContainerUI receives both passive effects and
    /// non-AddTile actions.
    /// </summary>
    [SerializeField] private GameObject m_PassiveEffectContainerPrefab;
    /// <summary>
    /// Pooled template reused for two purposes: the immediate-effects block, and on blue cards a
    /// separate block that holds only AddTile actions.
    /// </summary>
    [SerializeField] private GameObject m_ImmediateEffectContainerPrefab;
    /// <summary>
    /// Pooled template for the actions of non-blue cards, configured through its
    /// CardActionController.
    /// </summary>
    [SerializeField] private GameObject m_ActionContainerPrefab;

    [Header("Big Card")]
    [SerializeField] private TextMeshProUGUI m_TxtCardNumber;
    [SerializeField] private Image m_NameCardFrame;
    [SerializeField] private Image m_ImgDecoFrameLeft;
    [SerializeField] private Image m_ImgDecoFrameRight;
    [SerializeField] private Image m_ImgCorpEraIcon;
    [SerializeField] private Image m_ImgPreludeIcon;

    [Header("Action Description")]
    [SerializeField] private TextMeshProUGUI m_TxtActionDescription;
    [SerializeField] private GameObject m_TxtActionDescriptionContainer;

    [Header("Flavor Text")]
    [SerializeField] private TextMeshProUGUI m_TxtFlavorText;

    [Header("Requirements - Big Card")]
    [SerializeField] private TextMeshProUGUI m_TxtRequirementDescription;
    [SerializeField] private GameObject m_TopTabNoRequirements;
    [SerializeField] private GameObject m_TopTabRequirements;
    /// <summary>
    /// Shown or hidden only through ShowMissingRequirementHighlight, never by
    /// ConfigureRequirements, so it stays independent of the other two top tabs.
    /// </summary>
    [SerializeField] private GameObject m_TopTabRequirementsMissing;

    [Header("Use Buttons")]
    [SerializeField] private Button m_BtnUse;
    [SerializeField] private Button m_BtnUnavailable;
    /// <summary>
    /// Both cost labels start as copies of the card cost label and are rewritten with the
    /// discounted value by OnCostDecrease.
    /// </summary>
    [SerializeField] private TextMeshProUGUI m_TxtUseButtonCost;
    [SerializeField] private TextMeshProUGUI m_TxtUseButtonUnavailableCost;

    [Header("Use Prelude Button")]
    [SerializeField] private Button m_BtnUsePrelude;
    [SerializeField] private Button m_BtnUsePreludeUnavailable;

    [Header("Decrease Cost")]
    [SerializeField] private CardCostDecreaseController m_DecreaseCostController;

    [Header("Action Choice")]
    [SerializeField] private CardActionChoiceController m_CardActionChoiceController;

    [Header("Resource Conversion")]
    [SerializeField] private ResourceConversionController m_ResourceConversionController;

    [Header("Info Popup")]
    [SerializeField] private CardInfoController m_CardInfoController;
    /// <summary>
    /// The i/x icon pair is used only as a fallback when m_InfoBtn or m_InfoCloseBtn is unassigned;
    /// see SetActiveInfoPopup.
    /// </summary>
    [SerializeField] private Image m_xIconImage;
    [SerializeField] private Image m_iIconImage;
    [SerializeField] private GameObject m_InfoBtn;
    [SerializeField] private GameObject m_InfoCloseBtn;

    [Header("Tooltip Objects")]
    [SerializeField] private GameObject m_tooltipEffectsPanel;

    /// <summary>
    /// Replaced only by the play and prelude-play branches of HandleState, so DispatchHighlights
    /// uses whichever controller the last such branch built.
    /// </summary>
    private BaseCardHighlightController m_CardHighlightController;

    public override void OnInitialize()
    {
        // The order matters here: the action-choice controller is filled and then hidden before
        // the tutorial pass reapplies the current state through HandleState.
        m_imgSelectionFrame.enabled = false;
        m_ResourceConversionController.gameObject.SetActive(false);
        // Re-shows the flavour container, because HideFlavor may have switched it off on a pooled
        // instance.
        m_TxtFlavorText.transform.parent.gameObject.SetActive(true);
        ConfigureCardActionPanel();
        UpdateTutorialSelectableState();
    }

    protected override void UpdateCardVisual()
    {
        // The base update runs first, so the colour and cost copies below mirror whatever the base
        // left in m_CardColor and m_TxtCardCost.
        base.UpdateCardVisual();
        m_NameCardFrame.color = m_CardColor;
        m_ImgDecoFrameLeft.color = m_CardColor;
        m_ImgDecoFrameRight.color = m_CardColor;
        // Copied as text, not parsed; OnCostDecrease later parses the original label and
        // overwrites these two copies.
        m_TxtUseButtonCost.text = m_TxtCardCost.text;
        m_TxtUseButtonUnavailableCost.text = m_TxtCardCost.text;
        m_TxtCardNumber.text = m_Card.GetCardNumber();
        m_ImgCorpEraIcon.gameObject.SetActive(m_Card.Era == ECardEra.Corporate);
        m_ImgPreludeIcon.gameObject.SetActive(m_Card.Era == ECardEra.Prelude);
        string localizationKey = m_Card.GetDescriptionLocalizationID();
        string actionDescription = LocalizationInterface.GetLocalizedText(localizationKey);
        // A lookup that returns the key unchanged is treated as "no translation", so the
        // description is blanked and its container hidden; a real translation shows the container.
        m_TxtActionDescription.text = actionDescription == localizationKey ? string.Empty : actionDescription;
        m_TxtActionDescriptionContainer.SetActive(actionDescription != localizationKey);

        // Event cards whose single immediate effect draws and selects cards, or adds a card to a
        // resource, never show the action description, even when a translation exists.
        if (m_Card.ImmediateEffects.Count == 1 && m_Card.Tags.Contains(ETagType.Event))
        {
            foreach (TM_CardEffect effect in m_Card.ImmediateEffects)
            {
                if (effect.EffectType == ECardEffect.DrawAndSelectCards || effect.EffectType == ECardEffect.AddCardToResource)
                {
                    m_TxtActionDescription.text = string.Empty;
                    m_TxtActionDescriptionContainer.SetActive(false);
                    break;
                }
            }
        }

        localizationKey = m_Card.GetFlavourLocalizationID();
        actionDescription = LocalizationInterface.GetLocalizedText(localizationKey);
        // Missing flavour text falls back to an ellipsis rather than hiding the container as the
        // action description does.
        m_TxtFlavorText.text = actionDescription == localizationKey ? "..." : actionDescription;
        m_CardInfoController.ConfigureText(m_Card);
        // Each visual refresh closes the info popup and puts the info button and victory-point
        // position back to their closed layout.
        SetActiveInfoPopup(false);
    }

    /// <summary>
    /// Sets the choice buttons and the callback, but leaves the panel hidden; only HandleState with
    /// ChooseCardAction activates it.
    /// </summary>
    public void ConfigureActionChoices(List<PlayerAction> aPlayerActions, System.Action<int> aCallback)
    {
        m_CardActionChoiceController.ConfigureButtonsWithPlayerActions(aPlayerActions);
        m_CardActionChoiceController.SetCallback(aCallback);
    }

    /// <summary>
    /// Unlike ConfigureActionChoices, this activates the conversion panel at once, before
    /// initialising it with the resource type, the total and the callback.
    /// </summary>
    public void ConfigureResourceController(EResourceType aResourceToConvert, int aTotalResources, System.Action<int> aCallback)
    {
        m_ResourceConversionController.gameObject.SetActive(true);
        m_ResourceConversionController.Initialize(aResourceToConvert, aTotalResources, aCallback);
    }

    public void DispatchHighlights(bool aHighlight)
    {
        // Uses the controller built by the last play-state HandleState; the extra top-tab
        // highlight applies only when that controller is a MissingRequirementHighlightController
        // whose CardTopTabComponent evaluates true.
        m_CardHighlightController.DispatchHighlights(aHighlight);
        MissingRequirementHighlightController requirementController = m_CardHighlightController as MissingRequirementHighlightController;
        if (requirementController != null && requirementController.CardTopTabComponent)
        {
            ShowMissingRequirementHighlight(aHighlight);
        }
    }

    protected override void ConfigureCardTag(GameObject cardTagPrefab, ETagType tagType)
    {
        // Configures the tag on the passed object itself through its CardTagUI component, setting
        // both the tag and its colour from the same tag type.
        CardTagUI cardTagUI = cardTagPrefab.GetComponent<CardTagUI>();
        cardTagUI.SetTag(tagType);
        cardTagUI.SetTagColor(tagType);
    }

    public override void UpdateTutorialSelectableState()
    {
        // The current state is reapplied first, because the tutorial filter below only narrows the
        // buttons HandleState left active and cannot show new ones.
        HandleState(_CurrentState);
        if (TM_TutorialManager.Instance.IsTutorialActive())
        {
            TM_TutorialStep currentStep = TM_TutorialManager.Instance.CurrentTMTutorial.CurrentTMStep;
            // The filter applies only when the step restricts selection to specific cards and
            // lists at least one id. A button then stays visible only if it was already active and
            // this CardId is in the list.
            if (currentStep.SpecificCardSelection && currentStep.SelectableCardIds.Count > 0)
            {
                ShowSelectButton(m_BtnSelect.gameObject.activeSelf && currentStep.SelectableCardIds.Contains(CardId));
                m_BtnUse.gameObject.SetActive(m_BtnUse.gameObject.activeSelf && currentStep.SelectableCardIds.Contains(CardId));
            }
        }
    }

    private void UpdateUseButtonState()
    {
        // Exactly one of the two use buttons is visible at any time, chosen by the same check
        // PlayCard uses before acting.
        if (IsCardPlayable())
        {
            m_BtnUse.gameObject.SetActive(true);
            m_BtnUnavailable.gameObject.SetActive(false);
        }
        else
        {
            m_BtnUse.gameObject.SetActive(false);
            m_BtnUnavailable.gameObject.SetActive(true);
        }
    }

    protected override void HandleState(ECardState aState)
    {
        // Every branch sets the visible buttons and panels explicitly. States without a case leave
        // the UI untouched, yet they are still recorded in _CurrentState.
        switch (aState)
        {
            case ECardState.PlayCard:
            case ECardState.SelectAndPlayCardFromHandAction:
                // The use buttons are updated before the decrease-cost panel is enabled and
                // configured, so the affordability check here counts a discount only if the
                // controller was already enabled.
                UpdateUseButtonState();
                m_BtnUsePrelude.gameObject.SetActive(false);
                m_BtnUsePreludeUnavailable.gameObject.SetActive(false);

                if (IsCardPlayable())
                {
                    // A playable card gets the plain highlighter. Otherwise the
                    // missing-requirement highlighter is told whether the card is at least
                    // affordable.
                    m_CardHighlightController = new CardHighlightController(PlayerID, m_Card);
                }
                else
                {
                    m_CardHighlightController = new MissingRequirementHighlightController(PlayerID, m_Card, CanAffordCard());
                }

                m_DecreaseCostController.Enable(true);
                // Called after Enable(true), because ConfigureDecreaseCostPanel returns early when
                // the controller is not enabled.
                ConfigureDecreaseCostPanel();
                ShowSelectButton(false);
                m_BtnDeselect.gameObject.SetActive(false);
                m_CardActionChoiceController.gameObject.SetActive(false);
                m_ResourceConversionController.gameObject.SetActive(false);
                m_CardObject.SetActive(true);
                m_CardBackObject.SetActive(false);
                SetInteractable(true);
                break;
            case ECardState.PreludeCard:
                m_BtnUse.gameObject.SetActive(false);
                m_BtnUnavailable.gameObject.SetActive(false);
                m_BtnUsePrelude.gameObject.SetActive(false);
                m_BtnUsePreludeUnavailable.gameObject.SetActive(false);

                // Prelude cards have no cost to show, so the cost background is hidden and only
                // the select button is offered.
                m_BackgroundCardCost.SetActive(false);
                ShowSelectButton(true);
                m_BtnDeselect.gameObject.SetActive(false);
                m_DecreaseCostController.Enable(false);
                m_CardActionChoiceController.gameObject.SetActive(false);
                m_ResourceConversionController.gameObject.SetActive(false);
                m_CardObject.SetActive(true);
                m_CardBackObject.SetActive(false);
                SetInteractable(true);
                break;
            case ECardState.PlayPreludeCard:
            case ECardState.SelectAndPlayPreludeCardAction:
                m_BtnUse.gameObject.SetActive(false);
                m_BtnUnavailable.gameObject.SetActive(false);

                m_BackgroundCardCost.SetActive(false);
                ShowSelectButton(false);
                m_BtnDeselect.gameObject.SetActive(false);

                // Prelude play swaps in the prelude use buttons. The missing-requirement
                // highlighter always receives false for affordability here, unlike the play-card
                // branch.
                bool playable = IsCardPlayable();
                m_BtnUsePrelude.gameObject.SetActive(playable);
                m_BtnUsePreludeUnavailable.gameObject.SetActive(!playable);
                if (playable)
                {
                    m_CardHighlightController = new CardHighlightController(PlayerID, m_Card);
                }
                else
                {
                    m_CardHighlightController = new MissingRequirementHighlightController(PlayerID, m_Card, false);
                }
                
                m_DecreaseCostController.Enable(false);
                m_CardActionChoiceController.gameObject.SetActive(false);
                m_ResourceConversionController.gameObject.SetActive(false);
                m_CardObject.SetActive(true);
                m_CardBackObject.SetActive(false);
                SetInteractable(true);
                break;
            // Selecting and buying share one layout: select button shown, every use button hidden,
            // and the card left interactable.
            case ECardState.SelectCard:
            case ECardState.BuyCard:
                m_BtnUse.gameObject.SetActive(false);
                m_BtnUnavailable.gameObject.SetActive(false);
                m_BtnUsePrelude.gameObject.SetActive(false);
                m_BtnUsePreludeUnavailable.gameObject.SetActive(false);
                ShowSelectButton(true);
                m_BtnDeselect.gameObject.SetActive(false);
                m_DecreaseCostController.Enable(false);
                m_CardActionChoiceController.gameObject.SetActive(false);
                m_ResourceConversionController.gameObject.SetActive(false);
                m_CardObject.SetActive(true);
                m_CardBackObject.SetActive(false);
                SetInteractable(true);
                break;
            // View-only and the two choice states below make the card non-interactable. The choice
            // states differ only in which one of the two choice panels is active.
            case ECardState.ViewOnly:
                m_BtnUse.gameObject.SetActive(false);
                m_BtnUnavailable.gameObject.SetActive(false);
                m_BtnUsePrelude.gameObject.SetActive(false);
                m_BtnUsePreludeUnavailable.gameObject.SetActive(false);
                m_DecreaseCostController.Enable(false);
                ShowSelectButton(false);
                m_BtnDeselect.gameObject.SetActive(false);
                m_CardActionChoiceController.gameObject.SetActive(false);
                m_ResourceConversionController.gameObject.SetActive(false);

                m_CardObject.SetActive(true);
                m_CardBackObject.SetActive(false);
                SetInteractable(false);
                break;
            case ECardState.ChooseCardAction:
                m_DecreaseCostController.Enable(false);
                m_ResourceConversionController.gameObject.SetActive(false);
                m_CardActionChoiceController.gameObject.SetActive(true);
                m_BtnUse.gameObject.SetActive(false);
                m_BtnUnavailable.gameObject.SetActive(false);
                m_BtnUsePrelude.gameObject.SetActive(false);
                m_BtnUsePreludeUnavailable.gameObject.SetActive(false);
                ShowSelectButton(false);
                m_BtnDeselect.gameObject.SetActive(false);

                m_CardObject.SetActive(true);
                m_CardBackObject.SetActive(false);
                SetInteractable(false);
                break;
            case ECardState.ChooseResourceToConvert:
                m_DecreaseCostController.Enable(false);
                m_CardActionChoiceController.gameObject.SetActive(false);
                m_ResourceConversionController.gameObject.SetActive(true);
                m_BtnUse.gameObject.SetActive(false);
                m_BtnUnavailable.gameObject.SetActive(false);
                m_BtnUsePrelude.gameObject.SetActive(false);
                m_BtnUsePreludeUnavailable.gameObject.SetActive(false);
                ShowSelectButton(false);
                m_BtnDeselect.gameObject.SetActive(false);

                m_CardObject.SetActive(true);
                m_CardBackObject.SetActive(false);
                SetInteractable(false);
                break;
            case ECardState.ViewOpponent:
                m_DecreaseCostController.Enable(false);
                m_CardActionChoiceController.gameObject.SetActive(false);
                m_ResourceConversionController.gameObject.SetActive(false);
                // An opponent's red card is shown face down by swapping in the back object; every
                // other colour is shown face up.
                bool isRed = m_Card.Color == ECardColor.Red;
                m_CardObject.SetActive(!isRed);
                m_CardBackObject.SetActive(isRed);
                m_BtnUse.gameObject.SetActive(false);
                m_BtnUnavailable.gameObject.SetActive(false);
                m_BtnUsePrelude.gameObject.SetActive(false);
                m_BtnUsePreludeUnavailable.gameObject.SetActive(false);

                ShowSelectButton(false);
                m_BtnDeselect.gameObject.SetActive(false);
                SetInteractable(false);
                break;
        }

        // Recorded only after the switch, so during a branch _CurrentState still holds the
        // previous state.
        _CurrentState = aState;
    }

    private void ConfigureDecreaseCostPanel()
    {
        // Runs only if the HandleState branch enabled the controller, and disables it again
        // whenever no discount can apply.
        if (!m_DecreaseCostController.enabled)
        {
            return;
        }
        
        // Holds the evaluated card cost for this player. A cost of 0 leaves nothing to pay down,
        // so the panel is turned off.
        int discountUsed = ActionCostEvaluator.GetCardCost(PlayerID, CardData.CardId);
        if (discountUsed == 0)
        {
            m_DecreaseCostController.Enable(false);
            return;
        }

        TM_PlayerBoardData playerBoardData = GameManager.Instance.Game.GameData.GetPlayerBoardData(PlayerID);
        
        // Each payment rule below adds one resource source: Space tags allow titanium, Building
        // tags steel, Plant tags microbes on cards, and the CanPayWithHeat passive allows heat.
        Dictionary<EResourceType, int> convertibleResources = new Dictionary<EResourceType, int>(4);
        if (m_Card.Tags.Contains(ETagType.Space))
        {
            CardCostDecreaseController.AddConvertibleResources(convertibleResources, EResourceType.Titanium, playerBoardData.ResourceBank);
        }
        
        if (m_Card.Tags.Contains(ETagType.Building))
        {
            CardCostDecreaseController.AddConvertibleResources(convertibleResources, EResourceType.Steel, playerBoardData.ResourceBank);
        }

        if (m_Card.Tags.Contains(ETagType.Plant))
        {
            CardCostDecreaseController.AddConvertibleResourcesFromCard(convertibleResources, EResourceType.Microbe, playerBoardData.ResourcesOnCards);
        }

        if (playerBoardData.PassiveValues.CanPayWithHeat)
        {
            CardCostDecreaseController.AddConvertibleResources(convertibleResources, EResourceType.Heat, playerBoardData.ResourceBank);
        }

        // Resources the card's own player action allows to spend are merged in after the tag-based
        // ones.
        Dictionary<TM_ResourceData, int> extraResources = playerBoardData.PlayerActionBank.GetCardPlayerAction(CardData.CardId).ExtraResourcesAllowedToSpend;
        CardCostDecreaseController.UpdateConvertibleResources(convertibleResources, extraResources);

        // With no convertible resources, e.g. a card with none of those tags, no heat passive and
        // no extra resources, the panel stays disabled.
        if (convertibleResources.Count == 0)
        {
            m_DecreaseCostController.Enable(false);
            return;
        }

        // The controller reports each chosen discount back through OnCostDecrease, which updates
        // the use-button labels and visibility.
        m_DecreaseCostController.Initialize(discountUsed, EResourceType.MegaCredit, convertibleResources, playerBoardData, OnCostDecrease);
    }

    private void OnCostDecrease(int aDiscount)
    {
        // Expects the card cost label to hold a plain integer. The result is clamped at zero, e.g.
        // cost "12" with a discount of 15 gives max(0, -3) = 0.
        int baseCost = int.Parse(m_TxtCardCost.text);
        int discounted = System.Math.Max(0, baseCost - aDiscount);

        m_TxtUseButtonCost.text = discounted.ToString();
        m_TxtUseButtonUnavailableCost.text = discounted.ToString();
        // Rechecked after every discount change, so a discount large enough to cover the shortfall
        // turns the unavailable button into the use button.
        UpdateUseButtonState();
    }

    public void ToggleInfoPopup()
    {
        // The popup's own active state is the source of truth for the toggle.
        SetActiveInfoPopup(!m_CardInfoController.gameObject.activeSelf);
    }

    private void SetActiveInfoPopup(bool show)
    {
        // Two layouts are supported: separate open and close buttons when both are assigned,
        // otherwise one button whose i and x icons swap.
        if (m_InfoBtn != null && m_InfoCloseBtn != null)
        {
            m_InfoBtn.SetActive(!show);
            m_InfoCloseBtn.SetActive(show);
        }
        else
        {
            m_iIconImage.gameObject.SetActive(!show);
            m_xIconImage.gameObject.SetActive(show);
        }

        //Move VP UI up or down
        if (m_VictoryPointComponent != null)
        {
            RectTransformPositionToggler rectTrans = m_VictoryPointComponent.GetComponent<RectTransformPositionToggler>();
            if (rectTrans != null)
            {
                // The victory-point block moves when the popup opens, presumably so the two don't
                // overlap; it moves only if the component carries a RectTransformPositionToggler.
                rectTrans.SetToggle(show);
            }
        }

        // The popup itself is switched last, after the button state and the VP position.
        m_CardInfoController.gameObject.SetActive(show);
    }

    private void ConfigureCardActionPanel()
    {
        // Scans immediate effects, actions and passive effects for anything that offers a choice
        // and initialises the choice controller with it. When a card has several such entries,
        // each one calls Initialize in turn, in the order found.
        if (m_Card.ImmediateEffects.Count > 0)
        {
            for (int i = 0; i < m_Card.ImmediateEffects.Count; i++)
            {
                if (m_Card.ImmediateEffects[i] is ActionChoiceEffect)
                {
                    m_CardActionChoiceController.Initialize(((ActionChoiceEffect)m_Card.ImmediateEffects[i]).ChoiceEffects);
                }
                else if (m_Card.ImmediateEffects[i] is SpendToGainEffect)
                {
                    SpendToGainEffect spendToGainEffect = (SpendToGainEffect)m_Card.ImmediateEffects[i];

                    for (int j = 0; j < spendToGainEffect.ResultingEffects.Count; j++)
                    {
                        ActionChoiceEffect actionChoiceEffect = spendToGainEffect.ResultingEffects[j] as ActionChoiceEffect;
                        if (actionChoiceEffect != null)
                        {
                            m_CardActionChoiceController.Initialize(actionChoiceEffect.ChoiceEffects);
                        }
                    }
                }
            }
        }

        if (m_Card.Actions.Count > 0)
        {
            for (int i = 0; i < m_Card.Actions.Count; i++)
            {
                ActionChoiceAction choiceAction = m_Card.Actions[i] as ActionChoiceAction;

                if (choiceAction != null)
                {
                    m_CardActionChoiceController.Initialize(choiceAction.ChoiceActions);
                }

                // The casts are checked one after another on the same action, so one action can
                // match more than one of these types.
                IncreaseLowestProductionAction increaseProductionAction = m_Card.Actions[i] as IncreaseLowestProductionAction;

                if (increaseProductionAction != null)
                {
                    m_CardActionChoiceController.Initialize(increaseProductionAction.ChoiceActions);
                }

                // Spend-for-resource actions are searched one level deep for lowest-production
                // choices among their results.
                SpendForResourceAction spendForResourceAction = m_Card.Actions[i] as SpendForResourceAction;

                if (spendForResourceAction != null)
                {
                    for (int j = 0; j < spendForResourceAction.ResultingActions.Count; j++)
                    {
                        IncreaseLowestProductionAction individualIncreaseProductionAction = spendForResourceAction.ResultingActions[j] as IncreaseLowestProductionAction;

                        if (individualIncreaseProductionAction != null)
                        {
                            m_CardActionChoiceController.Initialize(individualIncreaseProductionAction.ChoiceActions);
                        }
                    }
                }
            }
        }

        if (m_Card.PassiveEffects.Count > 0)
        {
            for (int i = 0; i < m_Card.PassiveEffects.Count; i++)
            {
                GainOnTagEffect gainOnTagEffect = m_Card.PassiveEffects[i] as GainOnTagEffect;
                if (gainOnTagEffect != null)
                {
                    for (int j = 0; j < gainOnTagEffect.GainedEffects.Count; j++)
                    {
                        ActionChoiceEffect actionChoiceEffect = gainOnTagEffect.GainedEffects[j] as ActionChoiceEffect;
                        if (actionChoiceEffect != null)
                        {
                            m_CardActionChoiceController.Initialize(actionChoiceEffect.ChoiceEffects);
                        }
                    }
                }

                ViralEnhancersEffect viralEnhancersEffect = m_Card.PassiveEffects[i] as ViralEnhancersEffect;
                // A viral-enhancers passive builds a two-option choice only when the static
                // AddResourceToCardAction template exists: add 1 of that template's resource type
                // to a card, or increase plants.
                if (viralEnhancersEffect != null && ViralEnhancersPassiveEffect.AddResourceToCardAction != null)
                {
                    AddResourceToCardAction addResourceToCardAction = new AddResourceToCardAction
                    {
                        ActionType = ECardAction.AddResourceToCard,
                        Value = 1,
                        ResourceType = ViralEnhancersPassiveEffect.AddResourceToCardAction.m_ResourceType
                    };

                    IncreaseResourceAction increaseResourceAction = new IncreaseResourceAction()
                    {
                        ActionType = ECardAction.IncreaseResource,
                        ResourceType = EResourceType.Plant
                    };
                    m_CardActionChoiceController.Initialize(new List<TM_CardAction> { addResourceToCardAction, increaseResourceAction });
                }
            }
        }

        // Always hidden at the end; ChooseCardAction in HandleState is what shows it.
        m_CardActionChoiceController.gameObject.SetActive(false);
    }

    protected override void ConfigureRequirements()
    {
        // With requirements, the requirement component is filled and shown and the requirements
        // top tab is used; without them, only the no-requirements tab is shown.
        if (m_Card.Requirements.Count > 0)
        {
            m_CardRequirementController.ConfigureRequirements(m_Card.Requirements);
            m_RequirementComponent.gameObject.SetActive(true);
            m_TxtRequirementDescription.text = m_Card.GetLocalizedRequirement();
            m_TopTabNoRequirements.SetActive(false);
            m_TopTabRequirements.SetActive(true);
        }
        else
        {
            m_RequirementComponent.gameObject.SetActive(false);
            m_TopTabNoRequirements.SetActive(true);
            m_TopTabRequirements.SetActive(false);
        }
    }

    protected override void ConfigurePassiveEffectsAndActions()
    {
        // Blue cards put passive effects and actions into one shared container. Other colours get
        // only an action container.
        if (m_Card.Color == ECardColor.Blue)
        {
            BlueCardContainerUI blueContainer = null;
            //Retrieve token UI and populate each icon with card information
            if (m_Card.PassiveEffects.Count > 0 || m_Card.Actions.Count > 0)
            {
                m_EffectLayoutGroup.childAlignment = TextAnchor.UpperCenter;
                blueContainer = m_PassiveEffectContainerPrefab.PoolInstantiate(m_EffectsPanel.transform, false).GetComponent<BlueCardContainerUI>();
                // Relies on the tooltip panel holding at least two Localize components, the first
                // taking the title term and the second the body term.
                Localize[] localizations = m_tooltipEffectsPanel.GetComponentsInChildren<Localize>();
                localizations[0].Term = "Tooltip/Card_ActionEffect_title";
                localizations[1].Term = "Tooltip/Card_ActionEffect";
            }

            if (blueContainer != null)
            {
                if (m_Card.PassiveEffects.Count > 0)
                {
                    blueContainer.ConfigurePassiveEffects(CardId, m_Card.PassiveEffects);
                }

                if (m_Card.Actions.Count > 0)
                {
                    // AddTile actions are split out because they go into a separate
                    // immediate-effect container instead of the blue container.
                    List<TM_CardAction> actionsExcludingAddTile = new List<TM_CardAction>();
                    List<TM_CardAction> addTileActions = new List<TM_CardAction>();
                    for (int i = 0; i < m_Card.Actions.Count; ++i)
                    {
                        if (m_Card.Actions[i].ActionType == ECardAction.AddTile)
                        {
                            addTileActions.Add(m_Card.Actions[i]);
                        }
                        else
                        {
                            actionsExcludingAddTile.Add(m_Card.Actions[i]);
                        }
                    }

                    if (actionsExcludingAddTile.Count > 0)
                    {
                        // The third argument tells the container whether passive effects were
                        // configured ahead of these actions.
                        blueContainer.ConfigureActions(CardId, actionsExcludingAddTile, m_Card.PassiveEffects.Count > 0);
                    }

                    // The card whose id is 200 never gets the AddTile container;
                    // ConfigureImmediateEffects gives that card its own substitute effect.
                    if (addTileActions.Count > 0 && m_Card.CardId != 200)
                    {
                        m_ImmediateEffectContainerPrefab.PoolInstantiate(m_EffectsPanel.transform, false, item =>
                        {
                            item.GetComponent<CardActionController>().ConfigureActions(addTileActions);
                        });
                    }
                }
            }
        }
        else
        {
            // Non-blue cards centre their content by default and switch to top alignment only when
            // an action block and an immediate-effect block are both present.
            m_EffectLayoutGroup.childAlignment = TextAnchor.MiddleCenter;
            if (m_Card.Actions.Count > 0)
            {
                m_ActionContainerPrefab.PoolInstantiate(m_EffectsPanel.transform, false, item => item.GetComponent<CardActionController>().ConfigureActions(m_Card.Actions));
                if (m_Card.ImmediateEffects.Count > 0)
                {
                    m_EffectLayoutGroup.childAlignment = TextAnchor.UpperCenter;
                }
            }
        }
    }

    protected override void ConfigureEffects()
    {
        // Only immediate effects are configured here; passive effects and actions are handled in
        // ConfigurePassiveEffectsAndActions.
        ConfigureImmediateEffects();
    }

    private void ConfigureImmediateEffects()
    {
        if (m_Card.ImmediateEffects.Count > 0)
        {
            // The pooled container is configured inside the callback passed to PoolInstantiate.
            m_ImmediateEffectContainerPrefab.PoolInstantiate(m_EffectsPanel.transform, false, item =>
            {
                CardEffectController effectController = item.GetComponent<CardEffectController>();
                // For the card whose id is 200, the displayed list is one freshly created
                // ImmigrantCityEffect instead of the card's own immediate effects.
                if (m_Card.CardId == 200)
                {
                    effectController.ConfigureEffects(new List<TM_CardEffect> { ScriptableObject.CreateInstance<ImmigrantCityEffect>() });
                }
                else
                {
                    effectController.ConfigureEffects(m_Card.ImmediateEffects);
                }
            });
        }
    }

    public override void OnSelectCard()
    {
        // Reports only the id; the owner of the callback decides what selection means.
        m_OnCardSelected?.Invoke(CardId);
    }

    public override void SetSelected(bool aIsSelected)
    {
        // Selection swaps the select button for the deselect button and shows the frame, and
        // deselection reverses all three.
        m_imgSelectionFrame.enabled = aIsSelected;

        if (aIsSelected)
        {
            ShowSelectButton(false);
            m_BtnDeselect.gameObject.SetActive(true);
        }
        else
        {
            ShowSelectButton(true);
            m_BtnDeselect.gameObject.SetActive(false);
        }
    }

    public override void HandleDraftCardSelected(bool aIsSelected)
    {
        // Picking a card in a draft disables this preview's interaction, and clearing the pick
        // restores it.
        SetInteractable(!aIsSelected);
    }

    public override void SetInteractable(bool isInteractable)
    {
        base.SetInteractable(isInteractable);
        // The use button's interactable flag follows the card's, in addition to whatever the base
        // toggles.
        m_BtnUse.interactable = isInteractable;
    }

    public void OnConfirmPressed()
    {
        // no point in adding events to check for if the player is allowed to click confirm usually
        // tutorial event important to check for
        if (TM_TutorialManager.Instance.IsTutorialActive())
        {
            TM_TutorialStep currentStep = TM_TutorialManager.Instance.CurrentTMTutorial.CurrentTMStep;
            // A click is ignored only when the tutorial restricts selection to a non-empty id list
            // that excludes this card. Otherwise PlayCard itself decides what happens.
            if (currentStep.SpecificCardSelection && currentStep.SelectableCardIds.Count > 0 && !currentStep.SelectableCardIds.Contains(CardId))
            {
                return;
            }
        }

        PlayCard();
    }

    private bool CanAffordCard()
    {
        // Affordable means cost minus MegaCredits in the bank minus any active discount is at most
        // zero, e.g. cost 20, bank 15, discount 6 gives -1, which is affordable.
        int cost = ActionCostEvaluator.GetCardCost(PlayerID, m_Card.CardId);

        TM_PlayerProductionResourceData mcProduction = GameManager.Instance.Game.GameData.GetPlayerBoardData(PlayerID).ResourceBank[EResourceType.MegaCredit];
        cost -= mcProduction.Quantity;

        // The discount counts only while the decrease-cost controller component is enabled.
        if (m_DecreaseCostController.enabled)
        {
            cost -= m_DecreaseCostController.CurrentDiscount;
        }

        return cost <= 0;
    }

    protected virtual bool IsCardPlayable()
    {
        // Both the base playability rules and affordability must pass; the use buttons, the
        // highlighters and PlayCard all rely on this combined check.
        return base.IsCardPlayable() && CanAffordCard();
    }

    private void PlayCard()
    {
        TM_Game game = GameManager.Instance.Game;
        TM_Player localPlayer = game.GameInfo.CurrentPlayer;

        object[] actionParam;
        if (IsCardPlayable())
        {
            // Parameter layout: [0] card id, then amounts of steel, titanium, heat and microbes,
            // in that order, spent to reduce the cost. These are all 0 when the decrease panel is
            // off.
            actionParam = new object[5];
            actionParam[0] = CardId;

            if (m_DecreaseCostController.enabled)
            {
                actionParam[1] = m_DecreaseCostController.GetResourceAmount(EResourceType.Steel);
                actionParam[2] = m_DecreaseCostController.GetResourceAmount(EResourceType.Titanium);
                actionParam[3] = m_DecreaseCostController.GetResourceAmount(EResourceType.Heat);
                actionParam[4] = m_DecreaseCostController.GetResourceAmount(EResourceType.Microbe);
            }
            else
            {
                actionParam[1] = 0;
                actionParam[2] = 0;
                actionParam[3] = 0;
                actionParam[4] = 0;
            }

            // The two select-and-play states hand the parameters to the callback supplied by
            // whoever opened the selection. Every other state submits a PlayCard action through
            // the current player.
            if (_CurrentState == ECardState.SelectAndPlayCardFromHandAction || _CurrentState == ECardState.SelectAndPlayPreludeCardAction)
            {
                m_OnCardPlayed?.Invoke(actionParam);
            }
            else
            {
                localPlayer.HandleSelectActionSelection(EActionType.PlayCard, actionParam);
            }

            // The expanded card screen is closed on both paths, including after the failure popup
            // is shown.
            game.HUD.HUDScreenManager.HideScreen(EScreen.ExpandPlayerCardsScreen);
        }
        else
        {
            GenericPopupInfo popupInfo = new GenericPopupInfo();
            // The popup explains the refusal: no actions left takes priority over unmet
            // requirements.
            string requirementsTerm = localPlayer.NbActionsLeft == 0 ? "Popup/NoMoreActions" : "Popup/RequirementsNotMet";
            // Pressing OK reopens the expanded screen for the same player, card, card list, state
            // and play callback, so the player returns to where they were.
            popupInfo.OkButtonCallback = () =>
            {
                (game.HUD.HUDScreenManager.ShowScreen(EScreen.ExpandPlayerCardsScreen, "", null, null) as ExpandPlayerCardsScreen)
                    .Initialize(PlayerID, CardId, m_CardList, _CurrentState, null, m_OnCardPlayed);
            };
            GenericPopup.Show(EGenericPopupPreset.YesOnly, LocalizationInterface.GetLocalizedText(requirementsTerm), popupInfo);

            game.HUD.HUDScreenManager.HideScreen(EScreen.ExpandPlayerCardsScreen);
        }
    }

    public void ShowMissingRequirementHighlight(bool aHighlight)
    {
        // Drives the missing-requirements top tab, which is used by DispatchHighlights and can
        // also be called directly.
        m_TopTabRequirementsMissing.SetActive(aHighlight);
    }

    public override void HideInteractives()
    {
        // Hides every use button and panel this class adds, in addition to the base's interactive
        // elements.
        base.HideInteractives();
        m_BtnUse.gameObject.SetActive(false);
        m_BtnUnavailable.gameObject.SetActive(false);
        m_BtnUsePrelude.gameObject.SetActive(false);
        m_BtnUsePreludeUnavailable.gameObject.SetActive(false);
        m_DecreaseCostController.Enable(false);
        m_CardActionChoiceController.gameObject.SetActive(false);
        m_ResourceConversionController.gameObject.SetActive(false);
    }

    public void HideFlavor()
    {
        // Hides the whole flavour container rather than just the text; OnInitialize shows it
        // again.
        m_TxtFlavorText.transform.parent.gameObject.SetActive(false);
    }
}
