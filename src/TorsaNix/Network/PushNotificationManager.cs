/*
 * Turns incoming push payloads into notifications posted on the application's notification center.
 * A Base64 protobuf payload becomes a ScalableServerNotification wrapping a GameNotification, and
 * a string dictionary becomes a PushNotification passed along unchanged.
 */
using TorsaNix.Foundation;
using TorsaNix.Utils;
using Google.Protobuf;
using com.zenmerix.async;

namespace TorsaNix.Network
{
    public class PushNotificationManager
    {
        private const string _kModuleName = "NotificationManager";

        private string _deviceToken;

        public void Init()
        {
        }

        public void CheckSelectedNotification()
        {
        }

        private void SendNotificationFromScalableServer(string data)
        {
            GameNotification gameNotification = new GameNotification();
            try
            {
                // FromBase64 and MergeFrom throw on malformed input; the catch logs the exception
                // and posts nothing, so a bad payload never reaches observers.
                ByteString bytes = ByteString.FromBase64(data);
                gameNotification.MergeFrom(bytes);

                AsmoLogger.Info(_kModuleName, "Receive PushNotification from Scalable Server " + gameNotification.ToString());
                CoreApplication.Instance.NotificationCenter.PostNotification(new ScalableServerNotification(gameNotification));
            }
            catch (System.Exception e)
            {
                AsmoLogger.LogException(e, _kModuleName);
            }
        }

        private void SendNotification(System.Collections.Generic.IDictionary<string, string> data)
        {
            AsmoLogger.Info(_kModuleName, "Receive PushNotification ");

            CoreApplication.Instance.NotificationCenter.PostNotification(new PushNotification(data));
        }
    }
}
