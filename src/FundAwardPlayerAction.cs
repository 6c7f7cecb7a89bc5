using System;
using System.Collections.Generic;
using System.Linq;
using RentaBex.WelviNor.Game.Domain.GameState.Events;
using RentaBex.WelviNor.Plugin.Domain.GameState;
using LorvaTor;
using UnityEngine;
using LorvaTor.Audio;
using TorsaNix.Utils;
using LorvaTor.Configuration;
using LorvaTor.Audio.Snapshots;


/// <summary>
/// Offers one optional child award action per award of the current board, then stores the chosen
/// award and its sub-event on its own event.
/// </summary>
public class FundAwardPlayerAction : PlayerAction
{
    private int m_CostToBuy;

    public FundAwardPlayerAction(int aPlayerID, int aCardID, int aCostToBuy) : base(aPlayerID)
    {
        m_CostToBuy = aCostToBuy;

        PlayerActionCreationArgs args = new PlayerActionCreationArgs();
        args.PlayerID = aPlayerID;
        args.CardID = aCardID;

        var boardAttribute = MonoSingleton<GameManager>.Instance.Game.GameData.BoardData.BoardTypeAttribute;
        // The awards are the EAwardType fields carrying the board's attribute, so an award without
        // it never gets a child action here.
        EAwardType[] awards = typeof(EAwardType).GetFields()
            .Where(field => field.GetCustomAttributes(boardAttribute, false).Any())
            .Select(field => (EAwardType) field.GetRawConstantValue())
            .ToArray();

        foreach (var award in awards)
        {
            PlayerAction awardPa = new AwardPlayerAction(aPlayerID, award, m_CostToBuy);
            // The constructor never returns null, so this check always passes.
            if (awardPa != null)
            {
                awardPa.IsMandatory = false;
                AddChildAction(awardPa);
            }
        }
    }

    /// <summary>
    /// Playable only when the megacredit cost can be paid, at least one achievement slot is left,
    /// and at least one child award can be played.
    /// </summary>
    protected override bool EvaluateCanPlayActionSpecific()
    {
        bool canBuyAward = false;
        foreach (var action in ChildActions)
        {
            if (action.CanPlayAction(false))
            {
                canBuyAward = true;
                break;
            }
        }

        return m_PlayerBoardData.CanPayCost(m_CostToBuy, EResourceType.MegaCredit) &&
               MonoSingleton<GameManager>.Instance.Game.GameData.AwardsData.AvailableNumberOfAchievements() > 0 &&  canBuyAward;
    }

    protected override float EvaluateAICostSpecific()
    {
        return 0;
    }

    /// <summary>
    /// Picks the best-valued playable award and writes the choice into the action event, so an AI
    /// player needs no input screen.
    /// </summary>
    public override float EvaluateAIValueSpecific()
    {
        List<int> recomendedActions = new List<int>();
        // With no playable child this stays float.MinValue and is returned, plus the additional
        // action value, as the score.
        float bestValue = float.MinValue;
        for (int i = 0; i < ChildActions.Count; i++)
        {
            if (ChildActions[i].CanPlayAction(false))
            {
                float evaluatedValue = ChildActions[i].GetAIValue();
                if (bestValue < evaluatedValue)
                {
                    recomendedActions.Clear();
                    recomendedActions.Add(i);
                    bestValue = evaluatedValue;
                }
                else if (bestValue == evaluatedValue)
                {
                    recomendedActions.Add(i);
                }
            }
        }

        if (recomendedActions.Count > 0)
        {
            RandomGeneratorService randomService = MonoSingleton<GameManager>.Instance.Game.GetRandomGeneratorService();
            // Next(n) returns values below n, so with one candidate this is Next(0) and index 0;
            // with three tied candidates only indexes 0 and 1 can come out.
            int randomSelectedAction = recomendedActions[randomService.LocalRandom.Next(recomendedActions.Count - 1)];

            var eventToPrepareForAI = GetActionEvent();
            // The award choice is stored on the event itself, so replaying it picks the same child
            // without asking again.
            eventToPrepareForAI.Achievement = new AchievementEventParam(1, (int)((AwardPlayerAction) ChildActions[randomSelectedAction]).AwardType);
            eventToPrepareForAI.TargetChildActionID = ChildActions[randomSelectedAction].ActionID;
            eventToPrepareForAI.SubActionEvents.Clear();
            eventToPrepareForAI.SubActionEvents.Add(ChildActions[randomSelectedAction].GetActionEvent());
        }

        // The additional action value is added even when no award could be played.
        bestValue += m_PlayerDynamicValues.AdditionalActionValue;

        return bestValue;
    }

    public override GameActionEvent CreateActionEventSpecific()
    {
        return new GameActionEvent(PlayerID, MonoSingleton<GameManager>.Instance.Game.GameInfo.UserAllowedToPlayLocalID, (int) EActionType.FundAward)
        {
            Quantity = m_CostToBuy
        };
    }

    /// <summary>
    /// A TargetChildActionID of -1 means no award has been chosen yet.
    /// </summary>
    public override bool RequireInputToCompleteAction(GameActionEvent aGameActionEvent)
    {
        return aGameActionEvent.TargetChildActionID == -1;
    }

    public override void AskUserForInput(Action aCallback)
    {
        SetEndOfPlayCallback(aCallback);
        // Clears sub-events left from an earlier choice, so only the award picked now is replayed.
        GetActionEvent().SubActionEvents.Clear();
        var initInfo = new FundAwardInitInfo {CostToBuy = m_CostToBuy, Callback = OnAwardChosen};
        MonoSingleton<GameManager>.Instance.Game.HUD.HUDScreenManager.ShowScreen(EScreen.FundAwards, "", initInfo);
    }

    void OnAwardChosen(int aAwardChosen)
    {
        MonoSingleton<GameManager>.Instance.Game.HUD.HUDScreenManager.HideScreen(EScreen.FundAwards);
        GameActionEvent actionEvent = GetActionEvent();
        actionEvent.Achievement = new AchievementEventParam(1, aAwardChosen);
        // Returns null when no child matches the chosen award, and the next line would then throw.
        PlayerAction action = GetAwardAction((EAwardType) aAwardChosen);
        actionEvent.TargetChildActionID = action.ActionID;
        actionEvent.SubActionEvents.Clear();
        actionEvent.SubActionEvents.Add(action.GetActionEvent());

        ConsumeEndOfPlayCallback();
    }

    /// <summary>
    /// Paying the cost and the award effect are left to the child sub-event queued with this one.
    /// </summary>
    public override void HandleGameActionEvent(GameActionEvent aGameActionEvent, Action aCallback)
    {
        aCallback?.Invoke();
    }

    /// <summary>
    /// Every child is assumed to be an AwardPlayerAction, since the constructor adds nothing else.
    /// </summary>
    PlayerAction GetAwardAction(EAwardType aAwardType)
    {
        foreach (PlayerAction pa in ChildActions)
        {
            if (((AwardPlayerAction) pa).AwardType == aAwardType)
            {
                return pa;
            }
        }

        return null;
    }
}
