/*
 * Callbacks reporting whether adding a player to or removing one from the ignored list or buddies
 * succeeded, given the player and a success flag.
 */
namespace TorsaNix.UserInterface
{
	public interface IIgnoredInteraction
	{
		void CallBackAddToIgnored(com.zenmerix.Player player, bool success);
		void CallBackRemoveFromIgnored(com.zenmerix.Player player, bool success);
	}

	public interface IBuddyInteraction
	{
		void CallBackAddBuddy(com.zenmerix.Player player, bool success);
		void CallBackRemoveBuddy(com.zenmerix.Player player, bool success);
	}
}
