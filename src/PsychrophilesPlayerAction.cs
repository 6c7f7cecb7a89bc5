/*
 * A microbe-adding card action that also raises the player's microbe and plant tag bonuses by the
 * amounts given when it is built.
 */
using UnityEngine;
using LorvaTor;
using RentaBex.WelviNor.Game.Domain.GameState.Events;

public class PsychrophilesPlayerAction : AddResourceToCardPlayerAction {
    private float m_MicrobeTagBonusValue;
    private float m_PlantTagBonusValue;

    public PsychrophilesPlayerAction( int aPlayerID, int aCardID, float aMicrobeTagBonusValue, float aPlantTagBonusValue ) : base( aPlayerID, aCardID, EResourceType.Microbe, ECardResourceTarget.ThisCard, 1, 0, true ) {
        this.m_MicrobeTagBonusValue = aMicrobeTagBonusValue;
        this.m_PlantTagBonusValue = aPlantTagBonusValue;
        // This is a static field, so it holds the card ID of the most recently constructed
        // instance.
        TM_PlayerBoardData.CardIDOfPsychrophiles = aCardID;
    }

    public override float EvaluateAIValueSpecific() {
        // Adds ConditionalDiscountAllCards times the plant tag bonus, with the bonus floored at 1.
        // For example, a discount value of 2 and a plant tag bonus of 0 give base + 2.
        return base.EvaluateAIValueSpecific() + m_PlayerDynamicValues.ConditionalDiscountAllCards * Mathf.Max( 1, m_PlayerDynamicValues.PlantTagBonus );
    }

    protected override void AddDyamicValuesModifiers() {
        m_PlayerDynamicValues.IncrementTagBonusValue( ETagType.Microbe, m_MicrobeTagBonusValue );
        m_PlayerDynamicValues.IncrementTagBonusValue( ETagType.Plant, m_PlantTagBonusValue );
    }

    public override GameActionEvent CreateActionEventSpecific() {
        return new GameActionEvent( PlayerID, MonoSingleton<GameManager>.Instance.Game.GameInfo.UserAllowedToPlayLocalID, 33 );
    }
}
