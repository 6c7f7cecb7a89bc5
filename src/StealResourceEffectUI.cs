/*
 * Shows a StealResourceEffect as a single pooled resource icon under the container. It also shows
 * an optional production background, and a steal label only when the stolen resource is kept. The
 * helper's pool callback sets the resource, production flag, amount and red border on the icon.
 */
using LorvaTor;
using LorvaTor.Pooling;
using UnityEngine;

/// <summary>
/// Configures the UI for cards that have a <see cref="StealResourceEffect" />.
/// </summary>
public class StealResourceEffectUI : BaseCardEffectUI
{
    [Header("Prefabs")]
    [SerializeField]
    private GameObject m_CardResourcePrefab;

    [Header("Production Resource")] 
    [SerializeField]
    private GameObject m_ProductionBackgroundObject;
    
    [Header("UI")]
    [SerializeField]
    private Transform m_Container;
    [SerializeField]
    private TMPro.TextMeshProUGUI m_TxtSteal;

    
    public override void ConfigureCardEffectUI(TM_CardEffect cardEffect)
    {
        StealResourceEffect stealResourceEffect = cardEffect as StealResourceEffect;
        if (stealResourceEffect == null)
        {
            return;
        }
        
        // The production background may be left unassigned; when assigned, it is visible only for
        // production steals.
        if (null != m_ProductionBackgroundObject)
        {
            m_ProductionBackgroundObject.SetActive(stealResourceEffect.IsResourceProduction);
        }
        
        // The steal label appears only when KeepResource is set; the same flag also controls the
        // sign handling in the helper.
        m_TxtSteal.gameObject.SetActive(stealResourceEffect.KeepResource);

        InstantiateCardResource(stealResourceEffect, stealResourceEffect.KeepResource, stealResourceEffect.Value);
    }
    
    private void InstantiateCardResource(StealResourceEffect aStealResourceEffect, bool aIsKeepResource, int aAmount = 0)
    {
        m_CardResourcePrefab.PoolInstantiate(m_Container, false, (item) =>
        {
            BaseResourceUI baseResourceUI = item.GetComponent<BaseResourceUI>();
            // A kept resource is shown without its sign, otherwise the amount is shown as stored.
            // A Value of -2 shows as 2 when kept and -2 when not.
            int resourceAmount = aIsKeepResource ? System.Math.Abs(aAmount) : aAmount;
            baseResourceUI.SetResource(aStealResourceEffect.ResourceType, aStealResourceEffect.IsResourceProduction, resourceAmount);
            // A red border marks steals whose target is anything other than Self.
            baseResourceUI.SetRedBorderVisible(aStealResourceEffect.Target != ECardTarget.Self);
        });
    }
}
