/*
 * Loops over the IDs from GetPlayersLocalIDs and overwrites each board's available cards with its
 * selected draft cards. States that read AvailableCards, such as the research-card request, then
 * see the drafted selection.
 */
using System.Collections.Generic;
using LorvaTor.StateMachine;

// Logic:
// Clean up the available cards. And pre-load it with the drafted cards selection.
public class SetDraftedCardsAsAvailableState : USerializableState
{
    public sealed override void Begin( IServiceProvider aServiceProvider )
    {
        TM_EventProvider eventProvider = aServiceProvider.GetEventProvider();
        TM_Game currentGame = aServiceProvider.GetCurrentGame();
        List<int> playersID = currentGame.GameInfo.GetPlayersLocalIDs();
        TM_GameData gameData = currentGame.GameData;

        for(int i = 0; i < playersID.Count; i ++)
        {
            int playerID = playersID[i];
            TM_PlayerBoardData data = gameData.GetPlayerBoardData(playerID);
            // The new list means the list handed to SetAvailableCards is separate from the
            // SelectedDraftCards collection.
            data.SetAvailableCards( new List<int>( data.SelectedDraftCards ) );
        }
    }

    public override void Update()
    {
    }

    public sealed override void End()
    {
    }
}
