/*
 * Groups the child actions that pay for a card effect and those that deliver its result into one
 * action. Both constructors turn their lists into child actions, spending ones first and resulting
 * ones after, and skip any entry whose CreatePlayerAction returns null. The action itself is
 * always playable, needs no input and scores zero for the AI. It finishes by invoking the
 * callback, so its work sits in the children.
 */
using RentaBex.WelviNor.Game.Domain.GameState.Events;
using LorvaTor;
using System;
using System.Collections.Generic;

public class SpendToGainPlayerAction : PlayerAction
{
    public SpendToGainPlayerAction(int aPlayerID, int aCardID, List<TM_CardEffect> aSpendingEffects, List<TM_CardEffect> aResultingEffects) : base(aPlayerID)
    {
        // One args object, carrying the player and card, is shared by every child created below.
        PlayerActionCreationArgs lCreationArgs = new PlayerActionCreationArgs() { PlayerID = aPlayerID, CardID = aCardID };

        for (int i = 0; i < aSpendingEffects.Count; i++)
        {
            PlayerAction lPlayerAction = aSpendingEffects[i].CreatePlayerAction(lCreationArgs);

            if (lPlayerAction != null)
            {
                AddChildAction(lPlayerAction);
            }
        }

        for (int i = 0; i < aResultingEffects.Count; i++)
        {
            PlayerAction lPlayerAction = aResultingEffects[i].CreatePlayerAction(lCreationArgs);

            if (lPlayerAction != null)
            {
                AddChildAction(lPlayerAction);
            }
        }
    }

    /// <summary>
    /// Takes the same steps as the effect-based constructor, using card actions instead of effects.
    /// </summary>
    public SpendToGainPlayerAction(int aPlayerID, int aCardID, List<TM_CardAction> aSpendingActions, List<TM_CardAction> aResultingActions) : base(aPlayerID)
    {
        PlayerActionCreationArgs lCreationArgs = new PlayerActionCreationArgs() { PlayerID = aPlayerID, CardID = aCardID };

        for (int i = 0; i < aSpendingActions.Count; i++)
        {
            PlayerAction lPlayerAction = aSpendingActions[i].CreatePlayerAction(lCreationArgs);

            if (lPlayerAction != null)
            {
                AddChildAction(lPlayerAction);
            }
        }

        for (int i = 0; i < aResultingActions.Count; i++)
        {
            PlayerAction lPlayerAction = aResultingActions[i].CreatePlayerAction(lCreationArgs);

            if (lPlayerAction != null)
            {
                AddChildAction(lPlayerAction);
            }
        }
    }

    protected override bool EvaluateCanPlayActionSpecific()
    {
        return true;
    }

    public override bool RequireInputToCompleteAction(RentaBex.WelviNor.Game.Domain.GameState.Events.GameActionEvent aGameActionEvent)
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

    public override RentaBex.WelviNor.Game.Domain.GameState.Events.GameActionEvent CreateActionEventSpecific()
    {
        // All three ids are -1, so the event names no player or action type.
        return new RentaBex.WelviNor.Game.Domain.GameState.Events.GameActionEvent(-1, -1, -1);
    }

    public override void HandleGameActionEvent(RentaBex.WelviNor.Game.Domain.GameState.Events.GameActionEvent aGameActionEvent, Action aCallback)
    {
        aCallback?.Invoke();
    }
}
