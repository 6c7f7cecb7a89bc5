/*
 * Shows an IncreaseTerraformingRatingEffect by taking a pooled terraforming-rating icon. The icon
 * is parented directly under this component's own transform, and its amount is set to the effect's
 * value.
 */
using LorvaTor;
using LorvaTor.Pooling;
using UnityEngine;

/// <summary>
/// Configures the UI for cards that have a <see cref="IncreaseTerraformingRatingEffect" />.
/// </summary>
public class IncreaseTerraformingRatingEffectUI : BaseCardEffectUI
{
    [SerializeField]
    private GameObject m_TerraRatingPrefab;

    public override void ConfigureCardEffectUI(TM_CardEffect cardEffect)
    {
        IncreaseTerraformingRatingEffect increaseTerraRatingEffect = cardEffect as IncreaseTerraformingRatingEffect;
        if (increaseTerraRatingEffect == null)
        {
            return;
        }

        m_TerraRatingPrefab.PoolInstantiate(this.transform, false, (item) =>
        {
            CardTerraratingUI terraRatingUI = item.GetComponent<CardTerraratingUI>();
            terraRatingUI.SetAmount(increaseTerraRatingEffect.Value);
        });
    }
}
