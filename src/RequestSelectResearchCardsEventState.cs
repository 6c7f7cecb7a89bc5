/*
 * Asks the current event's player to choose which of their board's available cards to buy, passing
 * the proxy player. A bare SelectResearchCardsEvent is the default input.
 */
using RentaBex.WelviNor.Game.Domain.GameState.Events;
using RentaBex.WelviNor.Plugin.Domain.GameState;
using UnityEngine;

[System.Serializable]
public class RequestSelectResearchCardsEventState : RequestInputState<SelectResearchCardsEvent>
{
    public override SelectResearchCardsEvent GetDefaultInput(int aPlayerID, int aProxyPlayerID)
    {
        return new SelectResearchCardsEvent(aPlayerID, aProxyPlayerID);
    }

    public override void RequestInput()
    {
        IEvent currentEvent = _EventProvider.CurrentEvent;
        TM_Player player = CurrentGameInfo.GetPlayerWithLocalId(currentEvent.PlayerLocalID);
        TM_Player proxyPlayer = CurrentGameInfo.GetPlayerWithLocalId(currentEvent.ProxyPlayerLocalID);

        TM_PlayerBoardData playerBoardData = CurrentGameData.GetPlayerBoardData(player.LocalID);
        // In draft games, SetDraftedCardsAsAvailableState fills AvailableCards from the drafted
        // selection.
        player.SelectCardsToPurchase(playerBoardData.AvailableCards, proxyPlayer);
    }
}
