/*
 * Sets a temporary card or global parameter discount on a player without asking for input. For the
 * AI it scores the discount as the best value among other available actions, or among hand-card
 * actions whose global parameter requirement the discount would make reachable. That best value is
 * multiplied by the current player's remaining actions. CreateActionEventSpecific carries the
 * amount and type in the event, and HandleGameActionEvent writes the quantity into the player's
 * passive values.
 */
using System;
using System.Collections.Generic;

using RentaBex.WelviNor.Game.Domain.GameState.Events;
using LorvaTor;

public class AddTemporaryDiscountPlayerAction : PlayerAction
{
    private ETemporaryDiscountType m_TemporaryDiscountType;
    private int m_Amount;

    public AddTemporaryDiscountPlayerAction(int aPlayerID, ETemporaryDiscountType aTemporaryDiscountType, int aAmount) : base(aPlayerID)
    {
        m_TemporaryDiscountType = aTemporaryDiscountType;
        m_Amount = aAmount;
    }

    protected override bool EvaluateCanPlayActionSpecific()
    {
        return true;
    }

    public override float EvaluateAIValueSpecific()
    {
        float retVal = 0;
        int nbActionsLeft = MonoSingleton<GameManager>.Instance.Game.GameInfo.CurrentPlayer.NbActionsLeft;

        var actionEvent = GetActionEvent();

        // The type is read from the action event, not the field, so the event must already exist
        // as built by CreateActionEventSpecific.
        if (actionEvent.TemporaryDiscountType == (int)ETemporaryDiscountType.Card)
        {
            List<PlayerAction> flaggedActions = new List<PlayerAction>();
            foreach (var action in m_PlayerBoardData.PlayerActionBank.AvailableActions)
            {
                // Skips itself and any action already flagged by an evaluation further up the call
                // stack, so nested evaluations do not revisit them.
                if(action.ActionID != ActionID && actionEvent.TemporaryDiscountType == (int)ETemporaryDiscountType.Card && !action.AIEvaluated)
                {
                    action.AIEvaluated = true;
                    flaggedActions.Add(action);
                    float evaluatedAction = action.EvaluateAIValueSpecific();
                    retVal = Math.Max(retVal, evaluatedAction);
                }
            }
            // Only the flags set by this call are cleared afterwards.
            foreach (PlayerAction action in flaggedActions)
            {
                action.AIEvaluated = false;
            }
        }
        
        if (actionEvent.TemporaryDiscountType == (int)ETemporaryDiscountType.GlobalParameter)
        {
            foreach (var cardId in m_PlayerBoardData.HandCards)
            {
                var cardData = MonoSingleton<GameManager>.Instance.DataSet.CardDataSet.GetCardById(cardId);
                foreach (var reqCheck in cardData.Requirements)
                {
                    if (reqCheck.RequirementType == ECardRequirement.GlobalParameterValue)
                    {
                        bool isInterestingCard = false;
                        if (!reqCheck.CanFulfillRequirement()) //We still have to work for this feature...
                        {
                            // Raises the discount temporarily to test whether the requirement
                            // becomes reachable, then lowers it by the same amount so the board
                            // ends unchanged.
                            m_PlayerBoardData.PassiveValues.TemporaryGlobalParameterDiscount += m_Amount;
                            if (reqCheck.CanFulfillRequirement())
                            {
                                isInterestingCard = true;
                            }
                            m_PlayerBoardData.PassiveValues.TemporaryGlobalParameterDiscount -= m_Amount; //Reset value
                        }


                        if (isInterestingCard)
                        {
                            //Try to find our feature
                            foreach (var action in cardData.Actions)
                            {
                                // Each of the card's actions is created fresh for the current
                                // player and evaluated, keeping the best score.
                                PlayerActionCreationArgs actionCreationArgs = new PlayerActionCreationArgs
                                {
                                    CardID = cardId,
                                    PlayerID = MonoSingleton<GameManager>.Instance.Game.GameInfo.CurrentPlayerLocalId
                                };
                                PlayerAction playerAction = action.CreatePlayerAction(actionCreationArgs);
                                float actionEvaluation = playerAction.EvaluateAIValueSpecific();
                                retVal = Math.Max(retVal, actionEvaluation);
                            }
                        }
                    }
                }
            }
        }

        // Example: best value 5 with 2 actions left scores 10; no actions left scores 0.
        return nbActionsLeft * retVal;
    }

    protected override float EvaluateAICostSpecific()
    {
        return 0;
    }

    public override GameActionEvent CreateActionEventSpecific()
    {
        return new GameActionEvent(PlayerID, 
            MonoSingleton<GameManager>.Instance.Game.GameInfo.UserAllowedToPlayLocalID,
            (int)EActionType.AddTemporaryDiscount)
        {
            Quantity = m_Amount,
            TemporaryDiscountType = (int)m_TemporaryDiscountType
        };
    }

    public override bool RequireInputToCompleteAction(GameActionEvent aGameActionEvent)
    {
        return false; //No user input needed
    }

    public override void HandleGameActionEvent(GameActionEvent aGameActionEvent, Action aCallback)
    {
        TM_PlayerBoardData playerBoardData = MonoSingleton<GameManager>.Instance.Game.GameData.GetPlayerBoardData(aGameActionEvent.PlayerLocalID);

        switch (aGameActionEvent.TemporaryDiscountType)
        {
            case (int)ETemporaryDiscountType.Card:
                // Replaces any earlier discount of the same kind rather than adding to it. Other
                // type values change nothing, but the callback still runs.
                playerBoardData.PassiveValues.TemporaryCardDiscount = aGameActionEvent.Quantity;
                break;
            case (int)ETemporaryDiscountType.GlobalParameter:
                playerBoardData.PassiveValues.TemporaryGlobalParameterDiscount = aGameActionEvent.Quantity;
                break;
        }

        aCallback?.Invoke();
    }
}
