/*
 * Shows one resource icon with an amount, drawing production amounts in a separate text color.
 * MegaCredit amounts go into their own text with the icon kept under this object, while other
 * resources show a minus sign for negatives and, only when the absolute amount exceeds 1, a number
 * box with the icon moved inside it.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;

public class ResourceUI : BaseResourceUI
{
    [Header("Text Colors")]
    [SerializeField]
    private Color m_TxtColorDefault = Color.white;

    [SerializeField]
    private Color m_TxtColorProduction = Color.black;

    [Header("Text Components")]
    [SerializeField]
    private TextMeshProUGUI m_TxtAmountMegaCredits;

    [SerializeField]
    private TextMeshProUGUI m_TxtMinus;

    [SerializeField]
    private Image m_NumberContainer;

    /// <summary>
    /// Everything but the icon starts hidden until SetResource or SetTextAmount decides what to
    /// show.
    /// </summary>
    private void Awake()
    {
        m_TxtAmount.gameObject.SetActive(false);
        m_TxtMinus.gameObject.SetActive(false);
        m_TxtAmountMegaCredits.gameObject.SetActive(false);
        m_NumberContainer.gameObject.SetActive(false);
    }

    private void SetTextColor(bool aIsProduction)
    {
        m_TxtAmount.color = aIsProduction ? m_TxtColorProduction : m_TxtColorDefault;
        m_TxtMinus.color = aIsProduction ? m_TxtColorProduction : m_TxtColorDefault;
    }

    public override void SetTextAmount(int aAmount)
    {
        m_TxtMinus.gameObject.SetActive(aAmount < 0);
        int abs = Mathf.Abs(aAmount);
        // Amounts of -1, 0 and 1 show only the icon, plus the minus sign for -1; e.g. -3 shows the
        // minus, the number 3 and the box.
        bool isMoreThanOne = abs > 1;

        m_TxtAmount.gameObject.SetActive(isMoreThanOne);
        m_NumberContainer.gameObject.SetActive(isMoreThanOne);
        if (isMoreThanOne)
        {
            m_TxtAmount.text = abs.ToString();
            SetImageResourceInNumberContainer();
        }
        else
        {
            // Moves the icon back out of the number box in case an earlier, larger amount had put
            // it there.
            m_ImgResource.transform.SetParent(transform);
        }
    }

    private void SetImageResourceInNumberContainer()
    {
        m_ImgResource.transform.SetParent(m_NumberContainer.transform);
        RectTransform rectTransform = m_ImgResource.GetComponent<RectTransform>();
        // Anchors the icon to the middle of the box's right edge.
        rectTransform.anchorMin = new Vector2(1.0f, 0.5f);
        rectTransform.anchorMax = new Vector2(1.0f, 0.5f);
        rectTransform.anchoredPosition = Vector2.zero;
    }

    public override void SetResource(EResourceType aResourceType, bool aIsProduction, int aAmount)
    {
        m_ImgResource.sprite = m_CardResourceDataSet.GetResourceSpriteByResourceType(aResourceType);
        SetTextColor(aIsProduction);
        bool isMegaCredit = aResourceType == EResourceType.MegaCredit;
        m_TxtAmountMegaCredits.gameObject.SetActive(isMegaCredit);
        if (isMegaCredit)
        {
            m_TxtAmountMegaCredits.text = aAmount.ToString();
            m_TxtAmount.gameObject.SetActive(false);
            m_TxtMinus.gameObject.SetActive(false);
            m_NumberContainer.gameObject.SetActive(false);
            m_ImgResource.transform.SetParent(transform);
            return;
        }
        SetTextAmount(aAmount);
    }
}
