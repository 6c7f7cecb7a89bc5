/*
 * Picks the next player to act in the action phase and skips players who have passed this
 * generation. It reads the current generation's GameActionEvent history and collects the local IDs
 * whose PASS action ended their turn. Once everyone has passed, it falls back to the generation
 * order. Otherwise it scans the turn list in a circle from the previous player.
 */
using System.Collections.Generic;
using RentaBex.WelviNor.Game.Domain.GameState.Events;
using UnityEngine;

[System.Serializable]
[CreateAssetMenu(menuName = "State Machine/State/RequestActionPlayerChangeState")]
public class RequestActionPlayerChangeState : RequestPlayerChangeState
{
	[SerializeField]
    StandardLastTurnCondition m_StandardLastTurnCondition;

    public override int GetNextPlayerLocalID(List<int> aNextPlayers, int aPreviousPlayerID)
    {
        int nextPlayerCount = aNextPlayers.Count;
        int generationLevel = GetCurrentGame().GameData.GenerationLevel;
        EStateMachine currentPhase = GetCurrentGame().GameFlow.CurrentPhase;
        // Only this generation's GameActionEvents are read, so passes from earlier generations
        // don't count.
        List<GameActionEvent> generationActionHistory = _EventHistory.GetGenerationEventHistory<GameActionEvent>( generationLevel );
        HashSet<int> passedPlayersIDs = new HashSet<int>();

        for( int i = 0; i < generationActionHistory.Count; i++ )
        {
            GameActionEvent gameEvent = generationActionHistory[ i ];
            if( gameEvent.ActionType != (int)TM_EGameAction.PASS )
                continue;
            
            // A PASS action marks its player as passed when the turn ended as PASS, or, in the
            // Prelude phase only, as PASS_DURING_PRELUDE. The set ignores repeats, so each player
            // counts once.
            if(gameEvent.TurnEndType == (int)GameActionEvent.ETurnEnd.PASS || ( currentPhase == EStateMachine.Prelude && gameEvent.TurnEndType == (int)GameActionEvent.ETurnEnd.PASS_DURING_PRELUDE ) )
                passedPlayersIDs.Add(gameEvent.PlayerLocalID);
        }

        // Everyone has passed, so the turn goes back to the generation order: its first player in
        // Prelude, when the last-turn condition holds or when one player plays alone, otherwise its
        // second player.
        if(passedPlayersIDs.Count == nextPlayerCount)
        {
            if(currentPhase == EStateMachine.Prelude || m_StandardLastTurnCondition.IsSatisfied() || nextPlayerCount == 1)
                return CurrentGameInfo.GenerationPlayerOrder[0];
            else 
                return CurrentGameInfo.GenerationPlayerOrder[1];
        }

        // -1 means no player has been found yet; the loop stops at the first hit or after one full
        // lap.
        int nextPlayerIndex = -1;

        int nextPlayerID;
        int candidateIndex = aNextPlayers.IndexOf(aPreviousPlayerID);
        int candidateStep = 0;
        // The search starts one past the previous player and wraps. With list [3,1,2], previous
        // player 1 and player 2 passed, it tries index 2 (player 2, skipped), then index 0, which
        // gives 3. A previous ID not in the list gives IndexOf -1, so the search starts at index
        // 0.
        int candidateID = (candidateIndex + 1) % nextPlayerCount;
        while(candidateStep < nextPlayerCount && nextPlayerIndex == -1)
        {
            nextPlayerID = aNextPlayers[candidateID];
            if(!passedPlayersIDs.Contains(nextPlayerID))
                nextPlayerIndex = candidateID;
            candidateStep ++;
            candidateID = (candidateID + 1) % nextPlayerCount;
        }

        // Returns the first player in the circular scan who is not in the passed set.
        return aNextPlayers[ nextPlayerIndex ];
    }
}
