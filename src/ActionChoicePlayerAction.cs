/*
 * Wraps several candidate actions from one card as optional child actions and lets either the
 * player or the AI pick one of them. A human choice opens the choice screen in AskUserForInput.
 * OnActionChosen then records the picked child's ID and event on this action's own event, and only
 * then runs the end-of-play callback stored earlier. The AI path in EvaluateAIValueSpecific writes
 * the same two fields for the best-valued playable child. RequireInputToCompleteAction keeps
 * reporting that input is needed until a child ID other than -1 has been recorded.
 */
using System.Collections.Generic;
using RentaBex.WelviNor.Game.Domain.GameState.Events;
using TorsaNix.Utils;
using LorvaTor;
using UnityEngine;

public class ActionChoicePlayerAction : PlayerAction
{
    private int m_CardID;

    public ActionChoicePlayerAction(int aPlayerID, int aCardID, List<TM_CardEffect> aCardChoices)
        : base(aPlayerID)
    {
        m_CardID = aCardID;

        PlayerActionCreationArgs actionCreationArgs = new PlayerActionCreationArgs()
        {
            PlayerID = aPlayerID,
            CardID = aCardID
        };

        PlayerAction playerAction = null;
        for (int i = 0; i < aCardChoices.Count; i++)
        {
            // Effects whose factory returns null are skipped, so there can be fewer children than
            // choices passed in.
            playerAction = aCardChoices[i].CreatePlayerAction(actionCreationArgs);
            if (playerAction != null)
            {
                playerAction.IsMandatory = false;
                AddChildAction(playerAction);
            }
        }
    }

    public ActionChoicePlayerAction(int aPlayerID, int aCardID, List<TM_CardAction> aCardChoices)
        : base(aPlayerID)
    {
        m_CardID = aCardID;

        PlayerActionCreationArgs actionCreationArgs = new PlayerActionCreationArgs()
        {
            PlayerID = aPlayerID,
            CardID = aCardID
        };

        PlayerAction playerAction;
        for (int i = 0; i < aCardChoices.Count; i++)
        {
            playerAction = aCardChoices[i].CreatePlayerAction(actionCreationArgs);
            if (playerAction != null)
            {
                playerAction.IsMandatory = false;
                AddChildAction(playerAction);
            }
        }
    }

    public ActionChoicePlayerAction(int aPlayerID, int aCardID, List<PlayerAction> aCardChoices) : base(aPlayerID)
    {
        m_CardID = aCardID;

        // Unlike the other two constructors, this one attaches the given action objects directly,
        // with no null check.
        foreach (PlayerAction playerAction in aCardChoices)
        {
            playerAction.IsMandatory = false;
            AddChildAction(playerAction);
        }
    }

    protected override bool EvaluateCanPlayActionSpecific()
    {
        // The choice is playable if at least one child is playable; with no children it returns
        // false.
        for (int i = 0; i < ChildActions.Count; i++)
        {
            if (ChildActions[i].CanPlayAction())
            {
                return true;
            }
        }

        return false;
    }

    public override bool RequireInputToCompleteAction(GameActionEvent aGameActionEvent)
    {
        // -1 means that no child has been chosen yet.
        return (aGameActionEvent.TargetChildActionID == -1);
    }

    public override void AskUserForInput(System.Action aCallback)
    {
        SetEndOfPlayCallback(aCallback);

        GameActionEvent gameActionEvent = GetActionEvent();
        // Sub-events are cleared here so events from an earlier choice do not stay attached while
        // the screen is open.
        gameActionEvent.SubActionEvents.Clear();

        ChooseCardActionInitInfo cardActionInitInfo = new ChooseCardActionInitInfo()
        {
            PlayerID = PlayerID,
            CardID = m_CardID,
            PlayerActionChoices = ChildActions,
            Callback = OnActionChosen
        };

        MonoSingleton<GameManager>.Instance.Game.HUD.HUDScreenManager.ShowScreen(EScreen.ChooseCardActionCardScreen,
            aInitInfo: cardActionInitInfo);

        // The resource type of each steal child is collected so the resource panel can show it;
        // the panel opens only if at least one steal child exists.
        List<EResourceType> targetedResources = new List<EResourceType>();
        for (int i = 0; i < ChildActions.Count; i++)
        {
            if (ChildActions[i] is StealResourcePlayerAction)
            {
                targetedResources.Add((ChildActions[i] as StealResourcePlayerAction).ResourceType);
            }
        }

        if (targetedResources.Count > 0)
        {
            MonoSingleton<GameManager>.Instance.Game.HUD.PlayerTabs.ShowResourcePanel(targetedResources);
        }
    }

    /// <summary>
    /// aActionIndex is a position in ChildActions, not an ActionID.
    /// </summary>
    private void OnActionChosen(int aActionIndex)
    {
        MonoSingleton<GameManager>.Instance.Game.HUD.HUDScreenManager.HideScreen(EScreen.ChooseCardActionCardScreen);

        GameActionEvent gameActionEvent = GetActionEvent();

        AsmoLogInfoAction(TorsaNix.Utils.AsmoLogger.Severity.Info,
            "Player " + gameActionEvent.PlayerLocalID + " made choice and played action " +
            ChildActions[aActionIndex]);

        // The child's ID and event are written before the callback at the end, so code resumed by
        // that callback sees the finished choice.
        gameActionEvent.TargetChildActionID = ChildActions[aActionIndex].ActionID;
        gameActionEvent.SubActionEvents.Clear();
        gameActionEvent.SubActionEvents.Add(ChildActions[aActionIndex].GetActionEvent());

        MonoSingleton<GameManager>.Instance.Game.HUD.PlayerTabs.HideResourcePanel();

        // Resumes the flow whose callback was stored by SetEndOfPlayCallback in AskUserForInput.
        ConsumeEndOfPlayCallback();
    }

    protected override float EvaluateAICostSpecific()
    {
        return 0f;
    }

    public override float EvaluateAIValueSpecific()
    {
        // Only strictly higher values replace the best, so ties keep the earlier child, and
        // children worth 0 or less are never picked. If no child is worth more than 0, the event
        // is left untouched and 0 is returned. For example, playable values 2, 5 and 5 pick index
        // 1.
        int bestActionIndex = -1;
        float bestActionValue = 0;
        for (int i = 0; i < ChildActions.Count; i++)
        {
            if (ChildActions[i].CanPlayAction() && (bestActionValue < ChildActions[i].GetAIValue()))
            {
                bestActionIndex = i;
                bestActionValue = ChildActions[i].GetAIValue();
            }
        }

        if (bestActionValue > 0f)
        {
            GameActionEvent gameActionEvent = GetActionEvent();
            gameActionEvent.SubActionEvents.Clear();
            gameActionEvent.SubActionEvents.Add(ChildActions[bestActionIndex].GetActionEvent());
            gameActionEvent.TargetChildActionID = ChildActions[bestActionIndex].ActionID;
        }

        return bestActionValue;
    }

    protected override bool IsAIValueRecursive()
    {
        return false;
    }

    public override GameActionEvent CreateActionEventSpecific()
    {
        return new GameActionEvent(PlayerID,
            MonoSingleton<GameManager>.Instance.Game.GameInfo.UserAllowedToPlayLocalID,
            (int)EActionType.ActionChoice);
    }

    /// <summary>
    /// The callback runs at once; this action does no work of its own here.
    /// </summary>
    public override void HandleGameActionEvent(GameActionEvent aGameActionEvent, System.Action aCallback)
    {
        aCallback?.Invoke();
    }
}
