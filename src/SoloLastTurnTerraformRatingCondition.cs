/*
 * Condition for ending a solo game once the player's terraforming rating reaches the threshold set
 * in the inspector.
 */
using LorvaTor.StateMachine;
using System;
using UnityEngine;

[CreateAssetMenu(menuName = "State Machine/Condition/SoloLastTurnTerraformRatingCondition")]
[Serializable]
public class SoloLastTurnTerraformRatingCondition : USerializableCondition
{
    [SerializeField]
    [Tooltip("The terraforming rating to reach after which the solo mode ends.")]
    private int m_TerraformRatingToReach;
    public int TerraformRatingToReach
    {
        get { return m_TerraformRatingToReach; }
        private set { m_TerraformRatingToReach = value; }
    }

    private TM_PlayerBoardData m_PlayerBoardData;

    public override void Begin(IServiceProvider aServiceProvider)
    {
        TM_Game currentGame = aServiceProvider.GetCurrentGame();
        // The board data belongs to whoever is the current player when Begin runs and is kept
        // until End, so a later change of current player does not change which board is checked.
        m_PlayerBoardData = currentGame.GameData.GetPlayerBoardData(currentGame.GameInfo.CurrentPlayerLocalId);
    }

    public override void End()
    {
        m_PlayerBoardData = null;
    }

    public override bool IsSatisfied()
    {
        // The test is inclusive: with a threshold of 63, a rating of exactly 63 satisfies it.
        return m_PlayerBoardData.TerraformingRating >= TerraformRatingToReach;
    }
}
