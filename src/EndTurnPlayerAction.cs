/*
 * Ends or passes the player's turn. The action is always playable, needs no input and applies
 * nothing, so its work is choosing the end type written into the event and scoring that choice for
 * the AI.
 */
using System;
using RentaBex.WelviNor.Game.Domain.GameState.Events;
using LorvaTor;

public class EndTurnPlayerAction : PlayerAction
{
    /// <summary>
    /// Fixed ID for this action; the ActionID setter discards any assigned value, so the ID stays
    /// int.MaxValue.
    /// </summary>
    public const int END_TURN_ACTION_ID = int.MaxValue;

    public override int ActionID
    {
        get {
            return END_TURN_ACTION_ID;
        }
        set {

        }
    }

    public EndTurnPlayerAction(int aPlayerID) : base(aPlayerID)
    {

    }

    public override bool RequireInputToCompleteAction( GameActionEvent aGameActionEvent )
    {
        return false;
    }

    public override GameActionEvent CreateActionEventSpecific()
    {
        TM_GameInfo gameInfo = GameManager.Instance.Game.GameInfo;
        GameActionEvent lActionEvent = new GameActionEvent(PlayerID, gameInfo.UserAllowedToPlayLocalID, (int)EActionType.EndTurn);

        TM_Player lPlayer = gameInfo.GetPlayerWithLocalId(PlayerID);

        if ( GameManager.Instance.Game.GameFlow.CurrentPhase == EStateMachine.Prelude )
        {
            lActionEvent.TurnEndType = (int)EEndTurnType.PassPrelude;
        }
        else if ( gameInfo.IsSoloModeGame() )
        {
            lActionEvent.TurnEndType = (int)EEndTurnType.Pass;
        }
        else
        {
            // The turn counts as a pass when no action was spent, meaning NbActionsLeft still
            // equals MaxNbActionPerTurn. For example, with a maximum of 2 and 1 left, it becomes
            // EndTurn.
            lActionEvent.TurnEndType = lPlayer.NbActionsLeft == GameManager.Instance.DataSet.MaxNbActionPerTurn
                ? (int)EEndTurnType.Pass
                : (int)EEndTurnType.EndTurn;
        }

        return lActionEvent;
    }

    protected override bool EvaluateCanPlayActionSpecific()
    {
        return true;
    }

    protected override float EvaluateAICostSpecific()
    {
        return 0.0f;
    }

    public override float EvaluateAIValueSpecific()
    {
        float lValue = m_PlayerBoardData.PlayerDynamicValues.EndTurnBaseValue;
        int lMC = m_PlayerBoardData.ResourceBank[ EResourceType.MegaCredit ].Quantity;
        int lTR = m_PlayerBoardData.TerraformingRating;
        // A weak economy raises the value; for example, 10 megacredits and a rating of 20 against
        // a threshold of 35 adds 1.
        if ( (lMC + lTR) < m_PlayerBoardData.PlayerDynamicValues.EndTurnEconomyThreshold )
        {
            lValue += 1.0f;
        }

        return lValue;
    }

    public override void HandleGameActionEvent(GameActionEvent aGameActionEvent, Action aCallback)
    {
        // Nothing is applied here; the callback is invoked directly.
        aCallback?.Invoke();
    }
}
