/*
 * Notification posted by StoreManager.InitiatePurchase with the product id as its subject;
 * PurchaseEventArgs reads that subject back as a string, or null if it is not one.
 */
using TorsaNix.Foundation;
using UnityEngine.Purchasing;

namespace TorsaNix.Store
{
    public class StoreManagerInitiatePurchaseNotification : Notification
    {
        public const string Identifier = "StoreManagerInitiatePurchaseNotification";

        public string PurchaseEventArgs => this.Subject as string;

        public StoreManagerInitiatePurchaseNotification(string productID) : base(Identifier, productID)
        {
        }
    }
}
