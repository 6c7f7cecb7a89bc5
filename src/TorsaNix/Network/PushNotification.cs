/*
 * Notification carrying a push message's string key-value data under the PushNotification
 * identifier.
 */
using System.Collections.Generic;
using TorsaNix.Foundation;

namespace TorsaNix.Network
{
    public class PushNotification : Notification
    {
        public const string Identifier = "PushNotification";

		public PushNotification(IDictionary<string, string> messageData) : base(Identifier)
		{
			MessageData = messageData;
		}

		public IDictionary<string, string> MessageData { get; }
    }
}
