/*
 * Lets the owner pay with heat once the card is active, by setting CanPayWithHeat on the player's
 * passive values. No events are listened for, the AI value is 0, and every action reports an empty
 * set of resources.
 */
using System.Collections.Generic;

public class PayWithHeatPassiveEffect : PlayerPassiveEffect
{
    //Instantiated when the card is played

    #region Data Variables
    private ConvertResourceEffect m_EffectData;
    #endregion

    public PayWithHeatPassiveEffect(int aPlayerID, TM_CardEffect aEffectData) : base(aPlayerID)
    {
    
    }

    protected override void ActivatePassiveEffect()
    {
        m_PlayerBoardData.PassiveValues.CanPayWithHeat = true;
    }

    public override Dictionary<TM_ResourceData, int> GetResourcesForAction(PlayerAction action)
    {
        return new Dictionary<TM_ResourceData, int>();
    }

    protected override float GetPassiveEffectCustomValue()
    {
        return 0;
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
