/*
 * Game state type that this game info creates through CreateGameState.
 */
using RentaBex.WelviNor.Plugin.Domain.GameState;

public class TM_GameState : GameState
{
    public TM_GameState(TM_GameInfo aGameInfo):base(aGameInfo)
    {
    }

}
