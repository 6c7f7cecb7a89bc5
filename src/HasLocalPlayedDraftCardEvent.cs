using RentaBex.WelviNor.Game.Domain.GameState.Events;

public class HasLocalPlayedDraftCardEvent : HasLocalPlayerPlayed<DraftCardEvent>
{
    /// <summary>
    /// The local board must hold exactly one card fewer than the event offered, and every card it
    /// holds must be among the offered ones, which marks this event as the one that took the pick.
    /// </summary>
    protected override bool IsEventValid(DraftCardEvent aEvent)
    {
        // Read at each check: applying a stash copies new board objects into the game data.
        TM_PlayerBoardData localPlayerBoardData = _GameData.GetPlayerBoardData(_MyPlayerID);
        return base.IsEventValid(aEvent)
        && localPlayerBoardData.AvailableCards.Count == aEvent.AvailableCards.Count - 1
        && localPlayerBoardData.AvailableCards.TrueForAll((cardID) => aEvent.AvailableCards.Contains(cardID));
    }
}
