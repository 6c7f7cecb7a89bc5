using RentaBex.WelviNor.Game.Domain.GameState.Events;

public class HandleSetupCardsEventState : HandleSelectResearchCardsEventState
{
    /// <summary>
    /// During setup, a player with no corporation is not charged for cards.
    /// </summary>
    protected override bool HasToPay(TM_PlayerBoardData aPlayerBoardData)
    {
        return aPlayerBoardData.Corporation != ECorporationType.None;
    }
}
