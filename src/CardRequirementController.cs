/*
 * Builds the requirement row of a card. For each requirement it looks up a prefab in the data set
 * by requirement type. It then takes an instance through the pooling extension under the
 * requirement container and configures that instance's BaseCardRequirementUI component with the
 * same requirement.
 */
using System.Collections.Generic;
using LorvaTor;
using LorvaTor.Pooling;
using UnityEngine;

/// <summary>
/// A controller used by the cards to setup the card requirement they have.
/// </summary>
public class CardRequirementController : MonoBehaviour
{
    [Header("Requirement Container")]
    [SerializeField]
    private Transform m_RequirementContainer;

    [Header("Requirements")]
    [SerializeField]
    private CardRequirementUIDataSet m_CardRequirementUIDataSet;
    
    public void ConfigureRequirements(List<TM_CardRequirement> aCardRequirements)
    {
        for (int i = 0; i < aCardRequirements.Count; i++)
        {
            // Requirements are handled one at a time in list order, so a requirement without a
            // prefab is skipped and the rest are still shown.
            ConfigureBaseRequirement(aCardRequirements[i]);
        }
    }
    
    private void ConfigureBaseRequirement(TM_CardRequirement aCardRequirement)
    {
        GameObject requirementUIPrefab =
            m_CardRequirementUIDataSet.GetPrefabByRequirementType(aCardRequirement.RequirementType);

        // The data set returns null when no entry matches the type; the error is logged and
        // nothing is added for this requirement.
        if (null == requirementUIPrefab)
        {
            Debug.LogErrorFormat("No prefab found for the requirement {0}", aCardRequirement.RequirementType.ToString());
            return;
        }
        
        requirementUIPrefab.PoolInstantiate(m_RequirementContainer, false, (item) =>
        {
            item.GetComponent<BaseCardRequirementUI>().ConfigureCardRequirementUI(aCardRequirement);
        });
    }
}
