using System;
namespace TorsaNix.UserInterface
{
    // --> Does not require online connection to be established for current content
    public class NoOnlineConnectionStatus : RequiredOnlineStatus
    {
        /// <summary>
        /// Always succeeds at once; callbacks are stored first for CallOnSuccess.
        /// </summary>
        override public void MeetRequirements(Action onSuccess, Action onFailure)
        {
            SetCallbacks(onSuccess, onFailure);
            CallOnSuccess();
        }
    }
}
