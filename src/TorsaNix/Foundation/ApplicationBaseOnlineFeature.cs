using UnityEngine;

namespace TorsaNix.Foundation
{
    /// <summary>
    /// The right that owning the base game gives on the online services (webcard), and the feature
    /// tag that the user search reports for its owners.
    /// </summary>
    [CreateAssetMenu(menuName = "Nordadex.net/ApplicationBaseOnlineFeature")]
    public class ApplicationBaseOnlineFeature : ScriptableObject
    {
        public string webcard;
        public string tag;
    }
}
