/*
 * Shows one tag icon on a card, with an optional slot tint, a red outline and a tag color, looking
 * sprites and colors up through a CardResourceDataSet. When a value carries several tags, only one
 * icon is shown.
 */
using LorvaTor;
using System;
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class CardTagUI : MonoBehaviour
{
    [SerializeField]
    private CardResourceDataSet m_CardResourceDataSet;
    [SerializeField]
    private Image m_ImgTag;
    [SerializeField]
    private Image m_ImgTagSlot;
    [SerializeField]
    private Image m_ImgRedOutline;

    public void SetTagSlotColor(Color32 aColor)
    {
        // The slot image is optional; without it the tint is skipped.
        if (m_ImgTagSlot != null)
        {
            m_ImgTagSlot.color = aColor;
        }
    }

    public void ShowRedOutline(bool aShowRedOutline)
    {
        m_ImgRedOutline.enabled = aShowRedOutline;
    }

    public void SetTag(ETagType aTag)
    {
        m_ImgTag.sprite = m_CardResourceDataSet.GetTagSpriteByTagType(aTag);
    }

    public void SetTagWithMultipleTags(ETagType aTags)
    {
        IList values = Enum.GetValues(typeof(ETagType));

        for (var i = 0; i < values.Count; i++)
        {
            var currentTag = (ETagType)values[i];
            // Enum.GetValues returns the values sorted by value, so the first one that
            // HasOffsetFlag matches wins; if none matches, the sprite is left unchanged.
            if (BitMaskHelper.HasOffsetFlag(aTags, currentTag))
            {
                m_ImgTag.sprite = m_CardResourceDataSet.GetTagSpriteByTagType(currentTag);
                return;
            }
        }
    }

    public void SetTagColor(ETagType aTagType)
    {
        m_ImgTag.color = m_CardResourceDataSet.GetTagColorByTagType(aTagType);
    }
}
