/*
 * On entry, takes a snapshot of the game into the stash service. The snapshot holds a copy of the
 * game data, the game state's current event index and a new RandomGeneratorService built from the
 * live one.
 */
using RentaBex.WelviNor.Plugin.Domain.GameState;
using LorvaTor.StateMachine;
using UnityEngine;

[ System.Serializable ]
[ CreateAssetMenu( menuName = "State Machine/State/StashGameDataState"  ) ]
public class StashGameDataState : USerializableState
{
    public override void Begin( IServiceProvider aServiceProvider )
    {
        StashGameDataService stashGameDataService = aServiceProvider.GetStashGameDataService();

        TM_Game currentGame = aServiceProvider.GetCurrentGame();
        TM_GameData gameData = currentGame.GameData;
        GameState currentGameState = currentGame.GameInfo.GameState;
        RandomGeneratorService randomGeneratorService = aServiceProvider.GetRandomGeneratorService();

       

        // Assigning a new StashedGameData replaces any earlier stash, so only the latest snapshot
        // is kept.
        stashGameDataService.CurrentStash = new StashGameDataService.StashedGameData()
        {
            GameData = gameData.Copy<TM_GameData>(),
            GameStateEventIndex = currentGameState.CurrentEventIndex,
            RNGService = new RandomGeneratorService(randomGeneratorService)
        };
    }

    public override void Update()
    {
    }

    public override void End()
    {
    }
}
