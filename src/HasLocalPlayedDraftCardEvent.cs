/*
 * Narrows the local-player check for draft events: an event counts only if the local player's
 * board now holds exactly one card fewer than that event's available cards, and every card on the
 * board appears among them.
 */
using RentaBex.WelviNor.Game.Domain.GameState.Events;

public class HasLocalPlayedDraftCardEvent : HasLocalPlayerPlayed<DraftCardEvent>
{
    private TM_PlayerBoardData m_LocalPlayerBoardData;

    public override void Begin(IServiceProvider aServiceProvider)
    {
        base.Begin(aServiceProvider);

        m_LocalPlayerBoardData = _GameData.GetPlayerBoardData(_MyPlayerID);
    }

    public override void End()
    {
        base.End();

        m_LocalPlayerBoardData = null;
    }

    protected override bool IsEventValid(DraftCardEvent aEvent)
    {
        // Read again at each check: applying a stash copies new board objects into the game data.
        m_LocalPlayerBoardData = _GameData.GetPlayerBoardData(_MyPlayerID);
        // Example: an event offering cards 3, 5 and 8 matches a board holding 3 and 8, one card
        // having been taken from that offer.
        return base.IsEventValid(aEvent)
        && m_LocalPlayerBoardData.AvailableCards.Count == aEvent.AvailableCards.Count - 1
        && m_LocalPlayerBoardData.AvailableCards.TrueForAll((cardID) => aEvent.AvailableCards.Contains(cardID));
    }
}
