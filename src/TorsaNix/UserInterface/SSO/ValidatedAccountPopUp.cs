/*
 * Holds the player on a popup until their account email is confirmed, unless the join date is
 * still inside a grace period. The static entry point reads the user details from the OAuth gate
 * and either calls the completion with true at once or instantiates one persistent popup from the
 * skin prefab, handing it the completion through _Init. While enabled, the popup listens for
 * user-detail updates and dismisses itself once the user is validated. One panel cycles help
 * messages and offers resending, refreshing or changing the email, and the other edits the
 * address; both share a single endpoint field.
 */
using TMPro;
using System;
using TorsaNix.Foundation;
using TorsaNix.Utils;
using UnityEngine;
using TorsaNix.Network;
using TorsaNix.Network.RestApi;
using UnityEngine.UI;

namespace TorsaNix.UserInterface.SSO
{
    public class ValidatedAccountPopUp : MonoBehaviour
    {
        #region Parameters ----------------------------------------

        /// <summary>
        /// Tag passed to the tester call when a second popup is attempted.
        /// </summary>
        private const string _kModuleName = "ValidatedAccountPopUp";

        [Header("UI Binding")]

        [SerializeField] private GameObject _confirmAccountPanel = default;
        [SerializeField] private TMP_Text _message = default;
        [SerializeField] protected Image[] _messageIndexIndicator = default;
        [SerializeField] private ActivityIndicatorButton _sendAgainButton = default;
        [SerializeField] private ActivityIndicatorButton _changeEmailButton = default;
        [SerializeField] private ActivityIndicatorButton _tryAgainButton = default;

        [Space]

        [SerializeField] private GameObject _changeEmailPanel = default;
        [SerializeField] private TMP_InputField _emailInputField = default;
        [SerializeField] private GameObject _errorIndicator = default;
        [SerializeField] private TMP_Text _errorMessage = default;
        [SerializeField] private Button _submitButton = default;

        /// <summary>
        /// Selects the shown help text: 0 is the main message and 1 to 3 are the help messages.
        /// </summary>
        private int _currentHelpMessageIndex = 0;
        /// <summary>
        /// Must match the cases handled in _UpdateHelpMessage, since the index wraps modulo this
        /// value.
        /// </summary>
        private const int _helpMessagesCount = 4;

        /// <summary>
        /// Set by _Init; _Dismiss calls it after the fade-out, and the try-again flow calls it with
        /// true on success.
        /// </summary>
        private Action<bool> _completion;
        /// <summary>
        /// The in-flight email request, shared by resending and changing the email; it is aborted
        /// before reuse, on cancel and on dismissal.
        /// </summary>
        private UserEmailNewsletterUpdateEmailEndpoint _endpoint;

        #endregion -------------------------------------------------

        #region Public API -----------------------------------------

        /// <summary>
        /// Displays popup if user's account is not validated by email
        /// </summary>
        /// <param name="completion">bool parameter is true if user tapped confirm link in email, false otherwise</param>
        /// <param name="numberOfDaysAllowedWithoutAccountConfirmation">Number of days the user can play without validation (different of 0). If the join date is not provided by the payload, the popup is displayed.</param>
        public static void CheckRequiredValidatedAccount(Action<bool> completion, int numberOfDaysAllowedWithoutAccountConfirmation = 2) 
        {
            var user = CoreApplication.Instance.OAuthGate.UserDetails;
            bool isValidated = false;
            // check if user validated
            if (user != null && (user.Validated == true || (user.JoinDate != null && (DateTime.Now - user.JoinDate.Value).TotalDays < numberOfDaysAllowedWithoutAccountConfirmation))) 
            {
                isValidated = true;
            }
            if (isValidated)
            {
                completion?.Invoke(true);
            }
            else
            {
                _InstantiateValidatedAccountPopUp(completion);
            }
        }

        private static void _InstantiateValidatedAccountPopUp(Action<bool> completion)
        {
            // check if not yet instantiated
            if (AsmoTester.Test(FindObjectOfType(typeof(ValidatedAccountPopUp)) == null, AsmoLogger.Severity.Error, _kModuleName, "Try to ValidatedAccountPopUp twice"))
            {
                var popup = Instantiate(CoreApplication.Instance.InterfaceSkin.validatedAccountPopUpPrefab);
                // Keeps the popup alive across scene loads.
                DontDestroyOnLoad(popup);
                // OnEnable has already run inside Instantiate, so the completion is stored only
                // after the panels are set up.
                popup.GetComponent<ValidatedAccountPopUp>()._Init(completion);
            }
        }

