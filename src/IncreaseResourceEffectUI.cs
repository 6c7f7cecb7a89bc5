/*
 * Shows an IncreaseResourceEffect as one pooled resource icon under the container. The icon is set
 * with the resource type, whether it is production, and the amount, and its red border is hidden.
 */
using LorvaTor;
using LorvaTor.Pooling;
using UnityEngine;

/// <summary>
/// Configures the UI for cards that have a <see cref="IncreaseResourceEffect" />.
/// </summary>
public class IncreaseResourceEffectUI : BaseCardEffectUI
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

    public override void ConfigureCardEffectUI(TM_CardEffect cardEffect)
    {
        IncreaseResourceEffect increaseResourceEffect = cardEffect as IncreaseResourceEffect;
        if (increaseResourceEffect == null)
        {
            return;
        }
        
        // The production background may be left unassigned; when it is assigned, it is shown only
        // for production increases.
        if (null != m_ProductionBackgroundObject)
        {
            m_ProductionBackgroundObject.SetActive(increaseResourceEffect.IsResourceProduction);
        }

        m_CardResourcePrefab.PoolInstantiate(m_Container, false, (item) =>
        {
            BaseResourceUI baseResourceUI = item.GetComponent<BaseResourceUI>();
            baseResourceUI.SetResource(increaseResourceEffect.ResourceType, increaseResourceEffect.IsResourceProduction, increaseResourceEffect.Value);
            // Increases are always drawn without the red border, whereas the steal effect shows it
            // for targets other than Self.
            baseResourceUI.SetRedBorderVisible(false);
        });
    }
}
