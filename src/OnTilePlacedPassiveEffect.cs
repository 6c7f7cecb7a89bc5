/*
 * Watches tile placements and chains the card's gained effects when a matching tile is placed. The
 * TilePlaced listener filters by owner unless the target is Everyone, by MarsOnly, and by whether
 * the placed tile is one of the types derived from the configured TileType. Activation queues one
 * player action per gained effect and, for Medium-or-higher AI, records a placement bonus when a
 * tile type is set. The AI value estimates the gain from the placements still to come.
 */
using LorvaTor;
using System.Linq;
using UnityEngine;

//This card basically watches for a specific tile to be placed in the board.

public class OnTilePlacedPassiveEffect : PlayerPassiveEffect
{
    #region Data Variables
    private OnTilePlacedEffect m_EffectData;
    private int m_CardID;
    #endregion

    public OnTilePlacedPassiveEffect(int aPlayerID, int aCardID, TM_CardEffect aEffectData) : base(aPlayerID) 
    {
        m_EffectData = aEffectData as OnTilePlacedEffect;
        m_CardID = aCardID;
    }

    #region PassiveAction Interactions
    protected override void ActivatePassiveEffect()
    {   
        // Tile placement bonus weights are recorded only for Medium-or-higher AI, and only when
        // a specific tile type is set.
        if(GameManager.Instance.Game.GameInfo.GetPlayerWithLocalId(PlayerID).AIAgent.AILevel >= EAILevel.Medium)
        {
            if (m_EffectData.TileType != EGridTileType.Invalid)
            {
                m_PlayerBoardData.PlayerDynamicValues.IncrementTilePlacementBonusByTileType(m_EffectData.TileType, m_EffectData.TilePlacedBonusModifier.BonusValue);
            }
        }

        PlayerActionCreationArgs args = new PlayerActionCreationArgs()
        {
            PlayerID = PlayerID,
            CardID = m_CardID
        };

        PlayerAction chainedPlayerAction;
        for (int i = 0; i < m_EffectData.GainedEffects.Count; i++)
        {
            chainedPlayerAction = m_EffectData.GainedEffects[i].CreatePlayerAction(args);
            AddPlayerAction(chainedPlayerAction);
        }
    }
    #endregion

    #region Event Listeners
    private void OnTilePlacedHandler(TM_GridSlotTileData aTileSlotData)
    {
        // The owner is read from the placed tile, so with the Everyone target any player's
        // placement counts.
        if (PlayerID != aTileSlotData.PlacedTile.OwnerID && !m_EffectData.Target.Equals(ECardTarget.Everyone))
            return;

        if (m_EffectData.MarsOnly && !aTileSlotData.IsOnMars())
            return;

        if (!m_EffectData.TileType.GetDerivedTileTypes().Contains(aTileSlotData.PlacedTile.TileType))
            return;

        TriggerEffect();
    }

    #endregion

    #region Passive Effect Evaluation

    protected override float GetPassiveEffectCustomValue()
    {
        float val = 0;

        // Ocean and Flooding use the number of oceans still to be placed, so a maximum of 9 with 6
        // placed gives 3. Normal, City and Greenery use GenLeftMultiplier. Any other type leaves
        // val at 0, so the result is 0.
        switch(m_EffectData.TileType)
        {
            case EGridTileType.Ocean:
            case EGridTileType.Flooding:
                val = GameManager.Instance.Game.GameData.OceanLevel.MaxValue - GameManager.Instance.Game.GameData.OceanLevel.Value;
                break;
            case EGridTileType.Normal:
            case EGridTileType.City:
            case EGridTileType.Greenery:
                val = m_PlayerBoardData.PlayerDynamicValues.GenLeftMultiplier;
                break;
        }
        TM_CardEffect cardEffect;
        for (int i = 0; i < m_EffectData.GainedEffects.Count; i++)
        {
            cardEffect = m_EffectData.GainedEffects[i];

            switch(cardEffect.EffectType)
            {
                case ECardEffect.IncreaseResource:
                    IncreaseResourceEffect data = cardEffect as IncreaseResourceEffect;
                    // Each IncreaseResource entry multiplies val, so entries compound. For
                    // example, val 3 with a Value of 2 and a worth of 1.5 gives 9, and a second
                    // entry multiplies that again.
                    val *= data.Value * m_PlayerBoardData.PlayerDynamicValues.GetResourceValueByType(data.ResourceType, data.IsResourceProduction);
                    break;
            }
        }
            
        

        return val;
    }
    #endregion
    protected override void InitializeData() { }
    protected override void AttachListeners()
    {
        // Subscribes to a static event, so DetachListeners must run to remove this handler.
        TM_GridSlotTileData.TilePlaced += OnTilePlacedHandler;
    }
    public override void DetachListeners()
    {
        TM_GridSlotTileData.TilePlaced -= OnTilePlacedHandler;
    }
}
