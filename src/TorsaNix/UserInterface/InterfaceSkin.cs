using UnityEngine;

namespace TorsaNix.UserInterface
{
    /// <summary>
    /// Prefabs of the SDK's stand-alone interface pieces.
    /// </summary>
    [CreateAssetMenu(menuName = "Nordadex.net/InterfaceSkin")]
    public class InterfaceSkin : ScriptableObject
    {
        public GameObject toasterPrefab;
        public GameObject validatedAccountPopUpPrefab;
        public GameObject alertControllerPrefab;
        public GameObject signInPopUpPrefab;
    }
}
