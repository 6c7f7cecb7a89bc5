/*
 * Input source for UI navigation, handed the UINavigationManager on each call.
 */
using UnityEngine;

namespace TorsaNix.UserInterface
{
    public interface UINavigationInput
    {
        void ProcessInput(UINavigationManager navigationManager);
    }
}