        #endregion ------------------------------------------------


        #region MonoBehaviour implementation ----------------------
        
        void Awake() 
        {
        }

        void OnEnable() 
        {
            // Every enable resets the view to the confirmation panel and redraws the current help
            // message.
            _confirmAccountPanel.SetActive(true);
            _changeEmailPanel.SetActive(false);
            _UpdateHelpMessage();

            CoreApplication.Instance.OAuthGate.OnUserDetailsUpdated += _OnUserDetailsUpdated;
        }

        void OnDisable()
        {
            // While the application quits, unsubscribing is skipped.
            if (CoreApplication.IsQuitting)
            {
                return;
            }

            CoreApplication.Instance.OAuthGate.OnUserDetailsUpdated -= _OnUserDetailsUpdated;
        }
        #endregion ------------------------------------------------


        #region Private API ----------------------------------------
        public void _Init(Action<bool> completion)
        {
            _completion = completion;
        }

        private void _OnUserDetailsUpdated(User user)
        {
            // check if user can be identified as validated
            _CheckAccountValidation();
        }

        private void _CheckAccountValidation()
        {
            // check if user validated
            if (CoreApplication.Instance.OAuthGate.UserDetails.Validated == true)
            {
                _Dismiss(true);
            }
        }

        private void _Dismiss(bool success) 
        {
            // A pending email request is aborted before the popup fades out.
            if (_endpoint != null) 
            {
                _endpoint.Abort();
                _endpoint = null;
            }
            // The completion runs only after the fade-out, with the given success flag; Unity
            // defers Destroy, so the next line still executes.
            gameObject.GetComponent<ResponsivePopUp>().FadeOut(() => 
            {
                Destroy(gameObject);
                _completion?.Invoke(success);
            });
        }

        private void _UpdateHelpMessage() 
        {
            string message = "";
            // Any index other than 1 to 3 falls to the main message.
            switch (_currentHelpMessageIndex) 
            {
                case 1:
                    message = CoreApplication.Instance.LocalizationManager.GetLocalizedText("SSO.ValidatedAccountMessageBoxController.HelpMessage1");
                    break;
                case 2:
                    // Appends the user's email; with null details, only the localized text is
                    // shown.
                    message = CoreApplication.Instance.LocalizationManager.GetLocalizedText("SSO.ValidatedAccountMessageBoxController.HelpMessage2") + CoreApplication.Instance.OAuthGate.UserDetails?.Email;
                    break;
                case 3:
                    message = CoreApplication.Instance.LocalizationManager.GetLocalizedText("SSO.ValidatedAccountMessageBoxController.HelpMessage3");
                    break;
                default:
                    message = CoreApplication.Instance.LocalizationManager.GetLocalizedText("SSO.ValidatedAccountMessageBoxController.Message");
                    break;
            }

            // The indicator at the current index is fully opaque and the others are at 25% alpha;
            // an indicator beyond the message count is never highlighted.
            for (int i = 0; i < _messageIndexIndicator.Length; i++) 
            {
                var color = _messageIndexIndicator[i].color;
                color.a = (i == _currentHelpMessageIndex) ? 1f : 0.25f;
                _messageIndexIndicator[i].color = color;
            }

            _message.text = message;
        }

        bool _IsNewEmailValid 
        {
            get 
            {
                return EmailFormatValidator.IsValidEmail(_emailInputField.text);
            }
        }

        #endregion ------------------------------------------------

        #region Events ----------------------------------------
        public void OnCloseButtonClicked()
        {
            _Dismiss(false);
        }

        public void OnMessageButtonClicked() 
        {
            // Wraps from the last message back to the main one, for example from 3 to 0.
            _currentHelpMessageIndex = (_currentHelpMessageIndex + 1) % _helpMessagesCount;
            _UpdateHelpMessage();
        }

