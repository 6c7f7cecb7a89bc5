/*
 * Shows one resource as an icon with an amount, plus an optional production background and a red
 * border that callers can toggle.
 */
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class BaseResourceUI : MonoBehaviour
{

    [SerializeField]
    protected CardResourceDataSet m_CardResourceDataSet;
    [SerializeField]
    protected Image m_ImgResource;
    [SerializeField]
    protected Image m_ImgProductionBg;
    [SerializeField]
    protected TextMeshProUGUI m_TxtAmount;
    [SerializeField]
    protected Image m_ImgRedBorder;

    /// <summary>
    /// The production background is optional, so a prefab without it still gets its icon and amount
    /// set.
    /// </summary>
    public virtual void SetResource(EResourceType aResourceType, bool aIsProduction, int aAmount)
    {
        m_ImgResource.sprite = m_CardResourceDataSet.GetResourceSpriteByResourceType(aResourceType);
        m_TxtAmount.text = aAmount.ToString();

        if (null != m_ImgProductionBg)
        {
            m_ImgProductionBg.enabled = aIsProduction;
        }
    }

    /// <summary>
    /// Changes only the icon and leaves the amount text as it was.
    /// </summary>
    public virtual void SetResource(EResourceType aResourceType)
    {
        m_ImgResource.sprite = m_CardResourceDataSet.GetResourceSpriteByResourceType(aResourceType);
    }

    public virtual void SetTextAmount(int aAmount)
    {
        m_TxtAmount.text = aAmount.ToString();
    }

    /// <summary>
    /// Toggles the whole border object, not just its image.
    /// </summary>
    public void SetRedBorderVisible(bool aVisible)
    {
        m_ImgRedBorder.gameObject.SetActive(aVisible);
    }
}
