/*
 * Turns a card's requirement-change data into a lasting change on the player's passive values, and
 * gives the AI a value for it. The constructor keeps the card data. ActivatePassiveEffect adds
 * ValueModifier to GlobalRequirementsModifier, and GetPassiveEffectCustomValue reads
 * DiscountGlobalParameter from the player's dynamic values. Only the GlobalParameterValue
 * requirement is handled; any other kind changes nothing and scores 0.
 */
using Eppy;
using LorvaTor;

public class ChangeCardRequirementPassiveEffect : PlayerPassiveEffect
{
    //Instantiated when the card is played

    #region Data Variables
    private ChangeRequirementEffect m_EffectData;

    #endregion

    public ChangeCardRequirementPassiveEffect(int aPlayerID, TM_CardEffect aEffectData) : base(aPlayerID)
    {
        // The data must be a ChangeRequirementEffect, because both overrides read m_EffectData and
        // the as-cast gives null for any other type.
        m_EffectData = aEffectData as ChangeRequirementEffect;
    }

    protected override void ActivatePassiveEffect()
    {
        TM_PassiveValues passiveValues = m_PlayerBoardData.PassiveValues;

        switch (m_EffectData.RequirementToChange)
        {
            case ECardRequirement.GlobalParameterValue:
                passiveValues.GlobalRequirementsModifier += m_EffectData.ValueModifier;
                break;
        }
    }

    protected override float GetPassiveEffectCustomValue()
    {
        float newValue = 0;

        switch (m_EffectData.RequirementToChange)
        {
            case ECardRequirement.GlobalParameterValue:
                newValue += m_PlayerBoardData.PlayerDynamicValues.DiscountGlobalParameter;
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
