/*
 * Gives the owner 3 MegaCredits each time they buy a standard project other than SellPatents. The
 * purchase listener filters by buyer and project type, then calls TriggerEffect, and activation
 * queues the MegaCredit increase. m_GainQuantity is set only when activation runs, so the AI value
 * and the resource preview use 0 before that.
 */
using Eppy;
using LorvaTor;
using System.Collections.Generic;
public class GainOnStandardProjectPassiveEffect : PlayerPassiveEffect
{
    private int m_GainQuantity;

    public GainOnStandardProjectPassiveEffect(int aPlayerID) : base(aPlayerID)
    {
   
    }

    protected override void ActivatePassiveEffect()
    {
        m_GainQuantity = 3;
        AddPlayerAction(new IncreaseResourcePlayerAction(PlayerID, EResourceType.MegaCredit, false, m_GainQuantity));

    }

	public void OnStandardProjectPurchased(EStandardProject aProjectType, int aPlayerWhoPurchasedID)
    {
        // Another player's purchase, or a SellPatents purchase, never triggers.
        if (PlayerID != aPlayerWhoPurchasedID || aProjectType == EStandardProject.SellPatents)
            return;

        TriggerEffect();
    }

    protected override float GetPassiveEffectCustomValue()
    {
        // This is the standard-project bonus weight times the gain times GenLeftMultiplier, so it
        // is 0 until activation has set m_GainQuantity.
        return m_PlayerBoardData.PlayerDynamicValues.BonusOnStandardProject * m_GainQuantity * m_PlayerBoardData.PlayerDynamicValues.GenLeftMultiplier;
    }
    protected override void InitializeData() { }
    protected override void AttachListeners()
    {
        StandardProjectPlayerAction.OnStandardProjectPurchased += OnStandardProjectPurchased;
    }
    public override void DetachListeners()
    {
        StandardProjectPlayerAction.OnStandardProjectPurchased -= OnStandardProjectPurchased;
    }
    public override Dictionary<TM_ResourceData, int> GetResourcesForAction(PlayerAction action)
    {
        Dictionary<TM_ResourceData, int> resourcesGained = new Dictionary<TM_ResourceData, int>();
        TM_ResourceData megaCredits = new TM_ResourceData()
        {
            IsProduction = false,
            ResourceType = EResourceType.MegaCredit
        };

        // The dictionary was just created and is empty, so the MegaCredit entry is always added
        // with m_GainQuantity.
        if (resourcesGained.ContainsKey(megaCredits))
        {
            resourcesGained[megaCredits] += m_GainQuantity;
        }
        else
        {
            resourcesGained.Add(megaCredits, m_GainQuantity);
        }

        return resourcesGained;
    }
}
