/*
 * Carries a request to add or remove a buddy link to a player. The overlay posts it, and the list
 * controller handles it and reports the outcome back through Origin.
 */
using TorsaNix.Foundation;
using com.zenmerix;

namespace TorsaNix.UserInterface
{
	public class BuddyLinkModifiedNotification : Notification
    {
	    public const string Identifier = "BuddyLinkModifiedNotification";
  
	    public BuddyLinkModifiedNotification(IBuddyInteraction origin, Player player, bool add) : base(Identifier, null)
	    {
            Player = player;
            Add = add;
            Origin = origin;
	    } 
 
        public Player Player { get; }
 
        public bool Add { get; }
        
        public IBuddyInteraction Origin { get; }
    }
}