        public void OnSendAgainButtonClicked() 
        {
            if (_endpoint != null) 
            {
                _endpoint.Abort();
                _endpoint = null;
            }

            // All three buttons stay disabled until the request's callback re-enables them,
            // whatever the error.
            _sendAgainButton.Waiting = true;
            _sendAgainButton.Interactable = false;
            _changeEmailButton.Interactable = false;
            _tryAgainButton.Interactable = false;

            string email = CoreApplication.Instance.OAuthGate.UserDetails.Email;
            // Resending posts the current email to the same endpoint the change-email flow uses.
            _endpoint = new UserEmailNewsletterUpdateEmailEndpoint(email, null);
            _endpoint.Execute((error) => 
            {
                _sendAgainButton.Waiting = false;
                _sendAgainButton.Interactable = true;
                _changeEmailButton.Interactable = true;
                _tryAgainButton.Interactable = true;
            });
        }

        public void OnChangeEmailButtonClicked() 
        {
            _confirmAccountPanel.SetActive(false);
            _changeEmailPanel.SetActive(true);
            // Prefills the current address and recomputes whether submit is enabled.
            _emailInputField.text = CoreApplication.Instance.OAuthGate.UserDetails.Email;
            OnEmailValueChanged();
        }

        public void OnTryAgainButtonClicked() 
        {
            // While user details refresh, all three buttons are disabled.
            _tryAgainButton.Waiting = true;

            _sendAgainButton.Interactable = false;
            _changeEmailButton.Interactable = false;
            _tryAgainButton.Interactable = false;

            // Once validated, the completion is invoked with true directly; otherwise the buttons
            // become usable again.
            CoreApplication.Instance.OAuthGate.UpdateUserDetails(() => {
                _tryAgainButton.Waiting = false;
                if (CoreApplication.Instance.OAuthGate.UserDetails?.Validated == true)
                {
                    _completion?.Invoke(true);
                }
                else
                {
                    _sendAgainButton.Interactable = true;
                    _changeEmailButton.Interactable = true;
                    _tryAgainButton.Interactable = true;
                }
            }, false);
        }

        public void OnEmailValueChanged() 
        {
            // Enables submit only when the field holds a well-formed email.
            _submitButton.interactable = _IsNewEmailValid;
        }

        public void OnConfirmEmailChangeClicked() 
        {
            // Returns silently if the format check fails.
            if (!_IsNewEmailValid) 
            {
                return;
            }
            string email = _emailInputField.text;

            // Submitting the unchanged address shows an error without sending any request.
            if (email.Equals(CoreApplication.Instance.OAuthGate.UserDetails.Email)) 
            {
                _errorMessage.text = CoreApplication.Instance.LocalizationManager.GetLocalizedText("SSO.ValidatedAccountMessageBoxController.ChangeEmailIdentical");
                _errorIndicator.SetActive(true);
                return;
            }
            _errorIndicator.SetActive(false);

            // The activity indicator on the submit button is optional, so each use is
            // null-checked.
            ActivityIndicatorButton activityIndicatorButton = _submitButton.GetComponent<ActivityIndicatorButton>();
            if (activityIndicatorButton != null) 
            {
                activityIndicatorButton.Waiting = true;
            }

            _endpoint = new UserEmailNewsletterUpdateEmailEndpoint(email, null);
            _endpoint.Execute((WebError error) => 
            {
                if (activityIndicatorButton != null) 
                {
                    activityIndicatorButton.Waiting = false;
                }

                // On success, the popup returns to the confirmation panel and runs the try-again
                // flow to refresh validation.
                if (error == null) 
                {
                    _confirmAccountPanel.SetActive(true);
                    _changeEmailPanel.SetActive(false);
                    OnTryAgainButtonClicked();
                } 
                else 
                {
                    // HTTP 409 (Conflict) shows the same message as an identical email.
                    if (error.status == 409) 
                    {
                        _errorMessage.text = CoreApplication.Instance.LocalizationManager.GetLocalizedText("SSO.ValidatedAccountMessageBoxController.ChangeEmailIdentical");
                    } 
                    else 
                    {
                        // Other errors are inserted into the standard error format string.
                        _errorMessage.text = string.Format(CoreApplication.Instance.LocalizationManager.GetLocalizedText("Standard.Error.MessageFormat"), error);
                    }
                    _errorIndicator.SetActive(true);
                }
            });
        }

        public void OnCancelEmailChangeClicked()
        {
            // Cancelling aborts any pending request and returns to the confirmation panel, leaving
            // the error indicator as it was.
            if (_endpoint != null) 
            {
                _endpoint.Abort();
                _endpoint = null;
            }

            _confirmAccountPanel.SetActive(true);
            _changeEmailPanel.SetActive(false);
        }
        #endregion ------------------------------------------------
    }
}
