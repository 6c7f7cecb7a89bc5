/*
 * Abstract card view that looks up a card's data by id and fills in its artwork, colours, cost,
 * tags and victory-point badge, while subclasses supply effects, requirements, state handling and
 * selection. The short Initialize sets the ids, fetches the card data, paints the visuals and
 * tags, runs the subclass hooks for passive effects, effects and requirements, then shows victory
 * points and the asterisk. The long Initialize first stores the card list, the callbacks and the
 * draft list, then runs the short one, applies the starting state, and calls OnInitialize last.
 * During an active tutorial step that limits card choice, SelectCard, ShowSelectButton and
 * UpdateTutorialSelectableState each check the step's id lists.
 */
using System;
using System.Collections.Generic;
using LorvaTor.Localization;
using LorvaTor.Pooling;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public abstract class BaseCardPreview : MonoBehaviour
{
    [Header("Card UI")]
    [SerializeField]
    protected Image m_CardAsset;
    [SerializeField]
    protected TextMeshProUGUI m_TxtCardCost;
    [SerializeField]
    protected TextMeshProUGUI m_TxtCardName;
    [SerializeField]
    protected Image m_CardFrame;
    [SerializeField]
    protected Image m_ImgCardLines;
    [SerializeField]
    protected Image m_ImgNameContainer;

    [Header("Card Tags")]
    [SerializeField]
    protected GameObject m_CardTagPrefab;
    [SerializeField]
    protected Transform m_CardTagContainer;

    [Header("Requirements")]
    [SerializeField]
    protected GameObject m_RequirementComponent;
    [SerializeField]
    protected CardRequirementController m_CardRequirementController;

    [Header("Victory Points")]
    [SerializeField]
    protected GameObject m_VictoryPointComponent;
    [SerializeField]
    protected TextMeshProUGUI m_TxtVictoryPoints;

    [Header("Victory Points - Gain On Tag")]
    [SerializeField]
    protected GameObject m_GainOnTagComponent;
    [SerializeField]
    protected CardTagUI m_GainOnTagTagUI;

    [Header("Victory Points - On Tile Placed")]
    [SerializeField]
    protected GameObject m_OnTilePlacedComponent;
    [SerializeField]
    protected CardTileUI m_OnTilePlacedTileUI;
    [SerializeField]
    protected TextMeshProUGUI m_TxtOnTilePlacedAmount;

    [Header("Victory Points - Card Resources")]
    [SerializeField]
    protected GameObject m_CardResourceComponent;
    [SerializeField]
    protected CardResourceDataSet m_CardResourceDataSet;
    [SerializeField]
    protected Image m_ImgResource;
    [SerializeField]
    protected TextMeshProUGUI m_TxtCardResourceAmount;

    [Header("Victory Points - By Capital")]
    [SerializeField]
    protected GameObject m_ByCapitalComponent;

    [Header("Victory Points - By Commercial District")]
    [SerializeField]
    protected GameObject m_ByCommercialDistrictComponent;

    [Header("Victory Points - Must Have At Least X Resource")]
    [SerializeField]
    protected GameObject m_MustHaveAtLeastXResource;
    [SerializeField]
    protected Image m_ImgMustHaveResource;

    [Header("Card Selection")]
    [SerializeField]
    protected Button m_BtnSelect;
    [SerializeField]
    protected Button m_BtnDeselect;
    [SerializeField]
    protected Image m_ImgBtnSelect;
    [SerializeField]
    protected TextMeshProUGUI m_TxtBtnSelect;
    [SerializeField]
    protected TextMeshProUGUI m_TxtBtnDeselect;

    [Header("Asterisk")]
    [SerializeField]
    protected Image m_AsteriskIcon;

    [Header("Card and Card Back")]
    [SerializeField]
    protected GameObject m_CardObject;
    [SerializeField]
    protected GameObject m_CardBackObject;

    [Header("Discount")]
    [SerializeField]
    protected TextMeshProUGUI m_TxtCardCostWithoutDiscount;
    [SerializeField]
    protected GameObject m_BackgroundDiscount;

    [Header("Cost")]
    [SerializeField]
    protected GameObject m_BackgroundCardCost;

    /// <summary>
    /// Set by UpdateCardVisual and read by ConfigureCardTag; Initialize calls UpdateCardVisual
    /// before ConfigureCardTags so this already holds the card's colour when tag slots are
    /// coloured.
    /// </summary>
    protected Color32 m_CardColor;
    
    public int CardId { get; protected set; }
    /// <summary>
    /// A value of -1 makes UpdateCardVisual show the printed cost instead of the cost evaluated for
    /// this player.
    /// </summary>
    public int PlayerID { get; protected set; }
    public TM_CardData CardData => m_Card;
    protected TM_CardData m_Card;

    protected Action<int> m_OnCardSelected;
    protected Action<object[]> m_OnCardPlayed;
    /// <summary>
    /// Stays null unless the long Initialize supplies a list; SetCardList refills this same list
    /// object, so the caller that passed it sees the new contents.
    /// </summary>
    protected List<int> m_CardList;
    protected List<int> m_DraftSelectedCardList;
    
    /// <summary>
    /// Only SetState writes this, so it always matches the last state given to HandleState.
    /// </summary>
    protected ECardState _CurrentState;
    
    [Header("Animator")]
    [SerializeField]
    protected Animator cardAnimator;
    public Animator CardAnimator { get { return cardAnimator; } }
    
    public abstract void OnInitialize();
    protected abstract void HandleState(ECardState aState);
    protected abstract void ConfigureEffects();
    protected abstract void ConfigurePassiveEffectsAndActions();
    protected abstract void ConfigureRequirements();
    public abstract void SetSelected(bool aIsSelected);
    public abstract void HandleDraftCardSelected(bool aIsSelected);
    public abstract void OnSelectCard();
    
    /// <summary>
    /// The order matters: m_Card must be fetched before any step below reads it, and the subclass
    /// hooks run after the shared visuals and tags are in place.
    /// </summary>
    public void Initialize(int aPlayerID, int aCardId)
    {
        PlayerID = aPlayerID;
        CardId = aCardId;
        m_Card = GameManager.Instance.DataSet.GetCardById(CardId);
        
        UpdateCardVisual();
        ConfigureCardTags();
        
        ConfigurePassiveEffectsAndActions();
        ConfigureEffects();
        ConfigureRequirements();
        ConfigureVictoryPoints();
        
        ShowAsterisk(m_Card.ContainRulesExceptions);
    }

    /// <summary>
    /// The list and callbacks are stored before the short Initialize so that the subclass hooks it
    /// calls can already read them; OnInitialize runs only after the state is applied.
    /// </summary>
    public void Initialize(int aPlayerID, int aCardId, List<int> aCardList, ECardState aState, Action<int> aOnCardSelected = null, List<int> aDraftSelectedCardList = null, Action<object[]> aOnCardPlayed = null)
    {
        m_CardList = aCardList;
        m_OnCardSelected = aOnCardSelected;
        m_OnCardPlayed = aOnCardPlayed;
        m_DraftSelectedCardList = aDraftSelectedCardList;
        
        Initialize(aPlayerID, aCardId);
        SetState(aState);
        
        OnInitialize();
    }

    /// <summary>
    /// Replaces the ids in the shared list with the previews' ids, keeping the previews' order; an
    /// empty input leaves the list empty.
    /// </summary>
    public void SetCardList(List<CardPreview> aCardList)
    {
        m_CardList.Clear();
        for (int i = 0; i < aCardList.Count; i++)
        {
            m_CardList.Add(aCardList[i].CardId);
        }
    }
    
    public virtual void SetState(ECardState aState)
    {
        _CurrentState = aState;
        HandleState(_CurrentState);
    }

    /// <summary>
    /// When the tutorial restricts selection, a card whose id is in neither the already-selected
    /// list nor the selectable list is ignored. For example, with selectable ids {5, 8}, card 5
    /// goes through to OnSelectCard with its deselect button locked, while card 7 does nothing.
    /// </summary>
    public void SelectCard()
    {
        if (TM_TutorialManager.Instance.IsTutorialActive())
        {
            TM_TutorialStep step = TM_TutorialManager.Instance.CurrentTMTutorial.CurrentTMStep;
            if (step.SpecificCardSelection && step.SelectableCardIds.Count != 0)
            {
                if (!step.SelectedAvailableCardIds.Contains(CardId) && !step.SelectableCardIds.Contains(CardId))
                {
                    return;
                }
                // Locks deselection so a card picked under tutorial rules cannot be taken back.
                m_BtnDeselect.interactable = false;
            }
        }

        OnSelectCard();
    }

    public virtual void SetInteractable(bool isInteractable)
    {
        m_BtnSelect.interactable = isInteractable;
        m_BtnDeselect.interactable = isInteractable;
    }

    /// <summary>
    /// In a restricted tutorial step the button is shown only if it was asked for and this card is
    /// one of the selectable ids; otherwise aShow applies unchanged.
    /// </summary>
    public void ShowSelectButton(bool aShow)
    {
        if (TM_TutorialManager.Instance.IsTutorialActive())
        {
            TM_TutorialStep step = TM_TutorialManager.Instance.CurrentTMTutorial.CurrentTMStep;
            if (step.SpecificCardSelection && step.SelectableCardIds.Count != 0)
            {
                m_BtnSelect.gameObject.SetActive(aShow && step.SelectableCardIds.Contains(CardId));
                return;
            }
        }
        m_BtnSelect.gameObject.SetActive(aShow);

    }
    
    /// <summary>
    /// Switches the select button's label between the kept and select texts before the subclass
    /// reacts to the draft choice.
    /// </summary>
    public void SetDraftCardSelected(bool aIsSelected)
    {
        m_TxtBtnSelect.text = aIsSelected ? LocalizationInterface.GetLocalizedText("Menus/Kept") : LocalizationInterface.GetLocalizedText("Board/card_select");
        HandleDraftCardSelected(aIsSelected);
    }

    public void ShowAsterisk(bool aShow)
    {
        m_AsteriskIcon.gameObject.SetActive(aShow);
    }
    
    /// <summary>
    /// This can only keep or hide the select button: it passes the button's current active flag
    /// ANDed with membership, so a hidden button stays hidden.
    /// </summary>
    public virtual void UpdateTutorialSelectableState()
    {
        if (TM_TutorialManager.Instance.IsTutorialActive())
        {
            TM_TutorialStep step = TM_TutorialManager.Instance.CurrentTMTutorial.CurrentTMStep;
            if (step.SpecificCardSelection && step.SelectableCardIds.Count != 0)
            {
                ShowSelectButton(m_BtnSelect.gameObject.activeSelf && step.SelectableCardIds.Contains(CardId));
            }
        }
    }
    
    /// <summary>
    /// Asks the pool for one tag instance per entry in the card's tag list, parented under the tag
    /// container.
    /// </summary>
    private void ConfigureCardTags()
    {
        for (int i = 0; i < m_Card.Tags.Count; i++)
        {
            PoolExtensions.PoolInstantiate(m_CardTagPrefab, m_CardTagContainer, false, (GameObject item) =>
            {
                ConfigureCardTag(item, m_Card.Tags[i]);
            });
        }
    }

    /// <summary>
    /// Each tag icon gets the tag's own colour, and its slot gets the card colour set by
    /// UpdateCardVisual.
    /// </summary>
    protected virtual void ConfigureCardTag(GameObject cardTagInstance, ETagType tagType)
    {
        CardTagUI cardTag = cardTagInstance.GetComponent<CardTagUI>();
        cardTag.SetTag(tagType);
        cardTag.SetTagColor(tagType);
        cardTag.SetTagSlotColor(m_CardColor);
    }

    /// <summary>
    /// Prelude cards hide both the cost and the discount backgrounds; the other cards show a cost
    /// and, when it differs from the printed one, a discount badge. The null checks let a preview
    /// that lacks these optional objects still work.
    /// </summary>
    protected virtual void UpdateCardVisual()
    {
        m_CardColor = GameManager.Instance.DataSet.ColorBank.GetCardColorDefinition(m_Card.Color).MainColor;
        m_CardFrame.color = m_CardColor;
        m_ImgCardLines.color = m_CardColor;
        m_ImgNameContainer.color = m_CardColor;

        m_TxtCardName.text = m_Card.GetLocalizedName(false);
        
        if (m_Card.IsPreludeCard)
        {
            if (m_BackgroundCardCost != null)
            {
                m_BackgroundCardCost.SetActive(false);
            }
            if (m_BackgroundDiscount != null)
            {
                m_BackgroundDiscount.SetActive(false);
            }
        }
        else
        {
            if (m_BackgroundCardCost != null)
            {
                m_BackgroundCardCost.SetActive(true);
            }
            // Example: a printed cost of 20 and an evaluated cost of 17 for this player show 17,
            // with the discount badge and 20 as the undiscounted price.
            int baseCardCost = m_Card.Cost;
            int localCardCost = ActionCostEvaluator.GetCardCost(PlayerID, m_Card.CardId);
            m_TxtCardCost.text = PlayerID == -1 ? baseCardCost.ToString() : localCardCost.ToString();
            
            // The comparison uses the evaluated cost even when PlayerID is -1 and the printed cost
            // is the one displayed.
            if(baseCardCost != localCardCost)
            {
                if (m_BackgroundDiscount != null)
                {
                    m_BackgroundDiscount.SetActive(true);
                }
                if (m_TxtCardCostWithoutDiscount != null)
                {
                    m_TxtCardCostWithoutDiscount.text = baseCardCost.ToString();
                }
            }
            else if (m_BackgroundDiscount != null)
            {
                m_BackgroundDiscount.SetActive(false);
            }
        }
        

        m_CardAsset.sprite = m_Card.Image;
    }

    /// <summary>
    /// Hides the whole block when the card has no victory-point effect; otherwise it writes the
    /// value, hides every sub-badge, then turns on only the one that matches the effect kind. An
    /// unlisted kind leaves just the value showing.
    /// </summary>
    protected void ConfigureVictoryPoints()
    {
        IncreaseVictoryPointEffect vpEffect = m_Card.VictoryPointEffect;

        bool showVpInfo = vpEffect != null;
        m_VictoryPointComponent.SetActive(showVpInfo);
        if (!showVpInfo)
        {
            return;
        }

        m_TxtVictoryPoints.text = vpEffect.Value.ToString();

        m_GainOnTagComponent.SetActive(false);
        m_OnTilePlacedComponent.SetActive(false);
        m_TxtOnTilePlacedAmount.gameObject.SetActive(false);
        m_CardResourceComponent.SetActive(false);
        m_TxtCardResourceAmount.gameObject.SetActive(false);
        m_ByCapitalComponent.SetActive(false);
        m_ByCommercialDistrictComponent.SetActive(false);
        m_MustHaveAtLeastXResource.SetActive(false);

        switch (vpEffect.VPEffect)
        {
            case ECardVPEffect.ByTag:
                m_GainOnTagComponent.SetActive(true);
                m_GainOnTagTagUI.SetTag(vpEffect.TagType);
                break;
            case ECardVPEffect.ByTileType:
                m_OnTilePlacedComponent.SetActive(true);
                m_OnTilePlacedTileUI.SetTile(vpEffect.TileType);

                // The amount appears only above 1: a TileAmount of 1 shows the tile icon alone,
                // and 3 shows the icon with "3".
                bool showAmount = vpEffect.TileAmount > 1;
                m_TxtOnTilePlacedAmount.gameObject.SetActive(showAmount);
                if (showAmount)
                {
                    m_TxtOnTilePlacedAmount.text = vpEffect.TileAmount.ToString();
                }
                break;
            case ECardVPEffect.ByCardResource:
                m_CardResourceComponent.SetActive(true);

                // The resource icon comes from the resource the card holds, not from the effect.
                m_ImgResource.sprite = m_CardResourceDataSet.GetResourceSpriteByResourceType(m_Card.HeldResource);

                // As with tiles, an amount of 1 is implied by the icon and only larger amounts are
                // written.
                bool showCardResourceAmount = vpEffect.CardResourceAmount > 1;
                m_TxtCardResourceAmount.gameObject.SetActive(showCardResourceAmount);

                if (showCardResourceAmount)
                {
                    m_TxtCardResourceAmount.text = vpEffect.CardResourceAmount.ToString();
                }
                break;
            case ECardVPEffect.ByCapital:
                m_ByCapitalComponent.SetActive(true);
                break;
            case ECardVPEffect.ByCommercialDistrict:
                m_ByCommercialDistrictComponent.SetActive(true);
                break;
            case ECardVPEffect.MustHaveAtLeastXResourcesOnCard:
                m_MustHaveAtLeastXResource.SetActive(true);
                m_ImgMustHaveResource.sprite = m_CardResourceDataSet.GetResourceSpriteByResourceType(m_Card.HeldResource);
                break;
            default:
                break;
        }
    }

    /// <summary>
    /// Turns off both buttons and disables every tooltip trigger under this preview, so the card
    /// becomes display-only.
    /// </summary>
    public virtual void HideInteractives()
    {
        SetInteractable(false);
        ShowSelectButton(false);
        m_BtnDeselect.gameObject.SetActive(false);
        TooltipTrigger[] tooltipTriggers = GetComponentsInChildren<TooltipTrigger>();
        foreach (TooltipTrigger tooltipTrigger in tooltipTriggers)
        {
            tooltipTrigger.enabled = false;
        }
    }

    /// <summary>
    /// A prelude card needs only its player action to be playable. Any other card also needs all
    /// its requirements met and the current player to have at least one action left, so with
    /// NbActionsLeft at 0 it returns false.
    /// </summary>
    protected virtual bool IsCardPlayable()
    {
        CardPlayerAction cardPlayerAction = GameManager.Instance.Game.GameData.GetPlayerBoardData(PlayerID).PlayerActionBank.GetCardPlayerAction(m_Card.CardId);

        if (m_Card.IsPreludeCard)
        {
            return cardPlayerAction.CanPlayAction(false);
        }
        else
        {
            return m_Card.ValidateAllRequirements() && cardPlayerAction.CanPlayAction(false) && GameManager.Instance.Game.GameInfo.CurrentPlayer.NbActionsLeft > 0;
        }
    }
}
