/*
 * Records a player's draft picks on their board data, removes each picked card id from the cards
 * still available to them, and then marks the event handled.
 */
using RentaBex.WelviNor.Game.Domain.GameState.Events;

public class HandleDraftCardEventState : HandleEventState<DraftCardEvent>
{
    public override void HandleEvent(DraftCardEvent aEventToHandle)
    {
        TM_PlayerBoardData playerBoardData = _GameData.GetPlayerBoardData(aEventToHandle.PlayerLocalID);
        playerBoardData.SelectedDraftCards = aEventToHandle.SelectedCards;

        // Remove the selected cards from the available ones
        foreach (int cardID in playerBoardData.SelectedDraftCards)
        {
            playerBoardData.AvailableCards.Remove(cardID);
        }

        UpdateEventStatus();
    }
}
