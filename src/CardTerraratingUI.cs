/*
 * Shows a card's terraforming-rating icon with an optional count badge.
 */
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class CardTerraratingUI : MonoBehaviour
{
    [SerializeField]
    private TextMeshProUGUI m_TxtAmount;
    [SerializeField]
    private Image m_ImgResource;
    [SerializeField]
    private Image m_NumberContainer;

    public void SetAmount(int aAmount)
    {
        // Counts of 1 or less hide the number and badge and return the icon to this object. A
        // count of 3, for example, shows "3" and moves the icon into the badge, pinned at its
        // right-middle edge.
        var notOne = aAmount > 1;
        m_TxtAmount.gameObject.SetActive(notOne);
        m_NumberContainer.gameObject.SetActive(notOne);
        if(notOne)
        {
            m_TxtAmount.text = aAmount.ToString();
            m_ImgResource.transform.SetParent(m_NumberContainer.transform);

            var rectTransform = m_ImgResource.GetComponent<RectTransform>();
            rectTransform.anchorMin = new Vector2(1.0f, 0.5f);
            rectTransform.anchorMax = new Vector2(1.0f, 0.5f);
            rectTransform.anchoredPosition = Vector2.zero;
        }
        else
        {
            m_ImgResource.transform.SetParent(transform);
        }
    }
}
