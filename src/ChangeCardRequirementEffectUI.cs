/*
 * Displays an effect that changes a card requirement. It spawns, under this object, the
 * requirement widget mapped to the requirement being changed and passes that widget the whole
 * effect.
 */
using UnityEngine;
using LorvaTor;
using TMPro;
using LorvaTor.Pooling;

public class ChangeCardRequirementEffectUI : BaseCardEffectUI
{
    // Components
    [SerializeField]
    CardRequirementEffectUIDataSet m_CardRequirementEffectUIDataSet;

    // Methods
    public override void ConfigureCardEffectUI(TM_CardEffect cardEffect)
    {
        var changeRequirementEffect = cardEffect as ChangeRequirementEffect;
        if (changeRequirementEffect == null)
            return;

        GameObject requirementPrefab = 
            m_CardRequirementEffectUIDataSet.GetCardRequirementPrefabByRequirement(changeRequirementEffect.RequirementToChange);

        // An unmapped requirement is logged as an error and nothing is displayed.
        if(requirementPrefab == null)
        {
            Debug.LogErrorFormat("No requirement prefab could be found for {0}.", changeRequirementEffect.RequirementToChange.ToString());
            return;
        }

        // The spawned prefab must carry a BaseEffectReqUI component, which reads the values it
        // needs from the effect.
        requirementPrefab.PoolInstantiate(transform, false, item => 
        {
            item.GetComponent<BaseEffectReqUI>().ConfigureEffectRequirementUI(changeRequirementEffect);
        });
        
    }
}
