/*
 * Condition for the end of a solo game, based on a generation number set in the inspector.
 */
using LorvaTor.StateMachine;
using System;
using UnityEngine;

[CreateAssetMenu(menuName = "State Machine/Condition/SoloLastTurnCondition")]
[Serializable]
public class SoloLastTurnCondition : USerializableCondition
{
    [SerializeField]
    [Tooltip("The generation number after which the solo mode ends.")]
    private int m_LastGenerationNumber;
    public int LastGenerationNumber
    {
        get { return m_LastGenerationNumber; }
        private set { m_LastGenerationNumber = value; }
    }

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
        // Met from the configured generation onward: with a value of 14, generation 14 already
        // satisfies it, and so does every later one.
        return m_GameData.GenerationLevel >= LastGenerationNumber;
    }
}
