/*
 * Notification with no subject, matched by its Identifier string; observers react to the event
 * alone.
 */
using TorsaNix.Foundation;

namespace TorsaNix.Store
{
    public class StoreManagerOnLastSeenUpdated : Notification
    {
        public const string Identifier = "StoreManagerOnLastSeenUpdated";

        public StoreManagerOnLastSeenUpdated() : base(Identifier, null)
        {
        }
    }
}
