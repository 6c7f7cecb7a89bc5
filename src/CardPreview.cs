/*
 * Drives one card's preview tile. On init it localizes the select label and hides controls, and it
 * sets selectability and opacity from the card state. It fills the requirement, effect and action
 * widgets and opens the expanded card screen. Several methods consult the active tutorial step:
 * when that step demands specific cards, only its listed card ids count as selectable. Overflow
 * sizing and tutorial arrow choice run in coroutines on GameManager, a frame later, so that layout
 * and screens are settled first.
 */
using LorvaTor;
using LorvaTor.Audio;
using LorvaTor.Localization;
using LorvaTor.ScreenModule;
using System;
using System.Collections;
using System.Collections.Generic;
using TMPro;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class CardPreview : BaseCardPreview
{
    [Header("Card Selection")]
    [SerializeField] protected Image m_imgSelectionFrame;

    [Header("Card Effects")]
    [SerializeField]
    protected CardEffectController m_CardEffectController;
    [SerializeField]
    private CanvasGroup m_CardPreviewCanvasGroup;

    [Header("Card Actions")]
    [SerializeField]
    protected CardActionController m_CardActionController;

    [Header("Card Effects")]
    [SerializeField]
    protected CardEffectController m_CardImmediateEffectController;

    [Header("Tutorial")]
    [SerializeField]
    protected GameObject TutorialArrow;

    /// <summary>
    /// Tutorial pointers toward the select button and the expand action; ShowTutorialArrow picks
    /// between them by game phase.
    /// </summary>
    [SerializeField]
    private GameObject SelectCardCardArrow;
    [SerializeField]
    private GameObject ExpandCardCardArrow;

    [Header("Bottom Component Control")]
    [SerializeField, Tooltip("Container for all card effect items")]
    private RectTransform cardEffectContainer;
    [SerializeField, Tooltip("Container of the card effect container")]
    private RectTransform parentCardEffectContainer;
    [SerializeField]
    private GameObject m_CardActionEffectContainer;
    /// <summary>
    /// Shown by AdjustOverflow when the effect row is wider than its parent.
    /// </summary>
    [SerializeField]
    private GameObject m_Ellipsis;

    [SerializeField]
    private float m_AlphaValue = 0.35f;

    protected int m_TotalResourceObjects;

    /// <summary>
    /// Raised after the expanded card screen has been shown and initialized.
    /// </summary>
    public Action OnCardExpendClick;

    /// <summary>
    /// Hides the selection frame and localizes the select label first. If the tutorial step demands
    /// specific cards, whether this card is in SelectableCardIds alone decides the select button
    /// and all three arrows. The arrow coroutine then narrows which arrow stays on. The method ends
    /// by scheduling the overflow check.
    /// </summary>
    public override void OnInitialize()
    {
        m_imgSelectionFrame.enabled = false;
        m_TxtBtnSelect.text = LocalizationInterface.GetLocalizedText("Board/card_select");

        TutorialArrow.SetActive(false);

        if (TM_TutorialManager.Instance.IsTutorialActive())
        {
            var currentStep = TM_TutorialManager.Instance.CurrentTMTutorial.CurrentTMStep;

            if (currentStep.SpecificCardSelection && currentStep.SelectableCardIds.Count > 0)
            {
                var selectable = currentStep.SelectableCardIds.Contains(CardId);
                ShowSelectButton(selectable);
                TutorialArrow.SetActive(selectable);
                SelectCardCardArrow.SetActive(selectable);
                ExpandCardCardArrow.SetActive(selectable);

                if (selectable)
                {
                    // Started on GameManager, so the coroutine's lifetime follows that object
                    // rather than this card.
                    GameManager.Instance.StartCoroutine(ShowTutorialArrow());
                }
            }
        }

        CheckForOverflow();
    }

    /// <summary>
    /// Waits until end of frame, then checks the phase. In Action it shows the select arrow if
    /// GetScreen returns a SellPatentPopupScreen, and the expand arrow otherwise. Research always
    /// shows the select arrow. Other phases keep the arrows as they were set before.
    /// </summary>
    private IEnumerator ShowTutorialArrow()
    {
        yield return new WaitForEndOfFrame();
        var currentPhase = GameManager.Instance.Game.GameFlow.CurrentPhase;
        if (currentPhase == EStateMachine.Action)
        {
            var screen = ScreenManager.Instance.GetScreen(EScreen.SellPatentPopupScreen) as SellPatentPopupScreen;
            if (screen != null)
            {
                SelectCardCardArrow.SetActive(true);
                ExpandCardCardArrow.SetActive(false);
            }
            else
            {
                ExpandCardCardArrow.SetActive(true);
                SelectCardCardArrow.SetActive(false);
            }
        }
        else if (currentPhase == EStateMachine.Research)
        {
            SelectCardCardArrow.SetActive(true);
            ExpandCardCardArrow.SetActive(false);
        }
    }

    /// <summary>
    /// Tints the asterisk with the highlight color that the color bank defines for this card's
    /// color.
    /// </summary>
    protected override void UpdateCardVisual()
    {
        base.UpdateCardVisual();

        m_AsteriskIcon.color = GameManager.Instance.DataSet.ColorBank.GetCardColorDefinition(m_Card.Color).HighlightColor;
    }

    /// <summary>
    /// Cards are selectable unless in ViewOnly; during a specific-selection tutorial step, only
    /// listed cards are selectable. The deselect button is always hidden here, and the arrow
    /// coroutine is restarted for that tutorial case.
    /// </summary>
    protected override void HandleState(ECardState aState)
    {
        var game = GameManager.Instance.Game;

        var isCardAvailable = true;
        m_CardObject.SetActive(isCardAvailable);
        m_CardBackObject.SetActive(!isCardAvailable);

        if (!isCardAvailable)
            return;

        var isSelectable = aState != ECardState.ViewOnly;
        if (TM_TutorialManager.Instance.IsTutorialActive())
        {
            var currentStep = TM_TutorialManager.Instance.CurrentTMTutorial.CurrentTMStep;

            if (currentStep.SpecificCardSelection && currentStep.SelectableCardIds.Count > 0)
            {
                isSelectable = currentStep.SelectableCardIds.Contains(CardId);
                TutorialArrow.SetActive(isSelectable);

                GameManager.Instance.StartCoroutine(ShowTutorialArrow());
            }
        }

        ShowSelectButton(isSelectable);
        m_BtnDeselect.gameObject.SetActive(false);
        SetInteractable(isSelectable);

        // The TEST_Cards scene always gets full opacity, as does PlayerSetup. Elsewhere only the
        // four play states dim a card, and only when IsCardPlayable is false, e.g. to 0.35 with
        // the default m_AlphaValue.
        if (UnityEngine.SceneManagement.SceneManager.GetActiveScene().name != "TEST_Cards")
        {
            if (game.GameFlow.CurrentPhase == EStateMachine.PlayerSetup)
            {
                m_CardPreviewCanvasGroup.alpha = 1.0f;
            }
            else if (aState == ECardState.PlayCard ||
                     aState ==
                     ECardState.SelectAndPlayCardFromHandAction ||
                     aState == ECardState.PreludeCard ||
                     aState ==
                     ECardState.SelectAndPlayPreludeCardAction
            )
            {
                if (IsCardPlayable())
                    m_CardPreviewCanvasGroup.alpha = 1.0f;
                else
                    m_CardPreviewCanvasGroup.alpha = m_AlphaValue;
            }
            else
            {
                m_CardPreviewCanvasGroup.alpha = 1.0f;
            }
        }
        else
        {
            m_CardPreviewCanvasGroup.alpha = 1.0f;
        }
    }

    /// <summary>
    /// Only immediate effects are configured here; passive effects and actions go through
    /// ConfigurePassiveEffectsAndActions.
    /// </summary>
    protected override void ConfigureEffects()
    {
        m_CardImmediateEffectController.ConfigureEffects(m_Card.ImmediateEffects);
    }

    /// <summary>
    /// The action/effect container shows only for blue cards with at least one passive effect or
    /// action, so a red card with actions keeps it hidden. Passive effects are configured only when
    /// present, while actions are always passed on, even an empty list.
    /// </summary>
    protected override void ConfigurePassiveEffectsAndActions()
    {
        var conditionForActionEffectContainer = m_Card.Color == ECardColor.Blue &&
                                                (m_Card.PassiveEffects.Count > 0 || m_Card.Actions.Count > 0);

        m_CardActionEffectContainer.SetActive(conditionForActionEffectContainer);

        if (m_Card.PassiveEffects.Count > 0)
            m_CardEffectController.ConfigureEffects(m_Card.PassiveEffects);

        m_CardActionController.ConfigureActions(m_Card.Actions);
    }

    /// <summary>
    /// Forces a canvas layout rebuild, then defers the size check by a frame so the container's
    /// width has been set.
    /// </summary>
    private void CheckForOverflow()
    {
        Canvas.ForceUpdateCanvases();
        GameManager.Instance.StartCoroutine(AdjustOverflow());
    }

    /// <summary>
    /// Hides the ellipsis, waits a frame, then compares widths. A 320-wide effect row in a 280-wide
    /// parent is pinned left (x anchors and pivot 0) and shows the ellipsis; a row no wider than
    /// its parent is centered at 0.5. Only x values change; y anchors and pivot are kept.
    /// </summary>
    private IEnumerator AdjustOverflow()
    {
        m_Ellipsis.SetActive(false);
        yield return null; // Add to adjust after forcing update
        if (cardEffectContainer.sizeDelta.x > parentCardEffectContainer.sizeDelta.x)
        {

            // Show the ellipsis
            m_Ellipsis.SetActive(true);

            // Adjust Anchor Min
            cardEffectContainer.anchorMin = new Vector2(0, cardEffectContainer.anchorMin.y);

            // Adjust Anchor Max
            cardEffectContainer.anchorMax = new Vector2(0, cardEffectContainer.anchorMax.y);

            // Adjust Pivot
            cardEffectContainer.pivot = new Vector2(0, cardEffectContainer.pivot.y);
        }
        else
        {
            // Adjust Anchor Min
            cardEffectContainer.anchorMin = new Vector2(0.5f, cardEffectContainer.anchorMin.y);

            // Adjust Anchor Max
            cardEffectContainer.anchorMax = new Vector2(0.5f, cardEffectContainer.anchorMax.y);

            // Adjust Pivot
            cardEffectContainer.pivot = new Vector2(0.5f, cardEffectContainer.pivot.y);
        }
    }

    /// <summary>
    /// The requirement row is shown only when the card has requirements, and it is configured
    /// before it is activated.
    /// </summary>
    protected override void ConfigureRequirements()
    {
        if (m_Card.Requirements.Count > 0)
        {
            m_CardRequirementController.ConfigureRequirements(m_Card.Requirements);
            m_RequirementComponent.gameObject.SetActive(true);
        }
        else
        {
            m_RequirementComponent.gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// The selection frame stays on for ViewOnly cards even when they are not selected. In a
    /// specific-selection tutorial step, cards in SelectableCardIds or SelectedAvailableCardIds
    /// show deselect when selected and select when not. Other cards show neither button, and the
    /// early return skips the normal toggling.
    /// </summary>
    public override void SetSelected(bool aSelected)
    {
        m_imgSelectionFrame.enabled = aSelected || _CurrentState == ECardState.ViewOnly;

        if (TM_TutorialManager.Instance.IsTutorialActive())
        {
            var currentStep = TM_TutorialManager.Instance.CurrentTMTutorial.CurrentTMStep;

            if (currentStep.SpecificCardSelection && currentStep.SelectableCardIds.Count > 0)
            {
                var selectable = currentStep.SelectableCardIds.Contains(CardId) ||
                                 currentStep.SelectedAvailableCardIds.Contains(CardId);
                
                m_BtnDeselect.gameObject.SetActive(aSelected && selectable);
                ShowSelectButton(!aSelected && selectable);
                return;
            }
        }
        
        if (aSelected || _CurrentState == ECardState.ViewOnly)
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

    /// <summary>
    /// A selected draft card is dimmed to m_AlphaValue, and an unselected one is fully opaque.
    /// </summary>
    public override void HandleDraftCardSelected(bool aIsSelected)
    {
        m_CardPreviewCanvasGroup.alpha = aIsSelected ? m_AlphaValue : 1.0f;
    }

    /// <summary>
    /// Plays the select sound, then reports CardId to the selection callback if one is set.
    /// </summary>
    public override void OnSelectCard()
    {
        AudioInterface.PlaySound("SFX_SELECT_CARD");
        m_OnCardSelected?.Invoke(CardId);
    }

    /// <summary>
    /// Opens the expanded view through the HUD's screen manager and hands it this card's player,
    /// id, list, state, draft selections and play callback. The result of the as cast is used at
    /// once, so ShowScreen must return an ExpandPlayerCardsScreen for this screen id.
    /// </summary>
    private void ExpandCardToView()
    {
        (GameManager.Instance.Game.HUD.HUDScreenManager.ShowScreen(EScreen.ExpandPlayerCardsScreen) as ExpandPlayerCardsScreen)
            .Initialize(PlayerID, CardId, m_CardList, _CurrentState, m_DraftSelectedCardList, m_OnCardPlayed);
        AudioInterface.PlaySound("SFX_CARD_INSPECT");

        if(OnCardExpendClick != null)
        {
            OnCardExpendClick();
        }
    }

    /// <summary>
    /// During a specific-selection tutorial step, unlisted cards do nothing. Otherwise at most one
    /// of the view, selection or sell-patent screens is hidden, checked in that order, before the
    /// expanded view opens.
    /// </summary>
    public void CloseViewCards()
    {
        if (TM_TutorialManager.Instance.IsTutorialActive())
        {
            var currentStep = TM_TutorialManager.Instance.CurrentTMTutorial.CurrentTMStep;

            if (currentStep.SpecificCardSelection && currentStep.SelectableCardIds.Count > 0 &&
                !currentStep.SelectableCardIds.Contains(CardId))
                return;
        }

        if (ScreenManager.Instance.IsScreenShown(EScreen.ViewPlayerCardsScreen))
        {
            ScreenManager.Instance.HideScreen(EScreen.ViewPlayerCardsScreen);
        }
        else if (ScreenManager.Instance.IsScreenShown(EScreen.CardSelectionScreen))
        {
            ScreenManager.Instance.HideScreen(EScreen.CardSelectionScreen);
        }
        else if (ScreenManager.Instance.IsScreenShown(EScreen.SellPatentPopupScreen))
        {
            ScreenManager.Instance.HideScreen(EScreen.SellPatentPopupScreen);
        }

        ExpandCardToView();
    }
}
