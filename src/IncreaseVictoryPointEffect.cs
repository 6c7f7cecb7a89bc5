/*
 * Card effect that grants victory points and also feeds AI dynamic values. CreatePlayerAction
 * passes only Value. HandleDynamicValueModifier uses VPEffect to choose which of the player's
 * dynamic values gets DynamicBonusMultiplier added, with TileType, TagType or ResourceType
 * choosing the entry.
 */
using LorvaTor;
using Sirenix.OdinInspector;
using System;
using UnityEngine;

[Serializable]
public class IncreaseVictoryPointEffect : TM_CardEffect
{
    public ECardVPEffect VPEffect;
    public int Value;
    public ECardTarget VPEffectTarget;
    public EGridTileType TileType;
    public int TileAmount;
    public ETagType TagType;
    public int TagAmount;
    public int CardResourceAmount;
    public EResourceType ResourceType;

    public float DynamicBonusMultiplier;
    [FoldoutGroup("DynamicBonusMultiplier"), ReadOnly] public bool DynamicBonusMultiplierFoldout;



    public override PlayerAction CreatePlayerAction(PlayerActionCreationArgs aArgs)
    {
        return new IncreaseVictoryPointPlayerAction(aArgs.PlayerID, Value);
    }

    public override string GetPlayerActionName() { return nameof(IncreaseVictoryPointPlayerAction); }

    /// <summary>
    /// Looks up the board of the player passed in; for example, with VPEffect ByTag and a
    /// multiplier of 0.5, the tag bonus for TagType is raised by 0.5.
    /// </summary>
    public void HandleDynamicValueModifier(int aPlayerID)
    {
        AIPlayerDynamicValues playerDynamicValues = MonoSingleton<GameManager>.Instance.Game.GameData.GetPlayerBoardData(aPlayerID).PlayerDynamicValues;
        switch (VPEffect)
        {
            case ECardVPEffect.ByTag:
                playerDynamicValues.IncrementTagBonusValue(TagType, DynamicBonusMultiplier);
                break;
			case ECardVPEffect.ByTileType:
			    playerDynamicValues.IncrementTilePlacementBonusByTileType(TileType, DynamicBonusMultiplier);
			    break;
			// Both resource cases raise the resource value with the production flag set to false.
			case ECardVPEffect.ByCardResource:
            case ECardVPEffect.MustHaveAtLeastXResourcesOnCard:
                playerDynamicValues.IncrementResourceValue(ResourceType, false, DynamicBonusMultiplier);
                break;
            // Any other VPEffect leaves the dynamic values unchanged.
            default:
                break;
        }
    }
}
