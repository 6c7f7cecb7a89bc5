/*
 * Shows a gain-per-tile action: the counted tile type and the gained resource. It adds a red
 * border whenever the target is anything other than Self.
 */
using UnityEngine;
using UnityEngine.UI;

public class GainForTilesInPlayActionUI : BaseCardActionUI
{
    [SerializeField]
    private CardActionUIDataSet m_CardActionUIDataSet;

    [SerializeField]
    private IncreaseResourceActionUI m_GainedResource;

    [SerializeField]
    private CardTileUI m_CardTileUI;

    [SerializeField]
    private GameObject m_RedBorder;

    public override void ConfigureCardActionUI(TM_CardAction cardAction)
    {
        GainForTilesInPlayAction gainForTilePlayAction = cardAction as GainForTilesInPlayAction;

        if(gainForTilePlayAction == null)
        {
            return;
        }
        
        m_RedBorder.SetActive(gainForTilePlayAction.Target != ECardTarget.Self);

        m_CardTileUI.SetTile(gainForTilePlayAction.GridTileType);

        // The shown amount is fixed at 1, while the production flag comes from the action.
        m_GainedResource.ConfigureResourceUI(gainForTilePlayAction.ResourceTypeToGain,
            gainForTilePlayAction.IsProductionResource, 1);
    }
}
