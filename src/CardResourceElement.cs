/*
 * Displays one card's stored resource, or a cardless placeholder row, with its icon, amount and
 * protection mark, and lets a parent screen preview a gain or loss on it. Parents call Initialize
 * first and then drive highlighting through HighlightWithQuantity; clicks go back through the
 * supplied callback with the card id. Hovering starts a delayed tooltip. A hover-selection flag
 * and a quantity-preview flag are combined, so either one alone keeps the highlight frame on.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using System.Collections;
using TMPro;
using System;

public class CardResourceElement : MonoBehaviour, IPointerEnterHandler, IPointerExitHandler
{
    [Header("UI Elements")]
    [SerializeField] TextMeshProUGUI m_TxtCardID;
    [SerializeField] Transform m_ContentContainer;
    [SerializeField] CardResourceDataSet m_CardResourceDataSet;
    [SerializeField] Image m_ImgResource;
    [SerializeField] TextMeshProUGUI m_TxtResourceAmount;
    [SerializeField] GameObject m_iconProtected;
    public int CardID { get; private set; }

    public EResourceType ResourceType { get; private set; }

    public int DefaultAmount { get; private set; }

    [Header("Highlighting")]
    [SerializeField] GameObject m_Highlight;

    [Header("Loss or Gain of Resources")]
    [SerializeField] GameObject m_PanelQuantityAdded;
    [SerializeField] TextMeshProUGUI m_TxtQuantityAdded;

    /// <summary>
    /// Click target. When it is null, IsInteractable reports false and OnClick does nothing.
    /// </summary>
    Action<int> m_Callback;
    /// <summary>
    /// Amount taken from the tuple at initialization; every highlight change redraws the amount
    /// text from this value.
    /// </summary>
    int m_DefaultAmount;

    CardInfoTooltipPanel m_TooltipPanel;

    bool m_HighlightedWithQuantity;
    bool m_HighlightedOnSelection;

    [Header("Animation")]
    [Tooltip("The delay in seconds before the tooltip appears after hovering, or pressing the trigger.")]
    [SerializeField] float m_TooltipDelay = 0.5f;
    /// <summary>
    /// Pending delayed-tooltip coroutine, or null once it has run or been stopped; OnPointerExit
    /// uses this to tell whether the tooltip was ever shown.
    /// </summary>
    Coroutine m_ShowTooltipCoroutine;

    #region Initialization

    /// <summary>
    /// Initialize a CardResourceElement to display information about its associated Card
    /// </summary>
    public void Initialize(int aCardID, Eppy.TupleLH<EResourceType, int> aResourceTuple, System.Action<int> aCallback = null, CardInfoTooltipPanel aTooltipPanel = null, bool selectable = true, bool isProtected = false)
    {
        CardID = aCardID;

        // A card id of -1 marks a placeholder row with no card: the name is blank and the resource
        // type comes from the tuple, whereas real cards take it from the card's held resource.
        if (aCardID == -1)
        {
            m_TxtCardID.text = "";
            ResourceType = aResourceTuple.Item1;
        } else
        {
            TM_CardData cardData = GameManager.Instance.DataSet.CardDataSet.GetCardById(aCardID);
            m_TxtCardID.text = cardData.GetLocalizedName();
            ResourceType = cardData.HeldResource;
        }

        m_ImgResource.sprite = m_CardResourceDataSet.GetResourceSpriteByResourceType(ResourceType);

        m_TxtResourceAmount.text = aResourceTuple.Item2.ToString();
        m_DefaultAmount = aResourceTuple.Item2;
        HighlightWithQuantity(false, 0);
        m_Callback = aCallback;
        m_TooltipPanel = aTooltipPanel;
        
        if (m_iconProtected) {
            m_iconProtected.SetActive(isProtected);
        }

        var canvasGroup = gameObject.GetComponent<CanvasGroup>();
        var btn = GetComponent<Button>();

        // Selectable controls only the button, the canvas group and the dimming (alpha 0.7 when
        // off); it is independent of whether a callback was given.
        if (selectable) {
            btn.interactable = true;
            canvasGroup.interactable = true;
            canvasGroup.alpha = 1f;
        } else {            
            btn.interactable = false;
            canvasGroup.interactable = false;
            canvasGroup.alpha = 0.7f;
        }
    }

    #endregion

    #region UI Utilities

    public bool IsInteractable()
    {
        return m_Callback != null;
    }

    public void HighlightWithQuantity(bool aHighlight, int aQuantityAdded = 0)
    {
        m_HighlightedWithQuantity = aHighlight;
        UpdateHighlight();

        if (aHighlight)
        {
            // A loss larger than the stock is clamped: with 2 held and -3 requested, the amount
            // shows 0 and the badge shows -2; with 5 held and +2, the amount stays 5 and the badge
            // shows +2.
            if(aQuantityAdded < 0 && m_DefaultAmount < -aQuantityAdded)
            {
                m_TxtResourceAmount.text = "0";
                SetQuantityAdded(-m_DefaultAmount);
            } else
            {
                m_TxtResourceAmount.text = (m_DefaultAmount).ToString();
                SetQuantityAdded(aQuantityAdded);
            }
        }
        else
        {
            m_TxtResourceAmount.text = m_DefaultAmount.ToString();
            HideQuantityAdded();
        }
    }

    void UpdateSelection(bool aIsSelected)
    {
        if (m_TooltipPanel != null)
        {
            if (aIsSelected)
            {
                m_TooltipPanel.Initialize(CardID, CardInfoTooltipPanel.ECardInfoTooltipMode.Resource);
            }

            m_TooltipPanel.ShowPanel(aIsSelected);
        }

        m_HighlightedOnSelection = aIsSelected;
        UpdateHighlight();
    }

    void UpdateHighlight()
    {
        SetHighlight(m_HighlightedOnSelection || m_HighlightedWithQuantity);
    }

    IEnumerator SelectAfterDelay()
    {
        yield return new WaitForSeconds(m_TooltipDelay);
        UpdateSelection(true);

        m_ShowTooltipCoroutine = null;
    }

    void SetHighlight(bool aHighlight)
    {
        m_Highlight.SetActive(aHighlight);
    }

    void SetQuantityAdded(int aQuantity)
    {
        m_PanelQuantityAdded.gameObject.SetActive(true);

        string quantityStr = "";
        // Only positive values get a plus sign; zero shows as 0 and negatives keep their own
        // minus.
        if (aQuantity > 0)
        {
            quantityStr = "+";
        }

        quantityStr += aQuantity.ToString();
        m_TxtQuantityAdded.text = quantityStr;
    }

    void HideQuantityAdded()
    {
        m_PanelQuantityAdded.gameObject.SetActive(false);
    }

    #endregion

    #region IButtonCallback

    public void OnClick()
    {
        if (m_Callback != null)
        {
            m_Callback(CardID);
        }
    }

    #endregion

    #region Toggle Selection

    public void OnPointerEnter(PointerEventData aEventData)
    {
        m_ShowTooltipCoroutine = StartCoroutine(SelectAfterDelay());
    }

    public void OnPointerExit(PointerEventData aEventData)
    {
        // If the delay has not elapsed, the tooltip was never shown, so stopping the coroutine is
        // enough; otherwise the tooltip and the hover highlight are cleared.
        if (m_ShowTooltipCoroutine != null)
        {
            StopCoroutine(m_ShowTooltipCoroutine);
            m_ShowTooltipCoroutine = null;
        } else
        {
            UpdateSelection(false);
        }
    }

    #endregion
}
