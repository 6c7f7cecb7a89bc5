/*
 * Displays an add-resource-to-card effect. With no resource type it shows only the
 * favourite-project label; otherwise it hides that label and spawns one pooled resource icon
 * carrying the effect's amount and target.
 */
using UnityEngine;
using LorvaTor;
using TMPro;
using LorvaTor.Pooling;

public class AddResourceToCardEffectUI : BaseCardEffectUI
{
    // Components
    [Header("CEO's Favorite Project")]
    [SerializeField] GameObject m_TxtFavoriteProject;

    [Header("Prefabs")]
    [SerializeField] GameObject m_CardResourcePrefab;
    [SerializeField] Transform m_ResourceContainer;

    // Methods
    public override void ConfigureCardEffectUI(TM_CardEffect cardEffect)
    {
        var resourceEffect = cardEffect as AddResourceToCardEffect;
        if (resourceEffect == null)
            return;

        // EResourceType.None marks an effect with no resource icon to draw.
        var isResourceEffect = resourceEffect.ResourceType != EResourceType.None;
        m_TxtFavoriteProject.SetActive(!isResourceEffect);

        if (isResourceEffect)
        {
            ConfigureResourceUI(resourceEffect.ResourceType, false, resourceEffect.Value, resourceEffect.CardResourceTarget);
        }
    }

    /// <summary>
    /// Every call spawns one more icon under the resource container, and nothing is removed first.
    /// </summary>
    public void ConfigureResourceUI(EResourceType resourceType, bool isProduction, int amount, ECardResourceTarget target)
    {
        m_CardResourcePrefab.PoolInstantiate(m_ResourceContainer, false, item => 
        {
            BaseResourceUI resource = item.GetComponent<BaseResourceUI>();

            // The spawned item must carry a BaseResourceUI component.
            resource.SetResource(resourceType, isProduction, amount);
            // Show the red border only for effects that target other corporations cards
            resource.SetRedBorderVisible(target == ECardResourceTarget.AnyOpponentCard || target == ECardResourceTarget.AnyCard);
        });
    }

}
