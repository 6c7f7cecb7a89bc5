/*
 * Notification that carries a boolean result as its subject. OperationResult unboxes it and throws
 * if the subject is not a bool.
 */
using TorsaNix.Foundation;

namespace TorsaNix.Store
{
    public class StoreManagerTransactionRestorationNotification : Notification
    {
        public const string Identifier = "StoreManagerTransactionRestorationNotification";

        public bool OperationResult => (bool)this.Subject;

        public StoreManagerTransactionRestorationNotification(bool operationResult) : base(Identifier, operationResult)
        {
        }
    }
}
