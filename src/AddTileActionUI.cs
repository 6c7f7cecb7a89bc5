/*
 * Shows a tile-placement action. A ReservedForPlayer tile appears only as the land-claim marker.
 * Any other type shows the tile graphic with a plus sign, and mining-area and flooding types also
 * turn on their own overlays.
 */
using UnityEngine;

public class AddTileActionUI : BaseCardActionUI
{
    [SerializeField]
    private CardTileUI m_CardTileUI;

    [SerializeField]
    private GameObject m_Plus;

    [SerializeField]
    private GameObject m_LandClaim;

    [SerializeField]
    private GameObject m_MinningArea;

    [SerializeField]
    private GameObject m_Flooding;

    public override void ConfigureCardActionUI(TM_CardAction cardAction)
    {
        AddTileAction addTileAction = cardAction as AddTileAction;

        if (addTileAction == null)
        {
            return;
        }

        // For ReservedForPlayer the tile graphic and plus sign are hidden, so SetTile is never
        // called with that type.
        bool isLandClaim = addTileAction.TileType == EGridTileType.ReservedForPlayer;
        m_CardTileUI.gameObject.SetActive(!isLandClaim);
        if (!isLandClaim)
        {
            m_CardTileUI.SetTile(addTileAction.TileType);
        }

        m_Plus.SetActive(!isLandClaim);
        // These three overlays may be left unassigned in the prefab, so each one is null-checked
        // before it is toggled.
        if (m_LandClaim != null)
        {
            m_LandClaim.SetActive(isLandClaim);
        }
        if (m_MinningArea != null)
        {
            m_MinningArea.SetActive(addTileAction.TileType == EGridTileType.MiningArea);
        }
        if (m_Flooding != null)
        {
            m_Flooding.SetActive(addTileAction.TileType == EGridTileType.Flooding);
        }
    }
}
