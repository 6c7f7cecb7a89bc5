/*
 * Places a mining area tile and attaches steel and titanium child actions that take their amounts
 * from the bonus of the chosen tile. The selected tile ID is pushed into those children whenever
 * it becomes known: when the event is updated for a slot, when an event that needs no input is
 * handled, and during AI scoring. When the parent is a card action, each child's result is also
 * copied into the card's matching production entry.
 */
using RentaBex.WelviNor.Game.Domain.GameState.Events;
using LorvaTor;
using System;
using System.Collections.Generic;
using System.Linq;

/// <summary>
/// Tile placement that type of tile Mining Area on the board, giving steel or titanium production from the tile bonus.
/// </summary>
public class PlaceMiningAreaTilePlayerAction : PlaceGenericTilePlayerAction
{
    #region PlaceMiningAreaTilePlayerAction()
    /// <param name="aPlayerID">The player's ID</param>
    /// <param name="aAddTileAction">The effect gives by a tile.</param>
    public PlaceMiningAreaTilePlayerAction(int aPlayerID, AddTileAction aAddTileAction) : base(aPlayerID, aAddTileAction)
    {
        IncreaseResourceByTileBonusPlayerAction lIncreaseResource = new IncreaseResourceByTileBonusPlayerAction(PlayerID, EResourceType.Steel, true);
        AddChildAction(lIncreaseResource);

        lIncreaseResource = new IncreaseResourceByTileBonusPlayerAction(PlayerID, EResourceType.Titanium, true);
        AddChildAction(lIncreaseResource);
    }
    #endregion PlaceMiningAreaTilePlayerAction()

    public override float EvaluateAIValueSpecific()
    {
        float lScore = base.EvaluateAIValueSpecific();

        // The tile is read from the event's placement and given to both children; the returned
        // score is the base score, computed before this update.
        int lTileID = GetActionEvent().TilePlacement.TileID;
        foreach (IncreaseResourceByTileBonusPlayerAction lIncreaseResource in ChildActions.OfType<IncreaseResourceByTileBonusPlayerAction>())
        {
            lIncreaseResource.SetTileID(lTileID);
        }

        return lScore;
    }

    protected override void UpdateActionEvent(GameActionEvent aActionEvent, TM_GridSlotTileData aTileSlot)
    {
        base.UpdateActionEvent(aActionEvent, aTileSlot);

        UpdateDataWithSelectedTile(aTileSlot.Infos.TileID);
    }

    public override void HandleGameActionEvent(GameActionEvent aGameActionEvent, Action aCallback)
    {
        // An event needing no further input already holds its placement, so the children are
        // updated from it before the base handling runs.
        if (RequireInputToCompleteAction(aGameActionEvent) == false)
        {
            UpdateDataWithSelectedTile(aGameActionEvent.TilePlacement.TileID);
        }
        base.HandleGameActionEvent(aGameActionEvent, aCallback);
    }

    private void UpdateDataWithSelectedTile(int aTileID)
    {
        IEnumerable<IncreaseResourceByTileBonusPlayerAction> lChildren = ChildActions.OfType<IncreaseResourceByTileBonusPlayerAction>();
        // Stays null when the parent is not a card action, and in that case only the children are
        // updated.
        CardPlayerAction lParentCard = ParentAction as CardPlayerAction;

        foreach (IncreaseResourceByTileBonusPlayerAction lChild in lChildren)
        {
            lChild.SetTileID(aTileID);
            if (lParentCard != null)
            {
                // Picks the first card entry that is a production of the child's resource and is
                // marked DoNotCreatePlayerAction; the result is used without a null check, so the
                // card is expected to have one.
                IncreaseResourceAction lIncreaseResourceAction = lParentCard.CardData.Actions.OfType<IncreaseResourceAction>().FirstOrDefault((IncreaseResourceAction action) => { return (action.DoNotCreatePlayerAction == true) && (action.ResourceType == lChild.ResourceType) && (action.IsResourceProduction == true); });

                // Copies the child's tile-based values into the card's entry for that resource.
                lIncreaseResourceAction.CopyFromPlayerAction(lChild);
            }
        }
    }
}
