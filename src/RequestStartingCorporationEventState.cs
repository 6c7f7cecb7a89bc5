/*
 * Asks the current event's player to choose a corporation from those available on their board,
 * passing the proxy player, with a bare StartingCorporationEvent as default.
 * RequestStartingCardEventState listens to this state's PlayerInputSent.
 */
using RentaBex.WelviNor.Game.Domain.GameState.Events;

public class RequestStartingCorporationEventState : RequestInputState<StartingCorporationEvent>
{
    public override StartingCorporationEvent GetDefaultInput(int aPlayerID, int aProxyPlayerID)
    {
        return new StartingCorporationEvent(aPlayerID, aProxyPlayerID);
    }

    public override void RequestInput()
    {
        RentaBex.WelviNor.Plugin.Domain.GameState.IEvent currentEvent = _EventProvider.CurrentEvent;
        TM_Player player = CurrentGameInfo.GetPlayerWithLocalId(currentEvent.PlayerLocalID);
        TM_Player proxyPlayer = CurrentGameInfo.GetPlayerWithLocalId(currentEvent.ProxyPlayerLocalID);

        TM_PlayerBoardData playerBoardData = CurrentGameData.GetPlayerBoardData(player.LocalID);
        player.SelectCorporation(playerBoardData.AvailableCorporations, proxyPlayer);
    }
}
