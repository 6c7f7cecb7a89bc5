/*
 * Builds a compound action that moves resources on one card. Each spending entry, then each
 * resulting entry, becomes a child AddResourceToCardPlayerAction bound to the same player and
 * card, keeping list order. The parent needs no input, reports it can always be played and has
 * zero AI cost and value. Its event handler only invokes the callback, so the children carry all
 * the work.
 */
using System.Collections.Generic;
using RentaBex.WelviNor.Game.Domain.GameState.Events;
using System;

public class ConvertCardResourcePlayerAction : PlayerAction
{
    public ConvertCardResourcePlayerAction(int aPlayerID, int aCardID, List<AddResourceToCardAction> aSpendingActions, List<AddResourceToCardAction> aResultingActions)
        : base(aPlayerID)
    {
        // Spending children are registered before resulting ones, so the child list keeps that
        // order.
        for (int i = 0; i < aSpendingActions.Count; i++)
        {
            AddResourceToCardAction switchAction = aSpendingActions[i];

            // Each child copies resource type, card target, value and minimum amount from its
            // entry unchanged.
            AddResourceToCardPlayerAction addSpendingAction = new AddResourceToCardPlayerAction(PlayerID, aCardID, switchAction.ResourceType, switchAction.CardResourceTarget, switchAction.Value, switchAction.MinimumAmountNeeded);
            AddChildAction(addSpendingAction);
        }

        for (int i = 0; i < aResultingActions.Count; i++)
        {
            AddResourceToCardAction switchAction = (AddResourceToCardAction)aResultingActions[i];

            AddResourceToCardPlayerAction addResultAction = new AddResourceToCardPlayerAction(PlayerID, aCardID, switchAction.ResourceType, switchAction.CardResourceTarget, switchAction.Value, switchAction.MinimumAmountNeeded);
            AddChildAction(addResultAction);
        }
    }

    protected override bool EvaluateCanPlayActionSpecific()
    {
        return true;
    }

    public override bool RequireInputToCompleteAction(GameActionEvent aGameActionEvent)
    {
        return false;
    }

    protected override float EvaluateAICostSpecific()
    {
        return 0;
    }

    public override float EvaluateAIValueSpecific()
    {
        return 0;
    }

    public override GameActionEvent CreateActionEventSpecific()
    {
        // The event carries -1 in each field, and this class reads none of them back.
        return new GameActionEvent(-1, -1, -1);
    }

    public override void HandleGameActionEvent(GameActionEvent aGameActionEvent, Action aCallback)
    {
        if (aCallback != null)
        {
            aCallback();
        }
    }
}
