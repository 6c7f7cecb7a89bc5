using System;

namespace TorsaNix.UserInterface
{
    /// <summary>
    /// An online condition a content needs (network, a token, the scalable server): its
    /// MeetRequirements does what it takes and reports once, success or failure.
    /// </summary>
    public abstract class RequiredOnlineStatus
    {
        private Action _onSuccess;
        private Action _onFailure;

        public abstract void MeetRequirements(Action onSuccess, Action onFailure);

        protected void SetCallbacks(Action onSuccess, Action onFailure)
        {
            _onSuccess = onSuccess;
            _onFailure = onFailure;
        }

        //! Each callback is cleared before it runs, so one outcome is reported once
        protected void CallOnSuccess()
        {
            var onSuccess = _onSuccess;
            _onSuccess = _onFailure = null;
            onSuccess?.Invoke();
        }

        protected void CallOnFailure()
        {
            var onFailure = _onFailure;
            _onSuccess = _onFailure = null;
            onFailure?.Invoke();
        }
    }
}
