/*
 * Notification posted under its own identifier that carries a decoded GameNotification from the
 * scalable server to observers of the notification center.
 */
using TorsaNix.Foundation;

namespace TorsaNix.Network
{
    public class ScalableServerNotification : Notification
    {
        public const string Identifier = "ScalableServerNotification";

        public ScalableServerNotification(com.zenmerix.async.GameNotification gameNotification) : base(Identifier)
        {
            GameNotification = gameNotification;
        }

        public com.zenmerix.async.GameNotification GameNotification { get; }
    }
}
