/*
 * Draws a set of prelude cards when constructed and lets the player play one of them as a card
 * action. Playability, the AI pick and the human pick all go through CardPlayerAction objects kept
 * in the player's action bank. CreateActionsFromPreludeCards adds those actions and
 * RemoveActionsFromPreludeCards takes them out again. A human sees the drawn cards in a cards
 * screen, confirms a choice through a popup, and OnCardPlayed writes that choice into the shared
 * action event. The AI writes the same fields directly. HandleGameActionEvent then drops the
 * action of every drawn card except the chosen one.
 */
using RentaBex.WelviNor.Game.Domain.GameState.Events;
using LorvaTor;
using LorvaTor.Localization;
using LorvaTor.ScreenModule;
using System;
using System.Collections.Generic;
using CardID_Int = System.Int32;

public class SelectAndPlayPreludeCardPlayerAction : PlayerAction
{
    CardID_Int m_CardID;
    /// <summary>
    /// Filled once in the constructor; every method below works on this same list, so each instance
    /// draws its cards only once.
    /// </summary>
    List<int> m_PreludeCards;
    /// <summary>
    /// Holds OnCardPlayed as one delegate so the same instance is handed to both the cards screen
    /// and the expanded screen that the No answer reopens.
    /// </summary>
    Action<object[]> m_OnCardPlayed;

    public SelectAndPlayPreludeCardPlayerAction(int aPlayerID, CardID_Int aCardID, int aPreludeCardsCountToDraw) : base(aPlayerID)
    {
        m_CardID = aCardID;
        m_OnCardPlayed = OnCardPlayed;
        m_PreludeCards = MonoSingleton<GameManager>.Instance.Game.GameData.DrawPreludeCards(aPreludeCardsCountToDraw);
    }

    protected override bool EvaluateCanPlayActionSpecific()
    {
        // Returns true as soon as any drawn card can be played; an empty draw gives false. Each
        // check builds a fresh CardPlayerAction flagged as a prelude card instead of using the
        // bank.
        foreach (CardID_Int lPreludeCardID in m_PreludeCards)
        {
            CardPlayerAction lAction = new CardPlayerAction(m_PlayerBoardData.PlayerLocalID, lPreludeCardID, aIsPreludeCard: true);
            if (lAction.CanPlayAction())
            {
                return true;
            }
        }

        return false;
    }

    protected override float EvaluateAICostSpecific()
    {
        return 0;
    }

    public override float EvaluateAIValueSpecific()
    {
        // Create possibles actions
        CreateActionsFromPreludeCards(m_PreludeCards);
        // Evaluate possibles actions
        CardPlayerAction lTargetCardPlayerAction = null;
        // Starting at float.MinValue lets any playable card win; the strict less-than keeps the
        // first of several cards with equal points.
        float lMaxScore = float.MinValue;

        foreach (CardID_Int lPreludeCardID in m_PreludeCards)
        {
            CardPlayerAction lCardAction = m_PlayerBoardData.PlayerActionBank.GetCardPlayerAction(lPreludeCardID);
            // Cached playability is reset so that CanPlayAction reflects the current board before
            // scores are compared.
            lCardAction.ResetCachedPlayabilityValues(true);

            if (lCardAction.CanPlayAction() && lMaxScore < lCardAction.GetAIPoints())
            {
                lTargetCardPlayerAction = lCardAction;
                lMaxScore = lCardAction.GetAIPoints();
            }
        }

        // Link action event
        RentaBex.WelviNor.Game.Domain.GameState.Events.GameActionEvent lActionEvent = GetActionEvent();
        // Cleared first so that a second evaluation does not keep a sub-event from an earlier
        // pick.
        lActionEvent.SubActionEvents.Clear();

        if (lTargetCardPlayerAction != null)
        {
            lActionEvent.TargetChildActionID = lTargetCardPlayerAction.ActionID;
            lActionEvent.ChosenCards = new List<int>() { lTargetCardPlayerAction.CardData.CardId };
            lActionEvent.SubActionEvents.Add(lTargetCardPlayerAction.GetActionEvent());
        }
        else
        {
            // With no playable card, none of the actions created above is kept in the bank.
            RemoveActionsFromPreludeCards(m_PreludeCards);
        }

        // The value is always 0; the useful result is the filled action event.
        return 0;
    }

