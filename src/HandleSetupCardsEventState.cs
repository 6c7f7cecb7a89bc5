using RentaBex.WelviNor.Game.Domain.GameState.Events;

public class HandleSetupCardsEventState : HandleSelectResearchCardsEventState
{
    /// <summary>
    /// During setup, a player with the Beginner corporation receives the cards free.
    /// </summary>
    protected override bool HasToPay(TM_PlayerBoardData aPlayerBoardData)
    {
        return aPlayerBoardData.Corporation != ECorporationType.Beginner;
    }
}
