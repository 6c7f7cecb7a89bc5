using UnityEngine;
using UnityEngine.UI;

namespace LorvaTor.ScreenModule
{
    /// <summary>
    /// One tab of a MultiTabScreen: the header button that selects it and the content it shows.
    /// </summary>
    [System.Serializable]
    public class SelectableTab
    {
        public Button TabHeader;
        public GameObject Content;
    }
}
