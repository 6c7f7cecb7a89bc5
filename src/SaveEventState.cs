/*
 * On entry, refreshes the game state's summary with each player's corporation and the current
 * generation. It then appends the provider's current event to the game state and saves the game
 * through SaveGameManager. Last, it clears the provider's ToSave flag.
 */
using RentaBex.WelviNor.Plugin.Domain.GameState;
using LorvaTor;
using LorvaTor.StateMachine;
using TerraformingMarsProto;
using UnityEngine;

[System.Serializable]
[CreateAssetMenu( menuName = "State Machine/State/SaveEventState" )]
public class SaveEventState : USerializableState
{
    public override void Begin( IServiceProvider aServiceProvider )
    {
        TM_Game currentGame = aServiceProvider.GetCurrentGame();
        TM_GameInfo currentGameInfo = currentGame.GameInfo;
        IEvent currentEvent = aServiceProvider.GetEventProvider().CurrentEvent;

        StateSummary summary = currentGameInfo.GameState.StateSummary;
        for( int i = 0; i < currentGameInfo.GetPlayerCount(); i ++ )
        {
            // Board data is keyed by local IDs 1 to N, so summary slot i takes player i+1. Players
            // beyond the summary's list are skipped, and a missing board records None.
            TM_PlayerBoardData playerBoardData = currentGame.GameData.GetPlayerBoardData(i+1);
            if( i < summary.Players.Count )
                summary.Players[i].Coporation = (int) ( playerBoardData?.Corporation ?? ECorporationType.None ); 
        }
        summary.Generation = currentGame.GameData.GenerationLevel;

        currentGameInfo.GameState.SaveEvent( currentEvent );

        MonoSingleton<SaveGameManager>.Instance.SaveCurrentGame();

        aServiceProvider.GetEventProvider().CurrentStatus &= ~TM_EventProvider.EStatus.ToSave;
    }

    public override void Update()
    { }

    public override void End()
    { }
}
