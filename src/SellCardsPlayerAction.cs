/*
 * Lets a player discard cards from hand in exchange for MegaCredits at the Sell Patents standard
 * project price per card. For AI players, EvaluateAIValueSpecific fills the selection with every
 * hand card whose requirements cannot be met. Human players pick cards on the sell patent popup.
 * Its static OnSellEvent is subscribed in AskUserForInput and removed either when it fires or on
 * dispose. HandleGameActionEvent applies the card list stored in the event: it removes and
 * discards the cards, credits the player, and animates the change unless a game is reloading.
 */
using RentaBex.WelviNor.Game.Domain.GameState.Events;
using LorvaTor;
using LorvaTor.Localization;
using LorvaTor.ScreenModule;
using System;

public class SellCardsPlayerAction : PlayerAction
{
    public SellCardsPlayerAction(int aPlayerID) : base(aPlayerID)
    {
    }

    protected override bool EvaluateCanPlayActionSpecific()
    {
        // For AI agents the action is playable only if at least one hand card fails its
        // requirements, since only such cards are put up for sale below; human players may always
        // open the sale.
        LorvaTor.EltaVio.BaseAgent lPlayerAgent = MonoSingleton<GameManager>.Instance.Game.GameInfo.GetPlayerWithLocalId(PlayerID).PlayingAgent;

        if (lPlayerAgent is TM_AIAgent)
        {
            foreach (int lCardId in m_PlayerBoardData.HandCards)
            {
                TM_CardData lCardInfo = MonoSingleton<GameManager>.Instance.DataSet.CardDataSet.GetCardById(lCardId);

                if (!lCardInfo.CanFulfillRequirements())
                {
                    return true;
                }
            }

            return false;
        }
        else
        {
            return true;
        }
    }

    public override float EvaluateAIValueSpecific()
    {
        RentaBex.WelviNor.Game.Domain.GameState.Events.GameActionEvent lActionEvent = GetActionEvent();

        foreach (int lCardId in m_PlayerBoardData.HandCards)
        {
            TM_CardData lCardInfo = MonoSingleton<GameManager>.Instance.DataSet.CardDataSet.GetCardById(lCardId);

            if (!lCardInfo.CanFulfillRequirements())
            {
                // The score is the count of unplayable cards times the per-card project value; for
                // example, two such cards at a value of 3 give 6.
                lActionEvent.Cards.Add(lCardId);
            }
        }

        return lActionEvent.Cards.Count * m_PlayerDynamicValues.GetStandardProjectValue(EStandardProject.SellPatents);
    }

    protected override float EvaluateAICostSpecific()
    {
        return 0;
    }

    public override RentaBex.WelviNor.Game.Domain.GameState.Events.GameActionEvent CreateActionEventSpecific()
    {
        RentaBex.WelviNor.Game.Domain.GameState.Events.GameActionEvent lEvent = new RentaBex.WelviNor.Game.Domain.GameState.Events.GameActionEvent(PlayerID, MonoSingleton<GameManager>.Instance.Game.GameInfo.UserAllowedToPlayLocalID, (int)EActionType.SellCards);
        // Starts empty, so RequireInputToCompleteAction reports that input is needed until cards
        // are chosen.
        lEvent.Cards = new System.Collections.Generic.List<int>();

        return lEvent;
    }

    public override bool RequireInputToCompleteAction(RentaBex.WelviNor.Game.Domain.GameState.Events.GameActionEvent aGameActionEvent)
    {
        return aGameActionEvent.Cards.Count == 0;
    }

    public override void AskUserForInput(Action aCallback)
    {
        SetEndOfPlayCallback(aCallback);
        TM_HumanAgent lPlayerAgent = MonoSingleton<GameManager>.Instance.Game.GameInfo.GetPlayerWithLocalId(PlayerID).Agent as TM_HumanAgent;
        // The selection is cleared before the popup so that earlier picks do not carry over.
        lPlayerAgent.ClearSelectedCards();

        SellPatentPopupScreen lSellScreen = MonoSingleton<ScreenManager>.Instance.GetScreen(EScreen.SellPatentPopupScreen) as SellPatentPopupScreen;
        SellPatentPopupScreen.OnSellEvent += OnCardsSelected;

        // When the parent is the Sell Patents standard project, the screen's sell-button behaviour
        // is triggered right away.
        if (ParentAction is StandardProjectPlayerAction && ((StandardProjectPlayerAction)ParentAction).StandardProjectType == EStandardProject.SellPatents)
        {
            lSellScreen.OnEndBehaviorSellButtonTriggered();
        }
    }