    public override bool RequireInputToCompleteAction(RentaBex.WelviNor.Game.Domain.GameState.Events.GameActionEvent aGameActionEvent)
    {
        // A TargetChildActionID of -1 means no card has been chosen yet, so input is still needed.
        return aGameActionEvent.TargetChildActionID == -1;
    }

    public override void AskUserForInput(Action aCallback)
    {
        SetEndOfPlayCallback(aCallback);
        // The drawn cards enter the hand and get bank actions before the screen opens, because the
        // screen lists HandPreludeCards and OnCardPlayed looks actions up in the bank.
        m_PlayerBoardData.SetPreludeCardsToHand(m_PreludeCards);
        CreateActionsFromPreludeCards(m_PreludeCards);

        GameFlow lFlow = MonoSingleton<GameManager>.Instance.Game.GameFlow;

        if (EvaluateCanPlayActionSpecific())
        {
            RentaBex.WelviNor.Game.Domain.GameState.Events.GameActionEvent lActionEvent = GetActionEvent();
            lActionEvent.ChosenCards = new List<int>();
            lActionEvent.SubActionEvents.Clear();

            List<int> lCardsToDisplay = m_PlayerBoardData.HandPreludeCards;
            object[] lScreenParameters = { m_PlayerBoardData.PlayerLocalID, EViewCardsScreenState.ViewPreludeCardsDuringAction, lCardsToDisplay, m_OnCardPlayed };
            MonoSingleton<GameManager>.Instance.Game.HUD.HUDScreenManager.ShowScreen(EScreen.ViewPlayerCardsScreen, "", lScreenParameters);
        }
        else
        {
            // When no card is playable, the cards leave the hand, and in replay or reload the
            // callback fires at once without a popup.
            RemovePreludeCardsOnlyFromHand(m_PreludeCards);

            if (lFlow.IsReplay || lFlow.IsReloadingGame)
            {
                ConsumeEndOfPlayCallback();
            }
            else
            {
                GenericPopupInfo lPopupInfo = new GenericPopupInfo();
                // All three buttons end the action the same way.
                lPopupInfo.OkButtonCallback = lPopupInfo.NoButtonCallback = lPopupInfo.YesButtonCallback = () =>
                {
                    ConsumeEndOfPlayCallback();
                };

                GenericPopup.Show(EGenericPopupPreset.YesOnly, LocalizationInterface.GetLocalizedText("Popup/RequirementsNotMet_noCardToPlay"), lPopupInfo);
            }
        }
    }

