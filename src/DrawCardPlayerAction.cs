/*
 * Draws a fixed number of action cards into a player's hand, with no choice involved. The count
 * travels in the event's Quantity. HandleGameActionEvent draws that many cards, adds them to the
 * hand and plays the hand animation unless the game is reloading.
 */
using System;
using RentaBex.WelviNor.Game.Domain.GameState.Events;
using TorsaNix.Utils;
using LorvaTor;

public class DrawCardPlayerAction : PlayerAction
{
	/// <summary>
	/// SetAmountToDraw can change this before the event is created, because
	/// CreateActionEventSpecific copies it into Quantity.
	/// </summary>
	private int m_AmountToDraw;

	public DrawCardPlayerAction(int aPlayerID, int aAmountToDraw) : base(aPlayerID)
    {
		m_AmountToDraw = aAmountToDraw;
    }

    protected override bool EvaluateCanPlayActionSpecific()
    {
        // Any remaining card makes the action playable, even when fewer than m_AmountToDraw are
        // left.
        return GameManager.Instance.Game.GameData.CountRemaningActionCard() > 0;
    }

    protected override float EvaluateAICostSpecific()
    {
        return 0.0f;
    }

    public override float EvaluateAIValueSpecific()
    {
        // For example, drawing 2 with FreeCardValue 3 scores 6.
        return m_AmountToDraw * m_PlayerDynamicValues.FreeCardValue;
    }

    public override GameActionEvent CreateActionEventSpecific()
    {
		var eventResult = new GameActionEvent(PlayerID, GameManager.Instance.Game.GameInfo.UserAllowedToPlayLocalID, (int)EActionType.DrawCard);
		eventResult.Quantity = m_AmountToDraw;
		return eventResult;
    }

    public void SetAmountToDraw(int aNewQuantity)
    {
        m_AmountToDraw = aNewQuantity;
    }

    public override bool RequireInputToCompleteAction(GameActionEvent aGameActionEvent)
    {
        return false;
    }

    public override void HandleGameActionEvent(GameActionEvent aGameActionEvent, Action aCallback)
    {
        TM_PlayerBoardData lPlayerData = GameManager.Instance.Game.GameData.GetPlayerBoardData(aGameActionEvent.PlayerLocalID);

        // A zero draw calls back at once without touching the deck or the HUD.
        if ( aGameActionEvent.Quantity == 0 )
        {
            aCallback?.Invoke();
            return;
        }

        foreach ( int lCardID in GameManager.Instance.Game.GameData.DrawActionCards( aGameActionEvent.Quantity ) )
        {
            lPlayerData.AddCardToHand(lCardID);
        }

        if ( GameManager.Instance.Game.GameFlow.IsReloadingGame )
        {
            aCallback?.Invoke();
        }
        else
        {
            HUD_PlayerTray lPlayerTray = GameManager.Instance.Game.HUD.PlayerTray;

            // The callback runs when the receive-cards sequence reaches its end.
            lPlayerTray.GetReceiveHandCardsSequence( aGameActionEvent.Quantity, lPlayerData.HandCards.Count )
                       .AppendCallback( () =>
                       {
                           aCallback?.Invoke();
                       } );
        }

    }

}
