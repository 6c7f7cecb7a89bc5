/*
 * Asks the current event's player to choose among the prelude cards listed as available on their
 * board, with the proxy player passed along. The default input is a bare SelectPreludeCardsEvent.
 */
using UnityEngine;
using RentaBex.WelviNor.Game.Domain.GameState.Events;

[System.Serializable]
[CreateAssetMenu( menuName = "State Machine/Prelude Phase/RequestSelectPreludeCardsEventState" )]
public class RequestSelectPreludeCardsEventState : RequestInputState<SelectPreludeCardsEvent>
{
    public override SelectPreludeCardsEvent GetDefaultInput(int aPlayerID, int aProxyPlayerID)
    {
        return new SelectPreludeCardsEvent(aPlayerID, aProxyPlayerID);
    }

    public override void RequestInput()
    {
        RentaBex.WelviNor.Plugin.Domain.GameState.IEvent currentEvent = _EventProvider.CurrentEvent;
        TM_Player player = CurrentGameInfo.GetPlayerWithLocalId(currentEvent.PlayerLocalID);
        TM_Player proxyPlayer = CurrentGameInfo.GetPlayerWithLocalId(currentEvent.ProxyPlayerLocalID);

        // The board is looked up by the LocalID of the player resolved from the event's
        // PlayerLocalID.
        TM_PlayerBoardData playerBoardData = CurrentGameData.GetPlayerBoardData(player.LocalID);
        player.SelectPreludeCards(playerBoardData.AvailablePreludeCards, proxyPlayer);
    }
}
