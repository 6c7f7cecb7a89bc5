using UnityEngine;
using LorvaTor.ScreenModule;
using LorvaTor.EltaVio;
using LorvaTor.Localization;
using TorsaNix.Foundation;

namespace LorvaTor.TerraformingMars
{
    public class HUD_ServerConnectionFailedPopup : MonoBehaviour
    {
        /**
           - Properties
         */

        #region Inspector Members

        [SerializeField]
        [Tooltip("The Localization ID for the text we want to display on the popup.")]
        private string popupTextLocalizationId;

        #endregion
        
        /**
         - Unity methods
         */

        #region Unity Methods

        /// <summary>
        /// The handler is subscribed here rather than in Start or OnEnable, because the object is
        /// deactivated at once and Start would not run. It stays subscribed while the popup is
        /// hidden, so a failure can reactivate it.
        /// </summary>
        private void Awake()
        {
            AsmodeeManager.Instance.ServerConnectionHandler.ServerConnection.FailedToConnectToServer += OnServerConnectionFailed;
            // Deactivate the popup by default.
            gameObject.SetActive(false);
        }

        private void OnDestroy()
        {
            // The handler is not removed while the application is quitting, so
            // AsmodeeManager.Instance is not accessed during shutdown.
            if (!CoreApplication.IsQuitting)
                AsmodeeManager.Instance.ServerConnectionHandler.ServerConnection.FailedToConnectToServer -= OnServerConnectionFailed;
        }

        /// <summary>
        /// The popup is shown each time the object is activated, which includes every connection
        /// failure.
        /// </summary>
        private void OnEnable()
        {
            DisplayPopup();
        }

        #endregion

        /**
         - Popup
         */

        #region Popup

        private void DisplayPopup()
        {
            GenericPopupInfo popupInfo = new GenericPopupInfo();
            popupInfo.OkButtonCallback = OnPopupOkButtonClicked;

            string text = LocalizationInterface.GetLocalizedText(popupTextLocalizationId);
            
            GenericPopup.Show(EGenericPopupPreset.YesOnly, text, popupInfo);
        }

        /// <summary>
        /// Hiding the object lets the next failure activate it again and trigger OnEnable.
        /// </summary>
        private void OnPopupOkButtonClicked()
        {
            gameObject.SetActive(false);
        }
        
        #endregion

        /**
         - Callbacks
         */

        #region Callbacks
        
        private void OnServerConnectionFailed()
        {
            gameObject.SetActive(true);
        }

        #endregion
    }
}
