/// <summary>
/// Certain resources are gained for tiles in play.
/// </summary>
[System.Serializable]
public class GainForTilesInPlayAction : TM_CardAction
{
    public bool ToSelf;
    public ECardTarget Target;

    public EGridTileType GridTileType;
    public EResourceType ResourceTypeToGain;
    public bool IsProductionResource = false;
    public bool IsMarsOnly = false;

    public float TilePlacedBonusModifier = 0F;
    public bool TilePlacedBonusModifierFoldout;

    public override PlayerAction CreatePlayerAction(PlayerActionCreationArgs aArgs)
    {
        // The whole action object is passed instead of single fields, so ToSelf, Target,
        // GridTileType, ResourceTypeToGain, the production and Mars-only flags and the bonus
        // modifier all reach the created player action through one reference.
        return new GainForTilesInPlayPlayerAction(aArgs.PlayerID, this);
    }

    public override string GetPlayerActionName()
    {
        return typeof(GainForTilesInPlayPlayerAction).Name;
    }
}
