/*
 * Offers starting corporations. Begin gives each player in generation order the list returned by
 * GetAvailableCorporations and stores it on that player's board. The base version draws
 * m_CorporationCountToDraw corporations (2 unless set on the asset) from the game data. Subclasses
 * override it to change the list.
 */
using System;
using System.Collections.Generic;

using UnityEngine;

using LorvaTor.StateMachine;

public class InitAvailableCorporationsState : USerializableState
{
    [SerializeField]
    [Tooltip("Amount of corporation cards to draw at the start of the phase.")]
    private int m_CorporationCountToDraw = 2;

    public override void Begin(IServiceProvider aServiceProvider)
    {
        TM_Game game = aServiceProvider.GetCurrentGame();
        TM_GameData gameData = game.GameData;

        List<int> generationPlayerOrder = game.GameInfo.GenerationPlayerOrder;
        List<ECorporationType> availableCorporationsList = null;

        for (int i = 0; i < generationPlayerOrder.Count; i++)
        {
            availableCorporationsList = this.GetAvailableCorporations(gameData);
            gameData.GetPlayerBoardData(generationPlayerOrder[i]).SetAvailableCorporations(availableCorporationsList);
        }
    }

    public override void Update()
    {
        
    }

    public override void End()
    {
        
    }

    /// <summary>
    /// This is called once per player, so each player gets a separate draw.
    /// </summary>
    protected virtual List<ECorporationType> GetAvailableCorporations(TM_GameData aGameData)
    {
        return aGameData.DrawCorporations(this.m_CorporationCountToDraw);
    }
}
