/*
 * Notification with no subject; StoreManager.Launch registers ExternalStoreNotificationPurchase
 * under this same Identifier string, so posting it rescans owned DLC.
 */
using TorsaNix.Foundation;

namespace TorsaNix.Store
{
    public class ExternalStorePurchaseNotification : Notification
    {
        public const string Identifier = "ExternalStorePurchaseNotification";

        public ExternalStorePurchaseNotification() : base(Identifier, null)
        {
        }
    }
}
