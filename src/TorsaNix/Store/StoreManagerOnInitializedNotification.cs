/*
 * Notification with no subject that StoreManager posts once Unity purchasing hands over its
 * controller.
 */
using TorsaNix.Foundation;

namespace TorsaNix.Store
{
    public class StoreManagerOnInitializedNotification : Notification
    {
        public const string Identifier = "StoreManagerOnInitializeFailedNotification";

        public StoreManagerOnInitializedNotification() : base(Identifier, null)
        {
        }
    }
}
