/*
 * Asks the current event's player, with the proxy player passed along, for the final plant
 * conversion. The default input is a bare FinalPlantConversionEvent carrying only the two player
 * IDs.
 */
using RentaBex.WelviNor.Game.Domain.GameState.Events;
using RentaBex.WelviNor.Plugin.Domain.GameState;

[System.Serializable]
public class RequestFinalPlantConversionEventState : RequestInputState<FinalPlantConversionEvent>
{
    public override FinalPlantConversionEvent GetDefaultInput(int aPlayerID, int aProxyPlayerID)
    {
        return new FinalPlantConversionEvent( aPlayerID, aProxyPlayerID );
    }

    public override void RequestInput()
    {
        IEvent currentEvent = _EventProvider.CurrentEvent;
        TM_Player player = CurrentGameInfo.GetPlayerWithLocalId( currentEvent.PlayerLocalID );
        TM_Player proxyPlayer = CurrentGameInfo.GetPlayerWithLocalId( currentEvent.ProxyPlayerLocalID );

        player.RequestLastPlantConversion( proxyPlayer );
    }
}
