using UnityEngine;

namespace TorsaNix.UserInterface
{
    /// <summary>
    /// Hands the interface navigation over to the navigation inputs found on its object, each
    /// frame, in their component order.
    /// </summary>
    public class UINavigationManager : MonoBehaviour
    {
        void Update()
        {
            foreach (UINavigationInput navigationInput in GetComponents<UINavigationInput>())
            {
                navigationInput.ProcessInput(this);
            }
        }
    }
}
