/*
 * Shows one resource type as an icon, looked up in the card resource data set, with its amount as
 * text; Initialize sets both.
 */
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class HUD_PlayerTabResourceElement : MonoBehaviour
{
    [SerializeField]
    CardResourceDataSet m_CardResourceDataSet;
    [SerializeField]
    Image m_ImgResource;
    [SerializeField]
    TextMeshProUGUI m_TxtResourceAmount;

    public void Initialize(EResourceType aResourceType, int aAmount)
    {
        m_ImgResource.sprite = m_CardResourceDataSet.GetResourceSpriteByResourceType(aResourceType);
        m_TxtResourceAmount.text = aAmount.ToString();
    }
}
