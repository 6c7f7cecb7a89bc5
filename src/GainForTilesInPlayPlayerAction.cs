using RentaBex.WelviNor.Game.Domain.GameState.Events;
using RentaBex.WelviNor.Plugin.Domain.GameState;
using LorvaTor;
using UnityEngine;
using LorvaTor.Audio;
using TorsaNix.Utils;
using LorvaTor.Configuration;
using RentaBex.WelviNor.Game.Domain.GameState.Events;
using RentaBex.WelviNor.Plugin.Domain.GameState;

/// <summary>
/// Gains a resource in proportion to the matching tiles on the board, as counted for the card's
/// target.
/// </summary>
public class GainForTilesInPlayPlayerAction : BaseIncreaseResourcePlayerAction
{
    private readonly EGridTileType m_GridTileType;
    private readonly ECardTarget   m_Target;
    private readonly bool          m_OnMarsOnly;
    private readonly float         m_AITilePlacedBonusModifier;

    /// <summary>
    /// Recomputed on each read, so the amount follows the board at the moment the action resolves.
    /// </summary>
    public override int Quantity =>
        PlayerActionQuantityCalculator.CalculateQuantityByTilesOnBoard(m_Target, m_GridTileType, PlayerID, m_OnMarsOnly);

    public GainForTilesInPlayPlayerAction(int aPlayerID, GainForTilesInPlayAction aCardActionData) : base(
        aPlayerID, aCardActionData.ResourceTypeToGain, aCardActionData.IsProductionResource)
    {
        m_GridTileType              = aCardActionData.GridTileType;
        m_Target                    = aCardActionData.Target;
        m_AITilePlacedBonusModifier = aCardActionData.TilePlacedBonusModifier;
        m_OnMarsOnly                = aCardActionData.IsMarsOnly;
    }

    /// <summary>
    /// Raises the AI bonus for placing this tile type while the effect is active; removing it
    /// subtracts the same modifier, so both calls must stay paired.
    /// </summary>
    protected override void AddDyamicValuesModifiers()
    {
        m_PlayerDynamicValues.IncrementTilePlacementBonusByTileType(m_GridTileType, m_AITilePlacedBonusModifier);
    }

    protected override void RemoveDyamicValuesModifiers()
    {
        m_PlayerDynamicValues.IncrementTilePlacementBonusByTileType(m_GridTileType, -m_AITilePlacedBonusModifier);
    }
}
