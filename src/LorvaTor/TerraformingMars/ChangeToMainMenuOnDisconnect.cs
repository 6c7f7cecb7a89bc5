/*
 * Sends the player back to the main menu when the server connection drops. A handler hooked to the
 * disconnect event in Awake hides the community hub and switches to the main menu screen, hiding
 * the configured screen.
 */
using TorsaNix.Foundation;
using LorvaTor.EltaVio;
using LorvaTor.ScreenModule;
using UnityEngine;

namespace LorvaTor.TerraformingMars
{
    public class ChangeToMainMenuOnDisconnect : MonoBehaviour
    {
        [Tooltip("The screen we want to hide before changing showing the main menu.")]
        [SerializeField]
        private BaseScreen screenToHide;

        private void Awake()
        {
            AsmodeeManager.Instance.ServerConnectionHandler.ServerConnection.DisconnectedFromServer += OnDisconnectedFromServer;
        }

        private void OnDestroy()
        {
            // The manager may already be gone during teardown; this check keeps OnDestroy from
            // reaching it then.
            if (AsmodeeManager.IsInstantiated)
            {
                AsmodeeManager.Instance.ServerConnectionHandler.ServerConnection.DisconnectedFromServer -= OnDisconnectedFromServer;
            }
        }

        private void OnDisconnectedFromServer()
        {
            // The screen change runs only on the main thread; a disconnect reported on any other
            // thread is ignored.
            if(CoreApplication.HasInstance && CoreApplication.Instance.IsMainThread)
            {
                CommunityHubScreen.HideCommunityHub();
                ScreenManager.Instance.ChangeScreen(EScreen.MainMenuScreen, screenToHide);
            }
        }
    }
}
