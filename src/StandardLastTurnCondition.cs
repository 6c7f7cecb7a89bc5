/*
 * Condition for the last turn of a standard game, met only when temperature, ocean and oxygen have
 * all reached their maximum; the game data is held from Begin to End.
 */
using LorvaTor.StateMachine;
using System;
using UnityEngine;

[CreateAssetMenu(menuName = "State Machine/Condition/StandardLastTurnCondition")]
[Serializable]
public class StandardLastTurnCondition : USerializableCondition
{
    private TM_GameData m_GameData;

    public override void Begin(IServiceProvider aServiceProvider)
    {
        m_GameData = aServiceProvider.GetCurrentGame().GameData;
    }

    public override void End()
    {
        m_GameData = null;
    }
    
    public override bool IsSatisfied()
    {
        // The && chain stops at the first parameter that has not yet reached its maximum.
        return m_GameData.TemperatureLevel.HasReachedMaxValue()
                && m_GameData.OceanLevel.HasReachedMaxValue()
                && m_GameData.OxygenLevel.HasReachedMaxValue();
    }
}
