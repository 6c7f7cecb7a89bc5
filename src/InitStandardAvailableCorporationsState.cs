/*
 * A corporation offer variant. It reads UseBeginnerCorporation from the game info before the base
 * deal, and when that is on, it puts Beginner at the front of every player's drawn list.
 */
using System;
using System.Collections.Generic;

using UnityEngine;

using LorvaTor.StateMachine;

public class InitStandardAvailableCorporationsState : InitAvailableCorporationsState
{
    /// <summary>
    /// Cached in Begin because GetAvailableCorporations receives only the game data. It must be set
    /// before base.Begin calls that method.
    /// </summary>
    private bool m_UseBeginnerCorporation;

    public override void Begin(IServiceProvider aServiceProvider)
    {
        TM_Game game = aServiceProvider.GetCurrentGame();
        this.m_UseBeginnerCorporation = game.GameInfo.UseBeginnerCorporation;

        base.Begin(aServiceProvider);
    }

    protected override List<ECorporationType> GetAvailableCorporations(TM_GameData aGameData)
    {
        var availableCorporationsList = base.GetAvailableCorporations(aGameData);
        if (this.m_UseBeginnerCorporation)
        {
            availableCorporationsList.Insert(0, ECorporationType.Beginner);
        }

        return availableCorporationsList;
    }
}
