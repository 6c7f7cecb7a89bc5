/*
 * Prepares a draft by giving each player in generation order a new, empty SelectedDraftCards set,
 * so no earlier selection carries over. Update and End do nothing.
 */
using System;
using System.Collections.Generic;

using UnityEngine;

using LorvaTor.StateMachine;

public class InitDraftCardState : USerializableState
{
    public override void Begin(IServiceProvider aServiceProvider)
    {
        TM_Game game = aServiceProvider.GetCurrentGame();
        TM_GameData gameData = game.GameData;

        List<int> generationOrder = game.GameInfo.GenerationPlayerOrder;
        for (int i = 0; i < generationOrder.Count; i++)
        {
            int playerId = generationOrder[i];
            gameData.GetPlayerBoardData(playerId).SelectedDraftCards = new HashSet<int>();
        }
    }

    public override void Update()
    {
        
    }

    public override void End()
    {
        
    }
}
