/*
 * Carries an integer code as a notification under a fixed identifier, passing null as the base
 * notification's second argument.
 */
using TorsaNix.Foundation;

namespace TorsaNix.UserInterface
{
    public class NewPremadeSentenceForChatControllerNotification : Notification
    {
        public const string Identifier = "NewPremadeSentenceForChatControllerNotification";
        public int Code { get; }

        public NewPremadeSentenceForChatControllerNotification(int code) : base(Identifier, null)
        {
            Code = code;
        }
    }
}
