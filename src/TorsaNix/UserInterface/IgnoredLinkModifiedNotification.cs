/*
 * Carries a request to add or remove an ignore link to a player. The list controller sends it to
 * the server and reports the outcome back through Origin.
 */
using TorsaNix.Foundation;
using com.zenmerix;

namespace TorsaNix.UserInterface
{
	public class IgnoredLinkModifiedNotification : Notification
    {
	    public const string Identifier = "IgnoredLinkModifiedNotification";
  
	    public IgnoredLinkModifiedNotification(IIgnoredInteraction origin, Player player, bool add) : base(Identifier, null)
	    {
            Player = player;
            Add = add;
            Origin = origin;
	    } 
 
        public Player Player { get; }
 
        public bool Add { get; }
        
        public IIgnoredInteraction Origin { get; }
    }
}
