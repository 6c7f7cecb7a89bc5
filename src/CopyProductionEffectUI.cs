/*
 * Shows the tag a CopyProductionEffect refers to by setting one image to that tag's sprite from
 * the resource data set. Any other effect type returns early and changes nothing.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Configures the UI for cards that have a <see cref="CopyProductionEffect" />.
/// </summary>
public class CopyProductionEffectUI : BaseCardEffectUI
{
    [Header("UI")]
    [SerializeField]
    Image m_ImgTag;

    [SerializeField]
    CardResourceDataSet m_CardResourceDataSet;

    public override void ConfigureCardEffectUI(TM_CardEffect cardEffect)
    {
        CopyProductionEffect copyProductionEffect = cardEffect as CopyProductionEffect;
        if (copyProductionEffect == null)
        {
            return;
        }

        m_ImgTag.sprite = m_CardResourceDataSet.GetTagSpriteByTagType(copyProductionEffect.TagType);
    }
}
