/*
 * Prepares the listed players at game start. Each player's action bank is reset and initialized
 * again, and then each player gets the same starting terraform rating. Subclasses call this
 * BeginState first and apply their own setup on top of it.
 */
using System;
using System.Collections.Generic;
using LorvaTor;
using UnityEngine;

[CreateAssetMenu (menuName = "State Machine/Phase/InitializationPhase")]
[Serializable]
public class InitializationPhase : TM_Phase
{
    [SerializeField]
    [Tooltip ("Terraform rate at the start of the game.")]
    private int m_StartingTerraformRate;

    protected override void BeginState (IServiceProvider aServiceProvider)
    {
        base.BeginState (aServiceProvider);
        InitializePlayer ();

        TM_Game     currentGame      = GetCurrentGame ();
        TM_GameInfo aGameInfo        = currentGame.GameInfo;
        TM_GameData aGameData        = currentGame.GameData;
        List<int>   aPlayerLocalIDs  = aGameInfo.GetPlayersLocalIDs ();

        for (int i = 0; i < aPlayerLocalIDs.Count; i++)
        {
            int aPlayerLocalID = aPlayerLocalIDs[i];
            // The same configured value goes to each player; CustomInitializationPhase later
            // overwrites it with per-player values.
            aGameData.GetPlayerBoardData (aPlayerLocalID).SetTerraformingRating (m_StartingTerraformRate);
        }
    }

    private void InitializePlayer ()
    {
        List <int> playerLocalIds = MonoSingleton<GameManager>.Instance.Game.GameInfo.GenerationPlayerOrder;
        foreach (int localPlayerID in playerLocalIds)
        {
            PlayerActionBank playerActionBank = MonoSingleton<GameManager>.Instance.Game.GameData.GetPlayerBoardData (localPlayerID).PlayerActionBank;
            // Reset comes before Initialize, so the bank is rebuilt from empty each time this
            // phase begins.
            playerActionBank.ResetActionBank ();
            playerActionBank.Initialize ();
        }
    }
}
