using System;
using System.Collections.Generic;
using UnityEngine;

namespace TorsaNix.UserInterface
{
    /// <summary>
    /// The community hub once launched: its panel, which shows the contents added in tabs; it also
    /// tells whether the network is reachable and brings the connection up to the online status a
    /// content requires.
    /// </summary>
    public class CommunityHub : MonoBehaviour
    {
        private readonly List<CommunityHubContent> _communityHubContents = new List<CommunityHubContent>();

        public List<CommunityHubContent> CommunityHubContents => _communityHubContents;
        public CommunityHubLayout CommunityHubLayout { get; private set; }

        public bool IsNetworkReachable => Application.internetReachability != NetworkReachability.NotReachable;

        //! Added to the launcher's object, whose skin holds the panel
        void Awake()
        {
            CommunityHubSkin skin = GetComponent<CommunityHubLauncher>().communityHubSkin;
            CommunityHubLayout = Instantiate(skin.communityHubLayoutPrefab, transform).GetComponent<CommunityHubLayout>();
        }

        //! A content is added once; only a Tab layout exists
        public void AddContent(CommunityHubContent content)
        {
            if (_communityHubContents.Contains(content))
                return;

            _communityHubContents.Add(content);
            CommunityHubLayout.AddTabContent(content);
        }

        public void RemoveContent(CommunityHubContent content)
        {
            if (_communityHubContents.Remove(content))
            {
                CommunityHubLayout.RemoveTabContent(content);
            }
        }

        //! statusType derives from RequiredOnlineStatus; onSuccess or onFailure runs once it is met or cannot be
        public void RequireOnlineStatus(Type statusType, Action onSuccess, Action onFailure)
        {
            var status = (RequiredOnlineStatus)Activator.CreateInstance(statusType);
            status.MeetRequirements(onSuccess, onFailure);
        }
    }
}
