/*
 * Shows the resource a ConvertResourceEffect converts by setting one image to that resource's
 * sprite from the resource data set. Any other effect type returns early and leaves the image as
 * it was.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Configures the UI for cards that have a <see cref="ConvertResourceEffect" />.
/// </summary>
public class ConvertProductionEffectUI : BaseCardEffectUI
{
    [Header("UI")]
    [SerializeField]
    Image m_ImgResourceToConvert;

    [SerializeField]
    CardResourceDataSet m_CardResourceDataSet;

    public override void ConfigureCardEffectUI(TM_CardEffect cardEffect)
    {
        ConvertResourceEffect convertResourceEffect = cardEffect as ConvertResourceEffect;
        if (convertResourceEffect == null)
        {
            return;
        }

        m_ImgResourceToConvert.sprite = m_CardResourceDataSet.GetResourceSpriteByResourceType(convertResourceEffect.ResourceToConvert);
    }
}
