/*
 * Changes how a resource converts for one player once the card is active, and scores that change
 * for the AI. Steel and Titanium get Value added to ConversionModifiers. Plant and Heat get a
 * discount equal to the data set's base conversion quantity minus Value. The AI score is based on
 * the player's production of the resource, weighted by the Building or Space tag discount and
 * GenLeftMultiplier.
 */
using Eppy;
using LorvaTor;
public class ChangeConversionRatePassiveEffect : PlayerPassiveEffect
{
    //Instantiated when the card is played

    #region Data Variables
    private ChangeConversionRateEffect m_EffectData;

    #endregion

    public ChangeConversionRatePassiveEffect(int aPlayerID, TM_CardEffect aEffectData) : base(aPlayerID)
    {
        m_EffectData = aEffectData as ChangeConversionRateEffect;
    }

    protected override void ActivatePassiveEffect()
    {
        TM_PassiveValues passiveValues = m_PlayerBoardData.PassiveValues;

        if (m_EffectData.ResourceType == EResourceType.Steel || m_EffectData.ResourceType == EResourceType.Titanium)
        {
            passiveValues.ConversionModifiers[m_EffectData.ResourceType] += m_EffectData.Value;
        }
        else if (m_EffectData.ResourceType == EResourceType.Plant || m_EffectData.ResourceType == EResourceType.Heat)
        {
            // Value acts as the new quantity, so the discount added is the base minus Value. For
            // example, a base quantity of 8 and a Value of 7 add 1 to the discount.
            passiveValues.ConversionDiscounts[m_EffectData.ResourceType] += GameManager.Instance.DataSet.ConversionDataSet.GetConversionQuantityByResourceType(m_EffectData.ResourceType) - m_EffectData.Value;
        }
    }

    protected override float GetPassiveEffectCustomValue()
    {
        int value = m_PlayerBoardData.ResourceBank[m_EffectData.ResourceType].ProductionQuantity;

        // With no production of this resource the effect is worth nothing, so the weighting is
        // skipped.
        if (value == 0)
            return 0;

        float newValue = 0;

        // Only Steel and Titanium are scored, so Plant and Heat fall through and return 0.
        switch (m_EffectData.ResourceType)
        {
            case EResourceType.Steel:
                newValue += m_PlayerBoardData.PlayerDynamicValues.GetResourceDiscountValueByTagType(ETagType.Building) * value * m_PlayerBoardData.PlayerDynamicValues.GenLeftMultiplier;
                break;
            case EResourceType.Titanium:
                newValue += m_PlayerBoardData.PlayerDynamicValues.GetResourceDiscountValueByTagType(ETagType.Space) * value * m_PlayerBoardData.PlayerDynamicValues.GenLeftMultiplier;
                break;
        }
        return newValue;
    }

    protected override void InitializeData()
    {

    }
    protected override void AttachListeners()
    {
    }

    public override void DetachListeners()
    {
    }

}
