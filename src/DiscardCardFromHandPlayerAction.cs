/*
 * Discards chosen cards from a player's hand, then runs follow-up actions built from the card's
 * gained effects. For the AI, evaluation fills the action event's ChosenCards with the
 * lowest-valued hand cards. For a human, a popup fills ChosenCards when its sell event fires. In
 * replay, reload, empty-hand or remote online turns, ChosenCards is filled at once without the
 * popup. HandleGameActionEvent then removes those cards from the hand, sends them to the discard
 * pile and plays a shrinking hand animation before calling back.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using RentaBex.WelviNor.Game.Domain.GameState.Events;
using RentaBex.WelviNor.Plugin.Domain.GameState;
using TorsaNix.Utils;
using DG.Tweening;
using LorvaTor;

public class DiscardCardFromHandPlayerAction : PlayerAction
{
    /// <summary>
    /// Number of cards to pick; it is both the human agent's selection limit and the AI's pick
    /// count.
    /// </summary>
    int m_AmountToDiscard ;
    int m_CardId ;

    public DiscardCardFromHandPlayerAction( int aPlayerID , int aCardID , int aAmountToDraw , List<TM_CardEffect> aGainedEffects) : base(aPlayerID)
    {
        m_AmountToDiscard = aAmountToDraw;
        m_CardId = aCardID;

        PlayerActionCreationArgs creationArgs = new PlayerActionCreationArgs()
        {
            PlayerID = aPlayerID,
            CardID = aCardID
        };

        // Each gained effect becomes a child action sharing this player and card. Its event is
        // attached as a sub-event only once the discard is confirmed.
        for ( int i = 0; i < aGainedEffects.Count; i++ )
        {
            PlayerAction childAction = aGainedEffects[ i ].CreatePlayerAction(creationArgs);
            AddChildAction(childAction);
        }
    }

    protected override bool EvaluateCanPlayActionSpecific()
    {
        // Playable only with at least two cards in hand.
        return m_PlayerBoardData.HandCards.Count > 1;
    }

    protected override float EvaluateAICostSpecific()
    {
        return 0.0f;
    }

    public override float EvaluateAIValueSpecific()
    {
        // An empty hand gives a negative value and skips the card choice below.
        if ( m_PlayerBoardData.HandCards.Count == 0 )
            return -1;

        List<float> lHandValues = new List<float>();

        for ( int i = 0; i < m_PlayerBoardData.HandCards.Count; i++ )
        {
            PlayerAction lAction = new CardPlayerAction(PlayerID, m_PlayerBoardData.HandCards[ i ], false);
            lHandValues.Add(lAction.GetAIValue());
        }

        // Hand indices are sorted by ascending play value, so the first m_AmountToDiscard entries
        // point at the weakest cards by that measure. For example, values [5, 1, 3] give indices
        // [1, 2, 0].
        List<int> lOrderedHandIndices = Enumerable.Range(0, lHandValues.Count).OrderBy(i => lHandValues[ i ]).ToList();
        

        GameActionEvent lActionEvent = GetActionEvent();
        lActionEvent.ChosenCards = new List<int>();
        for ( int i = 0; i < m_AmountToDiscard; i++ )
        {
            lActionEvent.ChosenCards.Add(m_PlayerBoardData.HandCards[ lOrderedHandIndices[ i ] ]);
        }

        // Value grows with the discard count; for example, discarding 2 with CardDrawn 3 scores 2
        // * 3 / 2 = 3.
        return m_AmountToDiscard * m_PlayerDynamicValues.CardDrawn / 2f;
    }

    public override void AskUserForInput(Action aCallback)
    {
        SetEndOfPlayCallback(aCallback);
        TM_HumanAgent lAgent = GameManager.Instance.Game.GameInfo.GetPlayerWithLocalId(PlayerID).Agent as TM_HumanAgent;

        lAgent.ClearSelectedCards();
        lAgent.NumCardsToSelect = m_AmountToDiscard;

        // With no hand, during replay or reload, or on another player's online turn, the action
        // finishes at once. The selection was just cleared, so an empty choice is recorded.
        if ( m_PlayerBoardData.HandCards.Count == 0 || GameManager.Instance.Game.GameFlow.IsReplay || GameManager.Instance.Game.GameFlow.IsReloadingGame || ( GameManager.Instance.Game.GameInfo.IsOnline && !GameManager.Instance.Game.GameInfo.CurrentPlayer.IsMe() ) )
        {
            OnCardsSelected ();
        }
        else
        {
            GameManager.Instance.Game.HUD.HUDScreenManager.ShowScreen(EScreen.SellPatentPopupScreen, "", m_CardId);
            // The subscription is removed both in the handler and in CustomDispose, so a finished
            // or disposed action stops reacting to sell events.
            SellPatentPopupScreen.OnSellEvent += OnCardsSelected;
        }
        
    }

    protected override void CustomDispose()
    {
        SellPatentPopupScreen.OnSellEvent -= OnCardsSelected;
        base.CustomDispose();
    }

    void OnCardsSelected (object aSender, EventArgs args)
    {
        SellPatentPopupScreen.OnSellEvent -= OnCardsSelected;
        OnCardsSelected ();
    }
    /// <summary>
    /// Copies the agent's selection into the event. Sub-events are cleared first, so a repeated
    /// call does not duplicate them, and they are re-added only when exactly m_AmountToDiscard
    /// cards were picked.
    /// </summary>
    void OnCardsSelected()
    {
        GameActionEvent lActionEvent = GetActionEvent();
        TM_HumanAgent lAgent = GameManager.Instance.Game.GameInfo.GetPlayerWithLocalId(PlayerID).Agent as TM_HumanAgent;
        lActionEvent.ChosenCards = new List<int>(lAgent.SelectedCardIDs);

        lActionEvent.SubActionEvents.Clear();
        if ( lAgent.SelectedCardIDs.Count == m_AmountToDiscard )
        {
            for ( int i = 0; i < ChildActions.Count; i++ )
            {
                lActionEvent.SubActionEvents.Add(ChildActions[ i ].GetActionEvent());
            }
        }

        lAgent.ClearSelectedCards();

        ConsumeEndOfPlayCallback();
    }

    public override GameActionEvent CreateActionEventSpecific()
    {
        return new GameActionEvent(PlayerID, GameManager.Instance.Game.GameInfo.UserAllowedToPlayLocalID, (int)EActionType.DiscardCardFromHand);
    }

    public override bool RequireInputToCompleteAction( GameActionEvent aGameActionEvent )
    {
        // An event with no chosen cards still needs the player's choice.
        return aGameActionEvent.ChosenCards.Count == 0;
    }

    public override void HandleGameActionEvent(GameActionEvent aGameActionEvent, Action aCallback)
    {
        TM_GameData gameData = GameManager.Instance.Game.GameData;
        TM_PlayerBoardData playerBoardData = gameData.GetPlayerBoardData(aGameActionEvent.PlayerLocalID);

        if ( aGameActionEvent.ChosenCards.Count > 0 )
        {
            List<int> lCardsDiscarded = aGameActionEvent.ChosenCards;

            for ( int i = 0; i < lCardsDiscarded.Count; i++ )
            {
                playerBoardData.RemoveCardFromHand(lCardsDiscarded[ i ]);
            }
            gameData.DiscardActionCards(lCardsDiscarded);
        }

        if ( aCallback != null )
        {
            if ( aGameActionEvent.ChosenCards.Count > 0 )
            {
                // The negative count animates cards leaving the hand, and the callback runs at the
                // end of that sequence.
                GameManager.Instance.Game.HUD.PlayerTray.GetReceiveHandCardsSequence(-aGameActionEvent.ChosenCards.Count, playerBoardData.HandCards.Count).AppendCallback(() => { aCallback.Invoke(); } );
            }
            else
            {
                aCallback.Invoke();
            }
        }
    }
}
