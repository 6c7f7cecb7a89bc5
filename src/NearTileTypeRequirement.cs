/*
 * Passes when the board reports at least one available slot near TileType, with Value given as the
 * lookup's third argument; it is always reported as fulfillable.
 */
using System.Collections.Generic;
using System.Linq;
using LorvaTor;
using UnityEngine;

[System.Serializable]
public class NearTileTypeRequirement : TM_CardRequirement {
    public EGridTileType TileType;
    public bool OnlyFromPlayer;

    public override bool IsValid() {
        EGridTileType desiredTileType = TileType;
        TM_Game game = GameManager.Instance.Game;
        int ownerId = 0;
        // The owner is the current local player only when OnlyFromPlayer is set; otherwise 0 is
        // passed.
        if(OnlyFromPlayer) {
            ownerId = game.GameInfo.CurrentPlayerLocalId;
        }

        List<TM_GridSlotTileData> slotsNear = game.GameData.BoardData.GetAvailableSlotsNear(ownerId, desiredTileType, Value);

        return slotsNear.Any();
    }

    public override bool CanFulfillRequirement() {
        return true;
    }
}
