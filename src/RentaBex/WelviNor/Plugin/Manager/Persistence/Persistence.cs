/*
 * Holds the session data that is meant to be saved: the connected player, game type, seats,
 * accepted invitations, game state and the current game details. Each of the two setters replaces
 * CurrentGameDetails from a GameDetails or a StatusReport, and a null argument clears it.
 */
using System;
using System.Collections.Generic;
using RentaBex.WelviNor.Plugin.Domain.GameState;
using RentaBex.WelviNor.Plugin.Domain.Players;
using com.zenmerix.async;
using Player = com.zenmerix.Player;

namespace RentaBex.WelviNor.Plugin.Manager.Persistence
{
    /// <summary>
    /// WelviNor Base class containing all the type that should be saved.
    /// </summary>
    [Serializable]
    public class Persistence
    {
        public Player ConnectedPlayer;

        public CommonGameDetails CurrentGameDetails { get; private set; }
        public GameType GameType;
        public List<IPlayerSeat> PlayerSeats;
        public List<int> InvitationAcceptedByPlayers;
        public GameStateBase GameState;        

        public void SetCurrentGameDetails(GameDetails gameDetails)
        {
            if(gameDetails == null)
            {
                CurrentGameDetails = null;
            }
            else
            {
                CurrentGameDetails = new CommonGameDetails(gameDetails);
            }
        }

        /// <summary>
        /// Whichever of the two setters runs last decides what CurrentGameDetails holds.
        /// </summary>
        public void SetCurrentStatusReport(StatusReport statusReport)
		{
			if(statusReport == null)
			{
                CurrentGameDetails = null;
			}
			else
			{
                CurrentGameDetails = new CommonGameDetails(statusReport);
			}
		}
    }
}
