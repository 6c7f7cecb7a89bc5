/*
 * Notification with no subject, created under its Identifier constant so observers match it by
 * that string.
 */
using TorsaNix.Foundation;

namespace TorsaNix.Store
{
    public class ExtensionTriggerUpdatedNotification : Notification
    {
        public const string Identifier = "ExtensionTriggerUpdatedNotification";

        public ExtensionTriggerUpdatedNotification() : base(Identifier, null)
        {
        }
    }
}
