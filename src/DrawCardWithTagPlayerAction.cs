/*
 * Draws cards carrying a given tag by turning over action cards one at a time. Each card without
 * the tag is discarded, until enough matching cards are found or the counted cards run out. The
 * matching cards go to the hand, and the event's Quantity is rewritten to how many were found.
 * Outside reloads, the found cards are shown on a screen whose completion action plays the hand
 * animation and then calls back.
 */
using System;
using RentaBex.WelviNor.Game.Domain.GameState.Events;
using LorvaTor;

public class DrawCardWithTagPlayerAction : PlayerAction
{
    private int m_AmountToDraw;
    /// <summary>
    /// ETagType.None selects cards with no tags at all, not any card.
    /// </summary>
    private ETagType m_TagToDraw;


    public DrawCardWithTagPlayerAction(int aPlayerID, int aAmountToDraw, ETagType aTagToDraw) : base(aPlayerID)
    {
        m_AmountToDraw = aAmountToDraw;
        m_TagToDraw = aTagToDraw;
    }

    protected override bool EvaluateCanPlayActionSpecific()
    {
        // The tag search covers both the deck and the discard pile, while the count check covers
        // only the deck.
        return GameManager.Instance.Game.GameData.CountRemaningActionCard() > 0 && IsExistCardWithTagInRemainingCards(m_TagToDraw);
    }

    protected override float EvaluateAICostSpecific()
    {
        return 0.0f;
    }

    public override float EvaluateAIValueSpecific()
    {
        // For example, 2 cards with FreeCardValue 3 and a tag bonus of 1 give 2 * (3 + 1) = 8.
        return m_AmountToDraw * (m_PlayerDynamicValues.FreeCardValue + m_PlayerDynamicValues.GetBonusByTagType(m_TagToDraw));
    }

    public override GameActionEvent CreateActionEventSpecific()
    {
        var eventResult = new GameActionEvent(PlayerID, GameManager.Instance.Game.GameInfo.UserAllowedToPlayLocalID, (int)EActionType.DrawCardWithTag);
        eventResult.Quantity = m_AmountToDraw;
        eventResult.TagType = (int)m_TagToDraw;
        return eventResult;
    }

    public override bool RequireInputToCompleteAction(GameActionEvent aGameActionEvent)
    {
        return false;
    }

    public override void HandleGameActionEvent(GameActionEvent aGameActionEvent, Action aCallback)
    {
        TM_PlayerBoardData playerBoard = GameManager.Instance.Game.GameData.GetPlayerBoardData(aGameActionEvent.PlayerLocalID);

        if (aGameActionEvent.Quantity == 0)
        {
            aCallback?.Invoke();
            return;
        }

        System.Collections.Generic.List<int> lListCardDrawed = new System.Collections.Generic.List<int>();

        System.Collections.Generic.List<int> drawnCards = new System.Collections.Generic.List<int>();
        // The bound is read once before drawing, so each remaining card can be examined.
        int lRemainingCount = GameManager.Instance.Game.GameData.CountRemaningActionCard();
        for (int i = 0; i < lRemainingCount; ++i)
        {
            drawnCards = GameManager.Instance.Game.GameData.DrawActionCards(1);
            // Matching cards are kept, and the search stops once m_AmountToDraw are held; any
            // cards not yet turned over stay in the deck.
            if (IsCardContainsTag(drawnCards[0], m_TagToDraw))
            {
                lListCardDrawed.Add(drawnCards[0]);
                if (lListCardDrawed.Count == m_AmountToDraw) break;
            }
            else
            {
                // Non-matching cards are discarded one at a time as they are turned over.
                GameManager.Instance.Game.GameData.DiscardActionCards(drawnCards);
            }
        }

        playerBoard.AddCardsToHand(lListCardDrawed);
        // Quantity now holds the number actually found, which can be below the request, and the
        // hand animation below reads it.
        aGameActionEvent.Quantity = lListCardDrawed.Count;

        if (GameManager.Instance.Game.GameFlow.IsReloadingGame)
        {
            aCallback?.Invoke();
        }
        else
        {
            // This runs when the reveal screen completes, so the hand animation and the callback
            // follow the reveal.
            Action lAction = () =>
                             {
                                 GameManager.Instance.Game.HUD.PlayerTray.GetReceiveHandCardsSequence(aGameActionEvent.Quantity, playerBoard.HandCards.Count).AppendCallback( () =>
                                 {
                                     aCallback?.Invoke();
                                 } );
                             };

            ShowOpponentCardInitInfo showOpponentCardInfo =

                new ShowOpponentCardInitInfo(PlayerID, lListCardDrawed, false, "Board/drawn", lAction);
            GameManager.Instance.Game.HUD.HUDScreenManager.ShowScreen(EScreen.ShowOpponentCardScreen, "", showOpponentCardInfo);
        }

    }

    private bool IsExistCardWithTagInRemainingCards(ETagType aTagType)
    {
        foreach (int itCardId in GameManager.Instance.Game.GameData.GetActionCardsDeckCopy())
        {
            if (IsCardContainsTag(itCardId, aTagType))
                return true;
        }

        foreach (int itCardId in GameManager.Instance.Game.GameData.GetDiscardedCardsCopy())
        {
            if (IsCardContainsTag(itCardId, aTagType))
                return true;
        }

        return false;
    }

    private bool IsCardContainsTag(int aCardID, ETagType aTagType)
    {
        // With ETagType.None, a card matches only when its tag list is empty.
        if (aTagType == ETagType.None)
            return GameManager.Instance.DataSet.CardDataSet.GetCardById(aCardID).Tags.Count == 0;
        else
            return GameManager.Instance.DataSet.CardDataSet.GetCardById(aCardID).Tags.Contains(aTagType);
    }
}
