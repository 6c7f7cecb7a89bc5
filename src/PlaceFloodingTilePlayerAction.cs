/*
 * Places an ocean tile that also carries a MegaCredit steal child, whose possible victims are the
 * owners of tiles next to the chosen slot. New events start with an empty victim list. Each time
 * UpdateActionEvent records a slot, the adjacent owners are collected, deduplicated, stored on the
 * event and copied into the steal action.
 */
using RentaBex.WelviNor.Game.Domain.GameState.Events;
using LorvaTor;
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Ocean tile placement where the players owning tiles adjacent to the placed tile become the possible
/// victims of a MegaCredit steal of 4.
/// </summary>
public class PlaceFloodingTilePlayerAction : PlaceOceanTilePlayerAction
{
    StealResourcePlayerAction m_StealAction;

    #region PlaceFloodingTilePlayerAction()
    /// <param name="aPlayerID">The player's ID</param>
    /// <param name="aAddTileAction">The effect gives by a tile.</param>
    public PlaceFloodingTilePlayerAction(int aPlayerID, AddTileAction aAddTileAction) : base(aPlayerID, aAddTileAction)
    {
        // The steal child targets MegaCredit with an amount of -4; its victim list is filled only
        // after a slot is chosen.
        m_StealAction = new StealResourcePlayerAction(PlayerID, EResourceType.MegaCredit, false, -4, false, ECardTarget.Everyone, null, false);
        AddChildAction(m_StealAction);
    }
    #endregion PlaceFloodingTilePlayerAction()

    #region GetVictims
    private List<int> GetVictimsFromTilePlacement(int aTileID)
    {
        TM_Game lGame = MonoSingleton<GameManager>.Instance.Game;
        List<TM_GridSlotTileData> lAdjacentTiles = lGame.GameData.BoardData.GetTileSlotsInRange(aTileID, 1, true);

        // Copies the player IDs so that removing the placer in solo mode does not alter the game's
        // own list.
        List<int> lAllplayerID = new List<int>(lGame.GameInfo.GetPlayersLocalIDs());

        if (MonoSingleton<GameManager>.Instance.Game.GameInfo.IsSoloModeGame())
        {
            // In a solo game the placer's own tiles cannot make them a victim.
            lAllplayerID.Remove(PlayerID);
        }

        List<int> lVictimsPlayersID = new List<int>(lAllplayerID.Count);

        foreach (TM_GridSlotTileData lAdjacentTile in lAdjacentTiles)
        {
            // Each owner is added once; for example, neighbours owned by players 1, 1 and 2 give
            // victims [1, 2].
            if (lAdjacentTile.IsOwned(lAllplayerID) && !lVictimsPlayersID.Contains(lAdjacentTile.PlacedTile.OwnerID))
            {
                lVictimsPlayersID.Add(lAdjacentTile.PlacedTile.OwnerID);
            }
        }

        return lVictimsPlayersID;
    }
    #endregion GetVictims

    public override GameActionEvent CreateActionEventSpecific()
    {
        GameActionEvent lGameActionEvent = base.CreateActionEventSpecific();

        // Starts with an empty list so the event has a victim list even before any slot is chosen.
        lGameActionEvent.VictimsPlayerIDs = new List<int>();

        return lGameActionEvent;
    }

    #region HandleGameActionEvent
    public override void HandleGameActionEvent(GameActionEvent aGameActionEvent, Action aCallback)
    {
        base.HandleGameActionEvent(aGameActionEvent, aCallback);
    }
    #endregion HandleGameActionEvent

    protected override void UpdateActionEvent(GameActionEvent aActionEvent, TM_GridSlotTileData aTileSlot)
    {
        base.UpdateActionEvent(aActionEvent, aTileSlot);

        aActionEvent.VictimsPlayerIDs = GetVictimsFromTilePlacement(aTileSlot.Infos.TileID);
        // The steal action gets its own copy, so later changes to either list do not reach the
        // other.
        m_StealAction.PossibleVictims = new List<int>(aActionEvent.VictimsPlayerIDs);
    }
}
