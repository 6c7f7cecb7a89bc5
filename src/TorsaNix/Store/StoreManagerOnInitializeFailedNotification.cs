/*
 * Notification posted when Unity purchasing fails to initialize. The failure reason is boxed as
 * the subject, and FailureReason unboxes it with a direct cast.
 */
using TorsaNix.Foundation;
using UnityEngine.Purchasing;

namespace TorsaNix.Store
{
    public class StoreManagerOnInitializeFailedNotification : Notification
    {
        public const string Identifier = "StoreManagerOnInitializeFailedNotification";

        public InitializationFailureReason FailureReason => (InitializationFailureReason)this.Subject;

        public StoreManagerOnInitializeFailedNotification(InitializationFailureReason error) : base(Identifier, error)
        {
        }
    }
}
