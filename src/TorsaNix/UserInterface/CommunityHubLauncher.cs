/*
 * On Awake, falls back to the skin asset loaded from Resources by the type's name when none is
 * assigned; LaunchCommunityHub adds a CommunityHub component once and raises communityHubDidStart.
 */
using System;
using UnityEngine;

namespace TorsaNix.UserInterface
{
    /// <summary>
    /// Launches the community hub on demand, with the skin found under Resources.
    /// </summary>
    public class CommunityHubLauncher : MonoBehaviour
    {
        public CommunityHubSkin communityHubSkin;

        public event Action communityHubDidStart;

        public CommunityHub CommunityHub { get; private set; }
        public bool IsCommunityHubLaunched => CommunityHub != null;

        void Awake()
        {
            if (communityHubSkin == null)
                communityHubSkin = Resources.Load<CommunityHubSkin>(nameof(CommunityHubSkin));
        }

        public void LaunchCommunityHub()
        {
            // Repeat calls return here, so a second component is never added and the event is
            // never raised twice.
            if (IsCommunityHubLaunched)
                return;

            CommunityHub = gameObject.AddComponent<CommunityHub>();
            communityHubDidStart?.Invoke();
        }
    }
}
