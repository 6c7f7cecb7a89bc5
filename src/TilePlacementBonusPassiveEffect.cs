/*
 * Counts placements of the owner's tiles on slots that carry one of the card's placement bonuses.
 * It listens to a static tile-placed event. On activation it turns the card's resource-gain
 * effects into actions. For AI players at the level MEDIUM_6 or above, it also adds the card's
 * bonus values to their dynamic values.
 */
using System.Collections.Generic;
using LorvaTor;

public class TilePlacementBonusPassiveEffect : PlayerPassiveEffect
{
    private TilePlacementBonusEffect m_EffectData;

    public TilePlacementBonusPassiveEffect(int aPlayerID, TM_CardEffect aEffectData) : base(aPlayerID)
    {
        m_EffectData = aEffectData as TilePlacementBonusEffect;
    }

    protected override void ActivatePassiveEffect()
    {
        // The bonus values are added only for AI players at level MEDIUM_6 or above.
        if (MonoSingleton<GameManager>.Instance.Game.GameInfo.GetPlayerWithLocalId(PlayerID).AIAgent.AILevel >=
            EAILevel.MEDIUM_6)
        {
            foreach (var tpBonus in m_EffectData.TP_Bonuses)
            {
                m_PlayerBoardData.PlayerDynamicValues.IncrementBonusValue(tpBonus.BonusType, tpBonus.Value);
            }
        }
        
        PlayerActionCreationArgs actionCreationArgs = new PlayerActionCreationArgs()
        {
            PlayerID = PlayerID
        };

        for (int i = 0; i < m_EffectData.GainedEffects.Count; i++)
        {
            TM_CardEffect effect = m_EffectData.GainedEffects[i];
            // Only IncreaseResource effects become actions; any other effect type is ignored.
            switch (effect.EffectType)
            {
                case ECardEffect.IncreaseResource:
                    PlayerAction playerAction = effect.CreatePlayerAction(actionCreationArgs);
                    AddPlayerAction(playerAction);
                    break;
            }
        }
    }

    private void OnTilePlacedHandler(TM_GridSlotTileData aTileSlotData)
    {
        // Tiles owned by other players and reserved tiles never trigger.
        if (PlayerID != aTileSlotData.PlacedTile.OwnerID ||
            aTileSlotData.PlacedTile.TileType == EGridTileType.ReservedForPlayer)
        {
            return;
        }

        List<EBonusType> bonusTypes = aTileSlotData.Infos.Bonuses;
        for (int i = 0; i < m_EffectData.PlacementBonuses.Count; i++)
        {
            EBonusType tpBonusType = m_EffectData.PlacementBonuses[i];
            if (bonusTypes.Contains(tpBonusType))
            {
                // Fires at most once per tile, even if several bonuses on the slot match.
                TriggerEffect();
                return;
            }
        }
    }

    protected override float GetPassiveEffectCustomValue()
    {
        return 0.0f;
    }

    protected override void InitializeData()
    {
    }

    protected override void AttachListeners()
    {
        // The event is static, so the handler stays attached until DetachListeners removes it.
        TM_GridSlotTileData.TilePlaced += OnTilePlacedHandler;
    }

    public override void DetachListeners()
    {
        TM_GridSlotTileData.TilePlaced -= OnTilePlacedHandler;
    }
}