    /// <summary>
    /// Receives the chosen card id as the first selection parameter and asks for confirmation. Yes
    /// records the choice in the action event, ends the action, then takes the drawn cards out of
    /// the hand. No reopens the expanded cards screen with the same callback, so the player can
    /// choose again.
    /// </summary>
    public void OnCardPlayed(object[] aSelectionParams)
    {
        int lPreludeCardId = (int)aSelectionParams[0];
        CardPlayerAction lAction = m_PlayerBoardData.PlayerActionBank.GetCardPlayerAction(lPreludeCardId);
        GenericPopupInfo lPopupInfo = new GenericPopupInfo();
        lPopupInfo.YesButtonCallback = () =>
        {
            MonoSingleton<GameManager>.Instance.Game.HUD.EnableFunctionalities(false, false);
            RentaBex.WelviNor.Game.Domain.GameState.Events.GameActionEvent lActionEvent = GetActionEvent();
            lActionEvent.TargetChildActionID = lAction.ActionID;
            lActionEvent.ChosenCards = new List<int>() { lPreludeCardId };
            lActionEvent.SubActionEvents.Clear();
            lActionEvent.SubActionEvents.Add(lAction.GetActionEvent());
            ConsumeEndOfPlayCallback();
            RemovePreludeCardsOnlyFromHand(m_PreludeCards);
        };
        lPopupInfo.NoButtonCallback = () =>
        {
            ExpandPlayerCardsScreen lExPlayerScreen = MonoSingleton<GameManager>.Instance.Game.HUD.HUDScreenManager.ShowScreen(EScreen.ExpandPlayerCardsScreen) as ExpandPlayerCardsScreen;
            lExPlayerScreen.Initialize(m_PlayerBoardData.PlayerLocalID, lPreludeCardId, m_PlayerBoardData.HandPreludeCards, ECardState.SelectAndPlayPreludeCardAction, null, m_OnCardPlayed);
        };
        string lMsg = string.Format(LocalizationInterface.GetLocalizedText("GameMessage/CardPlayConfirm"), m_PlayerBoardData.PlayerActionBank.GetCardPlayerAction(lPreludeCardId).CardData.GetLocalizedName());
        TM_GenericPopup.ShowOptionnal(EGenericPopupPreset.YesNo, LocalizationInterface.GetLocalizedText("Menus/Confirm"), lMsg, lPopupInfo);
    }

    public override RentaBex.WelviNor.Game.Domain.GameState.Events.GameActionEvent CreateActionEventSpecific()
    {
        return new RentaBex.WelviNor.Game.Domain.GameState.Events.GameActionEvent(PlayerID, MonoSingleton<GameManager>.Instance.Game.GameInfo.UserAllowedToPlayLocalID, (int)EActionType.SelectAndPlayPreludeCard);
    }

    public override void HandleGameActionEvent(RentaBex.WelviNor.Game.Domain.GameState.Events.GameActionEvent aGameActionEvent, Action aCallback)
    {
        GameFlow lGameFlow = MonoSingleton<GameManager>.Instance.Game.GameFlow;

        if (lGameFlow.IsReplay || lGameFlow.IsReloadingGame)
        {
            // During replay or reload the bank actions are made here as well; cards that already
            // have an action are skipped.
            CreateActionsFromPreludeCards(m_PreludeCards);
        }

        // The callback runs before the unused actions are removed.
        aCallback?.Invoke();
        // A null or empty ChosenCards gives -1, which excludes no card from removal; otherwise the
        // chosen card keeps its action.
        int lUsedPreludeCardId = (aGameActionEvent.ChosenCards?.Count > 0) ? aGameActionEvent.ChosenCards[0] : -1;
        RemoveActionsFromPreludeCards(m_PreludeCards, lUsedPreludeCardId);
    }

    private void CreateActionsFromPreludeCards(List<CardID_Int> aPreludeCards)
    {
        foreach (int lPreludeCardId in aPreludeCards)
        {
            // Only missing actions are created, so repeated calls leave existing ones untouched.
            if (!m_PlayerBoardData.PlayerActionBank.IsExistsCardPlayerAction(lPreludeCardId))
            {
                m_PlayerBoardData.CreateActionFromPreludeCard(lPreludeCardId);
            }
        }
    }

    private void RemoveActionsFromPreludeCards(List<CardID_Int> aPreludeCards, int aButPreludeCardId = -1)
    {
        foreach (int lPreludeCardId in aPreludeCards)
        {
            // With the default of -1 no card is excluded, so every listed action is removed.
            if (lPreludeCardId != aButPreludeCardId)
            {
                m_PlayerBoardData.RemovePreludeCardAction(lPreludeCardId);
            }
        }
    }

    private void RemovePreludeCardsOnlyFromHand(List<CardID_Int> aPreludeCards)
    {
        foreach (int lPreludeCardId in aPreludeCards)
        {
            // Applied to every drawn card, including the one that was chosen.
            m_PlayerBoardData.RemovePreludeCardOnlyFromHand(lPreludeCardId);
        }
    }
}
