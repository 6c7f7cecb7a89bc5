/*
 * Notification for a failed purchase. The reason is the subject, and the product is kept in a
 * separate field because the subject holds only one value. Product is null when the store was
 * never initialized.
 */
using TorsaNix.Foundation;
using UnityEngine.Purchasing;

namespace TorsaNix.Store
{
    public class StoreManagerOnPurchaseFailedNotification : Notification
    {
        private Product _product;
        
        public const string Identifier = "StoreManagerOnPurchaseFailedNotification";

        public PurchaseFailureReason FailureReason => (PurchaseFailureReason)this.Subject;

        public Product Product => _product;

        public StoreManagerOnPurchaseFailedNotification(Product product, PurchaseFailureReason p) : base(Identifier, p)
        {
            _product = product;
        }
    }
}
