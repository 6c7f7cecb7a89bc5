/*
 * Notification posted once for each unlocked product. The id is carried in InAppID while the
 * subject stays null, so observers must read InAppID.
 */
using TorsaNix.Foundation;
using UnityEngine.Purchasing;

namespace TorsaNix.Store
{
    public class StoreManagerProcessPurchaseNotification : Notification
    {
        public const string Identifier = "StoreManagerProcessPurchaseNotification";
        public readonly string InAppID;
        public StoreManagerProcessPurchaseNotification(string args) : base(Identifier, null)
        {
            InAppID = args;
        }
    }
}
