/*
 * Restores a stashed game snapshot when the state begins, and does nothing if the stash service
 * has none. When there is a snapshot, the event cursor is rewound, the game data and board are
 * replaced, the stashed random generator state is copied in, and StashedGameDataApplied is raised.
 */
using System;

using LorvaTor.StateMachine;
using RentaBex.WelviNor.Plugin.Domain.GameState;
using RentaBex.WelviNor.Game.Domain.GameState.Events;

public class ApplyStashedGameDataState : USerializableState
{
    public static event Action<StashGameDataService.StashedGameData> StashedGameDataApplied;

    public override void Begin(IServiceProvider aServiceProvider)
    {
        StashGameDataService.StashedGameData stashedGameData = aServiceProvider.GetStashGameDataService().Consume();
        if (stashedGameData == null)
        {
            return;
        }

        TM_Game game = aServiceProvider.GetCurrentGame();
        RandomGeneratorService aRNGService = aServiceProvider.GetRandomGeneratorService();
        ApplyStashedGameData(stashedGameData, game, aRNGService);
    }

    public override void Update()
    {
    }

    public override void End()
    {
    }

    private void ApplyStashedGameData(StashGameDataService.StashedGameData stashedGameData, TM_Game game, RandomGeneratorService aRNGService)
    {
        ResetGameState(game.GameInfo.GameState, stashedGameData.GameStateEventIndex);
        game.ForceSetGameData(stashedGameData.GameData);
        game.Board.RedrawBoardBasedOnGameData();
        aRNGService.DeepCopy(stashedGameData.RNGService);

        if (StashedGameDataApplied != null)
        {
            StashedGameDataApplied(stashedGameData);
        }
    }

    /// <summary>
    /// Clears the played flag of each game action event from the reset index up to the current one,
    /// then rewinds the cursor; with reset 5 and current 8, events 5 to 7 are cleared and the index
    /// becomes 5.
    /// </summary>
    private void ResetGameState(GameState gameState, int aResetIndex)
    {
        for (int i = aResetIndex; i < gameState.CurrentEventIndex; ++i)
        {
            IEvent currentEvent = gameState.Base.Events[i];

            if (currentEvent is GameActionEvent)
            {
                ((GameActionEvent)currentEvent).ResetHasPlayedAction();
            }
        }

        gameState.ForceSetCurrentEventIndex(aResetIndex);
    }
}
