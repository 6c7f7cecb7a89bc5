/*
 * Builds one corporation card from the data set entry for a corporation type and manages its
 * selection state. Initialize fills texts, tags, effects and actions, centres the card, and
 * switches between the full layout and the compact action-choice layout. It then syncs the
 * selected look with the local player's chosen corporation. Selection goes through
 * SelectCorporation, which acts only while the select button is visible and reports the type to
 * the callback given to Initialize. ConfigureActionChoices later shows the action-choice buttons
 * that Initialize hides.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using TMPro;
using LorvaTor.Localization;
using LorvaTor.Audio;
using LorvaTor.Pooling;

public class CorporationCard : MonoBehaviour
{
    // Properties
    public ECorporationType CorporationType { get; private set; }

    // Members
    [Header("Functionality")]
    [SerializeField]
    private Button m_BtnSelect;
    [SerializeField]
    private TextMeshProUGUI m_TxtSelect;
    [SerializeField]
    private Outline m_Outline;
    [SerializeField]
    private Image m_ImgBGSelected;
    [SerializeField]
    private Image m_CorporateEffectBG;
    /// <summary>
    /// Changed only while a tutorial step asks for specific corporations; otherwise its state is
    /// left as it was.
    /// </summary>
    [SerializeField]
    private GameObject TutorialArrows;

    [Header("Corporation UI")]
    [SerializeField]
    private TextMeshProUGUI m_TxtCorporationName;
    [SerializeField]
    private TextMeshProUGUI m_TxtFlavor;
    [SerializeField]
    private TextMeshProUGUI m_TxtStartingMoney;
    [SerializeField]
    private TextMeshProUGUI m_TxtEffectOrActionDescription;
    [SerializeField]
    private Image m_CorporateLogo;

    [Header("Tags")]
    [SerializeField]
    private GameObject m_CardTagPrefab;
    [SerializeField]
    private Transform m_TagComponent;

    [Header("Effects/Actions")]
    [SerializeField]
    private GameObject m_StartingEffectContainer;
    [SerializeField]
    private CardEffectController m_StartingEffectController;
    [SerializeField]
    private CardActionController m_ForcedActionController;
    [SerializeField]
    private GameObject m_EffectOrActionContainer;
    [SerializeField]
    private CardEffectController m_EffectController;
    [SerializeField]
    private CardActionController m_ActionController;

    [Header("Action Choice")]
    [SerializeField]
    private GameObject m_ActionChoiceContainer;
    /// <summary>
    /// Receives the same localized text as the effect description, for use in the compact choice
    /// layout.
    /// </summary>
    [SerializeField]
    private TextMeshProUGUI m_TxtActionChoice;

    [SerializeField]
    private CardActionChoiceController m_CardActionChoiceController;

    // Short-term Members
    private Action<ECorporationType> m_OnCardSelected;

    // Methods

    public void Initialize(ECorporationType aCorporationType, Action<ECorporationType> aOnCardSelectedAction = null, bool aChoiceActionMode = false)
    {
        // Looked up first, because every Configure step below reads from it.
        var corporationData = GameManager.Instance.DataSet.CorporationDataSet.GetDataInfoByCorporationType(aCorporationType);
        CorporationType = aCorporationType;
        // Stored before SetSelectionState below, which may invoke it.
        m_OnCardSelected = aOnCardSelectedAction;

        ConfigureVisual(corporationData);
        ConfigureTags(corporationData);
        ConfigureActionsAndEffects(corporationData);
        ConfigureCardActionPanel(corporationData);

        // Hidden after ConfigureCardActionPanel has set it up; only ConfigureActionChoices shows
        // it again.
        m_CardActionChoiceController.gameObject.SetActive(false);

        // Without a callback the button is hidden, which also makes SelectCorporation do nothing.
        m_BtnSelect.gameObject.SetActive(m_OnCardSelected != null);

        // The corporate effect background shows only in the full layout, and only for a real
        // corporation.
        m_CorporateEffectBG.gameObject.SetActive(!aChoiceActionMode && aCorporationType != ECorporationType.None);

        RectTransform rectTransform = GetComponent<RectTransform>();

        // Centre anchors and pivot with a zero offset place the card in the middle of its parent;
        // ConfigureChoiceActionVisual then adjusts position and scale.
        rectTransform.anchorMin = Vector2.one * 0.5f;
        rectTransform.anchorMax = Vector2.one * 0.5f;
        rectTransform.pivot = Vector2.one * 0.5f;
        rectTransform.anchoredPosition = Vector2.zero;

        ConfigureChoiceActionVisual(aChoiceActionMode);


        int playerId = GameManager.Instance.Game.GameInfo.GetMyPlayerLocalId();
        TM_PlayerBoardData myPlayer = GameManager.Instance.Game.GameData.GetPlayerBoardData(playerId);
        // Runs on every Initialize. A match selects the card and fires the callback if one was
        // given; otherwise DeselectCorporation resets the look and plays the confirm sound.
        SetSelectionState(myPlayer.Corporation == CorporationType);
        //This shows your tutorial arrow
        if (TM_TutorialManager.Instance.IsTutorialActive() == true)
        {
            var curStep = TM_TutorialManager.Instance.CurrentTMTutorial.CurrentTMStep;
            // Arrows are shown only on cards whose type the current step lists.
            if (curStep.SpecificCardSelection && curStep.SelectedCorporationCards.Count != 0)
            {
                bool tutStatus = curStep.SelectedCorporationCards.Contains(aCorporationType);
                TutorialArrows.SetActive(tutStatus);
            }
        }
    }

    private void ConfigureVisual(TM_CorporationDataInfo aCorporationDataInfo)
    {


        m_TxtCorporationName.text = LocalizationInterface.GetLocalizedText(aCorporationDataInfo.CorporationNameLocalizationId);
        m_TxtFlavor.text = LocalizationInterface.GetLocalizedText(aCorporationDataInfo.CorporationFlavorTextLocalizationID);
        m_TxtStartingMoney.text = LocalizationInterface.GetLocalizedText(aCorporationDataInfo.CorporationStartingMoneyLocalizationID);
        m_TxtEffectOrActionDescription.text = LocalizationInterface.GetLocalizedText(aCorporationDataInfo.CorporationEffectOrActionLocalizationID);
        // The choice-mode text reuses the effect/action description id.
        m_TxtActionChoice.text = LocalizationInterface.GetLocalizedText(aCorporationDataInfo.CorporationEffectOrActionLocalizationID);

        m_CorporateLogo.sprite = aCorporationDataInfo.CorporationCardLogo;
    }

    private void ConfigureTags(TM_CorporationDataInfo aCorporationInfo)
    {
        // With no tags, the tag row is hidden and no prefab is spawned.
        m_TagComponent.gameObject.SetActive(aCorporationInfo.Tags.Count > 0);
        if (aCorporationInfo.Tags.Count == 0) return;


        for (int i = 0; i < aCorporationInfo.Tags.Count; i++)
        {
            m_CardTagPrefab.PoolInstantiate(m_TagComponent, false, item =>
            {
                ConfigureTag(item, aCorporationInfo.Tags[i]);
            });
        }
    }

    /// <summary>
    /// Sets both the tag icon and its colour from the same tag type.
    /// </summary>
    private static void ConfigureTag(GameObject cardTagInstance, ETagType tagType)
    {
        var cardTag = cardTagInstance.GetComponent<CardTagUI>();

        cardTag.SetTag(tagType);
        cardTag.SetTagColor(tagType);
    }

    private void ConfigureActionsAndEffects(TM_CorporationDataInfo aCorporationInfo)
    {

        m_StartingEffectController.ConfigureEffects(aCorporationInfo.StartingEffects);

        // The forced action is wrapped in a list of at most one item, so the controller receives
        // an empty list when there is none.
        List<TM_CardAction> forcedAction = new List<TM_CardAction>(1);

        if(aCorporationInfo.ForcedAction != null)
        {
            forcedAction.Add(aCorporationInfo.ForcedAction);
        }
        m_ForcedActionController.ConfigureActions(forcedAction);

        // Thorgate shows only its first ReduceCost effect with a card-price discount. The loop
        // stops at that match, and an empty list is passed if none exists.
        if(aCorporationInfo.CorporationType == ECorporationType.Thorgate)
        {
            List<TM_CardEffect> reducedCostEffect = new List<TM_CardEffect>();
            for(int i = 0; i < aCorporationInfo.Effects.Count; i++)
            {
                if(aCorporationInfo.Effects[i].EffectType == ECardEffect.ReduceCost && 
                    (aCorporationInfo.Effects[i] as ReduceCostEffect).DiscountType == EDiscountType.CardPrice)
                {
                    reducedCostEffect.Add(aCorporationInfo.Effects[i]);
                    break;
                }
            }
            m_EffectController.ConfigureEffects(reducedCostEffect);
        }
        else if(aCorporationInfo.CorporationType == ECorporationType.TharsusRepublic)
        {
            List<TM_CardEffect> tharsusEffects = new List<TM_CardEffect>();
            // Tharsus Republic shows exactly its first two effects, so its data must hold at least
            // two.
            for (int i = 0; i < 2; i++)
            {
                tharsusEffects.Add(aCorporationInfo.Effects[i]);
            }
            m_EffectController.ConfigureEffects(tharsusEffects);
        }
        else
        {
            m_EffectController.ConfigureEffects(aCorporationInfo.Effects);
        }

        m_ActionController.ConfigureActions(aCorporationInfo.Actions);

        // Forces the layout to recompute now, so the card's size reflects the effects and actions
        // just added.
        LayoutRebuilder.ForceRebuildLayoutImmediate(GetComponent<RectTransform>());
    }

    private void ConfigureChoiceActionVisual(bool aChoiceActionMode = false)
    {
        RectTransform rectTransform = GetComponent<RectTransform>();

        m_TxtFlavor.gameObject.SetActive(!aChoiceActionMode);
        m_StartingEffectContainer.SetActive(!aChoiceActionMode);
        m_EffectOrActionContainer.SetActive(!aChoiceActionMode);
        m_ActionChoiceContainer.SetActive(aChoiceActionMode);

        // Choice mode shifts the card by (-100, 45) and enlarges it 1.4 times; normal mode resets
        // both.
        rectTransform.localPosition = aChoiceActionMode ? new Vector3(-100, 45, 0) : new Vector3(0, 0, 0);
        rectTransform.localScale = aChoiceActionMode ? new Vector3(1.4f, 1.4f, 1) : new Vector3(1, 1, 1);
    }

    /// <summary>
    /// Feeds the choice controller the choice actions of any action that raises lowest production,
    /// whether found directly or among a spend-for-resource action's resulting actions. Each match
    /// calls Initialize again, in action order.
    /// </summary>
    private void ConfigureCardActionPanel(TM_CorporationDataInfo aCorporationInfo)
    {
        if (aCorporationInfo.Actions.Count > 0)
        {
            for (int i = 0; i < aCorporationInfo.Actions.Count; i++)
            {
                var increaseLowestProductionAction = aCorporationInfo.Actions[i] as IncreaseLowestProductionAction;
                if (increaseLowestProductionAction != null)
                {
                    m_CardActionChoiceController.Initialize(increaseLowestProductionAction.ChoiceActions);
                }

                var spendForResource = aCorporationInfo.Actions[i] as SpendForResourceAction;

                if (spendForResource != null)
                {
                    for (int x = 0; x < spendForResource.ResultingActions.Count; x++)
                    {
                        var resultingAction = spendForResource.ResultingActions[x] as IncreaseLowestProductionAction;

                        if (resultingAction != null)
                        {
                            m_CardActionChoiceController.Initialize(resultingAction.ChoiceActions);
                        }
                    }
                }
            }
        }
    }

    /// <summary>
    /// Shows the choice buttons built from the given player actions and registers the callback the
    /// controller will use.
    /// </summary>
    public void ConfigureActionChoices(List<PlayerAction> aPlayerActions, Action<int> aCallback)
    {
        m_CardActionChoiceController.gameObject.SetActive(true);
        m_CardActionChoiceController.ConfigureButtonsWithPlayerActions(aPlayerActions);
        m_CardActionChoiceController.SetCallback(aCallback);
    }

    /// <summary>
    /// Restores the unselected look and re-enables the button. The confirm sound plays on each
    /// call, including the call made from Initialize.
    /// </summary>
    public void DeselectCorporation()
    {
        m_Outline.enabled = false;
        m_ImgBGSelected.enabled = false;
        m_BtnSelect.interactable = true;
        m_TxtSelect.text = LocalizationInterface.GetLocalizedText("Menus/Select");
        AudioInterface.PlaySound("SFX_MENU_CONFIRM", 1f, 0f, 0f, null);
    }

    public void SelectCorporation()
    {
        // Only a card with a visible select button can be selected, so a card built without a
        // callback stays unselected.
        if (!m_BtnSelect.gameObject.activeSelf)
            return;

        m_Outline.enabled = true;
        m_ImgBGSelected.enabled = true;
        // The button is made non-interactable so the card cannot be selected twice.
        m_BtnSelect.interactable = false;
        m_TxtSelect.text = LocalizationInterface.GetLocalizedText("Menus/Selected");
        // Reports the selection to the callback given to Initialize, if there is one.
        m_OnCardSelected?.Invoke(CorporationType);
    }

    public void SetSelectionState(bool aIsSelected)
    {
        if (aIsSelected)
        {
            SelectCorporation();
        }
        else
        {
            DeselectCorporation();
        }
    }

    public void ShowSelectionButton(bool aShow)
    {
        // Toggling the button also decides whether SelectCorporation takes effect.
        m_BtnSelect.gameObject.SetActive(aShow);
    }
}
