/*
 * Asks the list controller to open the player overlay for one player; the controller works out the
 * link and the pick handler itself.
 */
using TorsaNix.Foundation;
using com.zenmerix;

namespace TorsaNix.UserInterface
{
	public class PlayerOverlayShowPlayerNotification : Notification
    {
        public const string Identifier = "PlayerOverlayShowPlayerNotification";

		public PlayerOverlayShowPlayerNotification(Player player) : base(Identifier, null)
		{
			Player = player;
		}

        public Player Player { get; }
    }
}