    protected override void CustomDispose()
    {
        SellPatentPopupScreen.OnSellEvent -= OnCardsSelected;
        base.CustomDispose();
    }

    void OnCardsSelected(object aSender, EventArgs args)
    {
        // Unsubscribing first makes the static event run this handler only once per request.
        SellPatentPopupScreen.OnSellEvent -= OnCardsSelected;

        RentaBex.WelviNor.Game.Domain.GameState.Events.GameActionEvent lActionEvent = GetActionEvent();
        TM_HumanAgent lPlayerAgent = MonoSingleton<GameManager>.Instance.Game.GameInfo.GetPlayerWithLocalId(PlayerID).Agent as TM_HumanAgent;
        // Copied into a new list, so clearing the agent's selection next does not change the
        // event.
        lActionEvent.Cards = new System.Collections.Generic.List<int>(lPlayerAgent.SelectedCardIDs);

        lPlayerAgent.ClearSelectedCards();

        ConsumeEndOfPlayCallback();
    }

    public override void HandleGameActionEvent(RentaBex.WelviNor.Game.Domain.GameState.Events.GameActionEvent aGameActionEvent, Action aCallback)
    {
        // Remove cards
        TM_PlayerBoardData lBoardData = MonoSingleton<GameManager>.Instance.Game.GameData.GetPlayerBoardData(aGameActionEvent.PlayerLocalID);
        lBoardData.RemoveCardsFromHand(aGameActionEvent.Cards);
        MonoSingleton<GameManager>.Instance.Game.GameData.DiscardActionCards(aGameActionEvent.Cards);

        // Increment MCreds
        int lSellCost = MonoSingleton<GameManager>.Instance.DataSet.GetStandardProjectDataSet(MonoSingleton<GameManager>.Instance.Game.GameData.BoardData.BoardType).GetStandardProjectDataInfoByType(EStandardProject.SellPatents).Price * aGameActionEvent.Cards.Count;
        TM_PlayerProductionResourceData lMCreds = lBoardData.ResourceBank[EResourceType.MegaCredit];
        lMCreds.IncrementQuantityValue(lSellCost);

        // A reloading game skips the animation and continues at once.
        if (MonoSingleton<GameManager>.Instance.Game.GameFlow.IsReloadingGame)
        {
            aCallback?.Invoke();
        }
        else
        {
            // Animation
            DG.Tweening.Sequence lResourceQuantityChange;
            // The sequence starts from the hand-size change, negative by the number sold. The
            // tray's MegaCredit animation is added only when that player is displayed, the tab
            // change is always added, and the callback runs after all of them.
            lResourceQuantityChange = MonoSingleton<GameManager>.Instance.Game.HUD.PlayerTray.GetReceiveHandCardsSequence(-aGameActionEvent.Cards.Count, lBoardData.HandCards.Count);

            if (MonoSingleton<GameManager>.Instance.Game.HUD.PlayerTray.IsCurrentlyDisplayingPlayer(PlayerID))
            {
                lResourceQuantityChange.Append(MonoSingleton<GameManager>.Instance.Game.HUD.PlayerTray.GetResourceAnimationSequence(EResourceType.MegaCredit, false, lMCreds.Quantity, lSellCost));
            }
            lResourceQuantityChange.Append(MonoSingleton<GameManager>.Instance.Game.HUD.PlayerTabs.GetResourceQuantityChangeSequence(PlayerID, EResourceType.MegaCredit, false, lSellCost));

            lResourceQuantityChange.AppendCallback(() =>
            {
                aCallback?.Invoke();
            });
        }
    }
}
