/*
 * Displays a changed conversion rate in one of two layouts: for plants, a resource icon and amount
 * beside a greenery tile; for any other resource, the resource icon beside a megacredit amount.
 * The visibility of both layouts is set first, and then only the shown layout's text is updated.
 */
using UnityEngine;
using TMPro;
using UnityEngine.UI;
using LorvaTor;

public class ChangeConversionRateEffectUI : BaseCardEffectUI
{
    // Components
    [SerializeField] TextMeshProUGUI m_TxtResourceAmount;
    [SerializeField] Image m_ImgResource;
    [SerializeField] CardResourceDataSet m_CardResourceDataSet;

    // Mc conversion rate
    [SerializeField] TextMeshProUGUI m_TxtMegaCreditAmount;
    [SerializeField] GameObject m_MegaCreditComponent;
    [SerializeField] Image m_ImgTile;

    //Methods
    public override void ConfigureCardEffectUI(TM_CardEffect cardEffect)
    {
        var conversionRateEffect = cardEffect as ChangeConversionRateEffect;
        if (conversionRateEffect == null)
            return;

        //Plant conversion rate
        bool isPlantConversionType = conversionRateEffect.ResourceType == EResourceType.Plant;

        // Each layout's objects are toggled as opposite pairs, so exactly one layout is visible
        // after this call.
        m_ImgTile.gameObject.SetActive(isPlantConversionType);
        m_TxtResourceAmount.gameObject.SetActive(isPlantConversionType);

        //Mc conversion rate
        m_TxtMegaCreditAmount.gameObject.SetActive(!isPlantConversionType);
        m_MegaCreditComponent.gameObject.SetActive(!isPlantConversionType);

        if (isPlantConversionType)
        {
            m_ImgResource.sprite = m_CardResourceDataSet.GetResourceSpriteByResourceType(conversionRateEffect.ResourceType);
            // The tile sprite is always the greenery tile here; it is not read from the effect.
            m_ImgTile.sprite = m_CardResourceDataSet.GetTileSpriteByTileType(EGridTileType.Greenery);

            m_TxtResourceAmount.text = conversionRateEffect.Value.ToString();
        }
        else
        {
            // The resource sprite is set in both branches, and only the text that receives Value
            // differs: a rate of 7 shows "7" in whichever amount text is active.
            m_ImgResource.sprite = m_CardResourceDataSet.GetResourceSpriteByResourceType(conversionRateEffect.ResourceType);

            m_TxtMegaCreditAmount.text = conversionRateEffect.Value.ToString();
        }
    }
}
