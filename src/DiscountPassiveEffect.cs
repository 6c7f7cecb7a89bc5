/*
 * Gives a player a lasting cost discount, either on the price of cards with a tag or on one
 * standard project, and reports its worth to the AI. Each constructor sets the discount type,
 * quantity and target. Activation passes them to IncrementCardDiscount or
 * IncrementStandardProjectDiscount on the player's passive values. The AI value multiplies the
 * quantity by a per-tag or standard-project weight and by GenLeftMultiplier.
 */
using LorvaTor;
using System.Collections.Generic;
public class DiscountPassiveEffect : PlayerPassiveEffect
{
    //Instantiated when the card is played

    #region Data Variables
    private EDiscountType m_DiscountType;
    private int m_DiscountQuantity;
    private ETagType m_DiscountTag;
    private EStandardProject m_DiscountStandardProject;
    private readonly ReduceCostEffect m_EffectData;
    #endregion

    public DiscountPassiveEffect(int aPlayerID, TM_CardEffect aEffectData) : base(aPlayerID)
    {
        m_EffectData = aEffectData as ReduceCostEffect;
        m_DiscountType = m_EffectData.DiscountType;
        m_DiscountQuantity = m_EffectData.ReducedValue;

        // Only the field for the chosen discount type is filled; the other keeps its default
        // value.
        switch (m_DiscountType)
        {
            case EDiscountType.CardPrice:
                // When DiscountOnTag is false, the tag is stored as -1 cast to ETagType instead of
                // TagRequirement, and that value is what later reaches IncrementCardDiscount.
                m_DiscountTag = (ETagType)(m_EffectData.DiscountOnTag ? (int)m_EffectData.TagRequirement: -1);
                break;
            case EDiscountType.StandardProject:
                m_DiscountStandardProject = m_EffectData.StandardProjectType;
                break;
        }
    }

    /// <summary>
    /// This constructor and the next one leave m_EffectData unset. ActivatePassiveEffect and
    /// the AI value both use m_DiscountQuantity.
    /// </summary>
    public DiscountPassiveEffect(int aPlayerID, ETagType aTagType, int aDiscountQuantity ) : base(aPlayerID)
    {
        m_DiscountType = EDiscountType.CardPrice;
        m_DiscountQuantity = aDiscountQuantity;
        m_DiscountTag = aTagType;
    }
    
    public DiscountPassiveEffect(int aPlayerID, EStandardProject aStandardProjectType, int aDiscountQuantity) : base(aPlayerID)
    {      
        m_DiscountType = EDiscountType.StandardProject;
        m_DiscountQuantity = aDiscountQuantity;
        m_DiscountStandardProject = aStandardProjectType;
    }

    protected override float GetPassiveEffectCustomValue()
    {
        float newValue = 0;

        switch (m_DiscountType)
        {
            case EDiscountType.CardPrice:
                // For example, a discount of 2 with a tag weight of 1.5 and a multiplier of 3
                // gives 9.
                newValue += m_DiscountQuantity * m_PlayerBoardData.PlayerDynamicValues.GetResourceDiscountValueByTagType(m_DiscountTag) * m_PlayerBoardData.PlayerDynamicValues.GenLeftMultiplier;
                break;
            case EDiscountType.StandardProject:
                newValue += m_DiscountQuantity * m_PlayerBoardData.PlayerDynamicValues.DiscountStandardProject * m_PlayerBoardData.PlayerDynamicValues.GenLeftMultiplier;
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
    /// <summary>
    /// The discount lowers prices rather than giving income, so every action reports an empty set
    /// of resources.
    /// </summary>
    public override Dictionary<TM_ResourceData, int> GetResourcesForAction(PlayerAction action)
    {
        return new Dictionary<TM_ResourceData, int>();
    }

    #region Passive Effect Interaction
    /// <summary>
    /// Each branch reads only the fields its constructor set, so activation works the same for all
    /// three constructors.
    /// </summary>
    protected override void ActivatePassiveEffect()
    {
        switch (m_DiscountType)
        {
            case EDiscountType.CardPrice:
                HandleCardPriceDiscount(m_DiscountTag, m_DiscountQuantity);
                break;
            case EDiscountType.StandardProject:
                HandleStandardProjectDiscount(m_DiscountStandardProject, m_DiscountQuantity);
                break;
        }
    }

    private void HandleCardPriceDiscount(ETagType aTagType, int aDiscountValue)
    {
        m_PlayerBoardData.PassiveValues.IncrementCardDiscount(aTagType, aDiscountValue);
    }

    private void HandleStandardProjectDiscount(EStandardProject aStandardProjectType, int aDiscountValue)
    {
        m_PlayerBoardData.PassiveValues.IncrementStandardProjectDiscount(aStandardProjectType, aDiscountValue);
    }
    #endregion
}
