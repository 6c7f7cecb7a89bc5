/*
 * Posts the serialized smiley text to the notification center as a new chat message, with a second
 * argument of 0.
 */
using UnityEngine;

using TorsaNix.Foundation;

namespace TorsaNix.UserInterface
{
  public class ChatSmileyButton : MonoBehaviour
  {
    public string SmileyText;

    public void Send()
    {
      CoreApplication.Instance.NotificationCenter.PostNotification(new NewMessageForChatControllerNotification(SmileyText, 0));
    }
  }
}
