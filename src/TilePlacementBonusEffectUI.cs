/*
 * Shows a TilePlacementBonusEffect as a row of pooled resource icons, one per placement bonus,
 * with a pooled slash between neighbouring icons. The effect's gained effects follow through a
 * nested effect controller.
 */
using LorvaTor;
using LorvaTor.Pooling;
using UnityEngine;

/// <summary>
/// Configures the UI for cards that have a <see cref="TilePlacementBonusEffect" />.
/// </summary>
public class TilePlacementBonusEffectUI : BaseCardEffectUI
{
    [SerializeField]
    private Transform m_PlacementBonusContainer;

    [SerializeField]
    private BaseResourceUI m_ResourcePrefab;
    
    [SerializeField]
    private GameObject m_PrefabSlash;

    [SerializeField]
    private CardEffectController m_CardEffectController;
    
    public override void ConfigureCardEffectUI(TM_CardEffect cardEffect)
    {
        TilePlacementBonusEffect placementBonusEffect = cardEffect as TilePlacementBonusEffect;
        if (placementBonusEffect == null)
        {
            return;
        }

        for (int i = 0; i < placementBonusEffect.PlacementBonuses.Count; i++)
        {
            m_ResourcePrefab.PoolInstantiate(m_PlacementBonusContainer, false, (item) =>
            {
                // Steel and Titanium bonuses map to the matching resource type; any other bonus
                // type leaves the icon's resource unset.
                switch (placementBonusEffect.PlacementBonuses[i])
                {
                    case EBonusType.Steel:
                        item.SetResource(EResourceType.Steel);
                        break;
                    case EBonusType.Titanium:
                        item.SetResource(EResourceType.Titanium);
                        break;
                }
            });
            
            // No slash is added after the last bonus. Three bonuses give icon, slash, icon, slash,
            // icon, and a single bonus gives no slash.
            if (i < placementBonusEffect.PlacementBonuses.Count - 1)
            {
                m_PrefabSlash.PoolInstantiate(m_PlacementBonusContainer, false);
            }
        }

        // The gained effects are configured after the bonus row, whether or not the
        // PlacementBonuses list is empty.
        m_CardEffectController.ConfigureEffects(placementBonusEffect.GainedEffects);
    }
}
