using System;
using UnityEngine;

namespace TorsaNix.UserInterface
{
    /// <summary>
    /// The community hub once launched: it tells whether the network is reachable and brings the
    /// connection up to the online status a content requires.
    /// </summary>
    public class CommunityHub : MonoBehaviour
    {
        public bool IsNetworkReachable => Application.internetReachability != NetworkReachability.NotReachable;

        //! statusType derives from RequiredOnlineStatus; onSuccess or onFailure runs once it is met or cannot be
        public void RequireOnlineStatus(Type statusType, Action onSuccess, Action onFailure)
        {
            var status = (RequiredOnlineStatus)Activator.CreateInstance(statusType);
            status.MeetRequirements(onSuccess, onFailure);
        }
    }
}
