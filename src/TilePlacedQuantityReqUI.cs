/*
 * Shows an AmountTilePlacedRequirement as the required count beside an icon of the tile type.
 * Unlike the tag requirement, the count is always written, even when it is 1.
 */
using UnityEngine;

/// <summary>
/// Configures the UI for cards that have a <see cref="AmountTilePlacedRequirement" />.
/// </summary>
public class TilePlacedQuantityReqUI : BaseCardRequirementUI
{
    [SerializeField]
    private TMPro.TextMeshProUGUI m_TxtTileQuantity;

    [SerializeField]
    private CardTileUI m_CardTileUI;

    public override void ConfigureCardRequirementUI(TM_CardRequirement cardRequirement)
    {
        AmountTilePlacedRequirement tileReq = cardRequirement as AmountTilePlacedRequirement;
        if (tileReq == null)
        {
            return;
        }

        m_TxtTileQuantity.text = tileReq.Value.ToString();

        m_CardTileUI.SetTile(tileReq.TileType);
    }
}
