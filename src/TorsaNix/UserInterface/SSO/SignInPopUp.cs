using TMPro;
using TorsaNix.Foundation;
using TorsaNix.Network;
using UnityEngine;
using UnityEngine.UI;

namespace TorsaNix.UserInterface.SSO
{
    /// <summary>
    /// The SDK's sign-in: the OAuth gate's SSO handler. The player types a login and a password;
    /// signing in asks the gate for a token (an unknown login signs up), a refusal shows the
    /// server's message and leaves the pop-up up; cancelling aborts the sign-in.
    /// </summary>
    public class SignInPopUp : MonoBehaviour
    {
        private const string _kModuleName = "SignInPopUp";

        [SerializeField] private TMP_InputField _loginInput = default;
        [SerializeField] private TMP_InputField _passwordInput = default;
        [SerializeField] private Button _signInButton = default;
        [SerializeField] private Button _cancelButton = default;
        [SerializeField] private TextMeshProUGUI _errorLabel = default;

        private SSOAuthenticate _authenticate;
        private OnSSOSucceeded _onSucceeded;
        private AbortSSO _onAbort;

        //! Matches the SSOHandler delegate: shows the pop-up of the interface skin
        public static void Show(SSOAuthenticate authenticate, OnSSOSucceeded successCallback, AbortSSO abortCallback, string connectPath)
        {
            var popUp = Instantiate(CoreApplication.Instance.InterfaceSkin.signInPopUpPrefab).GetComponent<SignInPopUp>();
            DontDestroyOnLoad(popUp.gameObject);
            popUp._authenticate = authenticate;
            popUp._onSucceeded = successCallback;
            popUp._onAbort = abortCallback;
            popUp._errorLabel.text = "";
            popUp._signInButton.onClick.AddListener(popUp._SignIn);
            popUp._cancelButton.onClick.AddListener(popUp._Cancel);
            Utils.GalterixLogger.Info(_kModuleName, "Sign-in asked from " + connectPath);
        }

        private void _SignIn()
        {
            _signInButton.interactable = false;
            _errorLabel.text = "";
            _authenticate(_loginInput.text, _passwordInput.text, error =>
            {
                if (this == null)
                    return;
                _signInButton.interactable = true;
                if (error != null)
                {
                    _errorLabel.text = string.IsNullOrEmpty(error.error_description) ? error.error : error.error_description;
                    return;
                }
                Destroy(gameObject);
                _onSucceeded?.Invoke();
            });
        }

        private void _Cancel()
        {
            Destroy(gameObject);
            _onAbort?.Invoke();
        }
    }
}
