using System;
using LorvaTor;
using RentaBex.WelviNor.Game.Domain.GameState.Events;

/// <summary>
/// Tile placement that type of tile Ocean on the board.
/// </summary>
public class PlaceOceanTilePlayerAction : PlaceTilePlayerAction
{
    #region PlaceOceanTilePlayerAction()
    /// <param name="aPlayerID">The player's ID</param>
    public PlaceOceanTilePlayerAction(int aPlayerID) : base(aPlayerID)
    {
        CreateChildAction();
        _TilePlacementRule = ETilePlacementRules.OceanRules;
        _GridTileType = EGridTileType.Ocean;
    }
    /// <param name="aPlayerID">The player's ID</param>
    /// <param name="aAddTileAction">The effect gives by a tile.</param>
    public PlaceOceanTilePlayerAction(int aPlayerID, AddTileAction aAddTileAction) : base(aPlayerID, aAddTileAction)
    {
        // This constructor adds the ocean level child but leaves the placement rule and tile type
        // to the base.
        CreateChildAction();
    }
    #endregion PlaceOceanTilePlayerAction()

    private void CreateChildAction()
    {
        IncreaseGlobalParameterPlayerAction lIncreaseGlobalParameter = new IncreaseGlobalParameterPlayerAction(PlayerID, EGlobalParameter.OceanLevel, 1);
        AddChildAction(lIncreaseGlobalParameter);
    }

    /// <returns>Whether or not the player action can be played right now regarding the current state of the game</returns>
    protected override bool EvaluateCanPlayActionSpecific()
    {
        return base.EvaluateCanPlayActionSpecific();
    }

    /// <summary>
    /// Since the tile placement can't be cancelled but the gameactionevent might still have sub action events,
    /// we clear them to avoid an exception in the engine
    /// </summary>
    /// <param name="aGameActionEvent">an eventual GameActionEvent</param>
    /// <returns>Whether or not the player should be able to input information before the GameActionEvent is sent to the engine</returns>
    public override bool RequireInputToCompleteAction(GameActionEvent aGameActionEvent)
    {
        // Once the ocean level is at its maximum, no tile is placed, so sub events are cleared and
        // no input is asked for.
        if (MonoSingleton<GameManager>.Instance.Game.GameData.OceanLevel.HasReachedMaxValue())
        {
            aGameActionEvent?.SubActionEvents.Clear();
            return false;
        }
        return base.RequireInputToCompleteAction(aGameActionEvent);
    }

    #region HandleGameActionEvent
    public override void HandleGameActionEvent(GameActionEvent aGameActionEvent, Action aCallback)
    {
        // At the maximum ocean level the placement is skipped and only the callback runs.
        if (MonoSingleton<GameManager>.Instance.Game.GameData.OceanLevel.HasReachedMaxValue())
        {
            aCallback?.Invoke();
            return;
        }
        base.HandleGameActionEvent(aGameActionEvent, aCallback);
    }
    #endregion HandleGameActionEvent
}
