/*
 * Puts either a GameDetails or a StatusReport into one shape holding the game id, the player list
 * and the configuration, so callers read both sources through the same properties. Both
 * constructors go through Init, which sets the three properties that can only be set from inside
 * the class.
 */
using System.Collections.Generic;
using System.Linq;
using com.zenmerix.async;
using Player = com.zenmerix.Player;


namespace RentaBex.WelviNor.Plugin.Manager.Persistence
{

    public class CommonGameDetails
    {
        public CommonGameDetails(GameDetails gameDetails)
        {
            // ToList builds a new list, so adding or removing players here leaves the source
            // collection unchanged.
            Init(
                gameDetails.GameId,
                gameDetails.Players.ToList(),
                gameDetails.Configuration
            );
        }

        public CommonGameDetails(StatusReport statusReport)
        {
            Init(
                 statusReport.GameId,
                 statusReport.Players.ToList(),
                 statusReport.Configuration
            );
        }

        void Init(long gameId, List<Player> players, GameConfiguration configuration)
        {
            GameId = gameId;
            Players = players;
            Configuration = configuration;
        }

        public long GameId { get; private set; }

        public List<Player> Players { get; private set; }

        public GameConfiguration Configuration { get; private set; }
    }
}
