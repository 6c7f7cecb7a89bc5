/*
 * Shows a ResourceProductionRequirement by setting one image to the required resource's sprite
 * from the resource data set. Any other requirement type returns early and changes nothing.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Configures the UI for cards that have a <see cref="ResourceProductionRequirement" />.
/// </summary>
public class ProductionReqUI : BaseCardRequirementUI
{
    [SerializeField]
    private CardResourceDataSet m_CardResourceDataSet;

    [SerializeField]
    private Image m_ImgResource;

    public override void ConfigureCardRequirementUI(TM_CardRequirement cardRequirement)
    {
        ResourceProductionRequirement productionReq = cardRequirement as ResourceProductionRequirement;
        if (productionReq == null)
        {
            return;
        }
        
        m_ImgResource.sprite = m_CardResourceDataSet.GetResourceSpriteByResourceType(productionReq.ResourceType);

    }
}
