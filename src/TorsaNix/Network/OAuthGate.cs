/*
 * Obtains OAuth access tokens from the REST API's token endpoint and hands them out to callers.
 * Each token kind has a dictionary of pending callbacks and a retrieving flag. The first caller
 * without a valid token starts one request; later callers only join the dictionary, and when the
 * request ends _Answer calls them all with the same error or null. Public tokens use the client
 * credentials grant. Private tokens try the refresh token kept in PlayerPrefs and fall back to the
 * sign-in handler's password grant. All requests run as coroutines on CoreApplication and post a
 * form-encoded body.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Text;
using TorsaNix.Foundation;
using TorsaNix.Network.RestApi;
using TorsaNix.Utils;
using UnityEngine;
using UnityEngine.Networking;

namespace TorsaNix.Network
{
    /// <summary>
    /// Gets and keeps the REST API's access tokens. The public token comes from the game's client
    /// credentials; the private one from the player's sign-in, renewed silently with the refresh
    /// token kept in PlayerPrefs. Callers asking while a token is on its way are answered together
    /// when it comes.
    /// </summary>
    public class OAuthGate
    {
        private const string _kModuleName = "OAuthGate";
        private const string _kTokenPath = "/main/v2/oauth/token";
        /// <summary>
        /// PlayerPrefs key under which the refresh token survives restarts. It is removed on log
        /// out or when a renewal fails.
        /// </summary>
        private const string _kRefreshTokenKey = "TorsaNix.OAuthGate.RefreshToken";
        //! A token this close to its expiry counts as expired
        private const int _kExpirationMarginSeconds = 30;

        private class Token
        {
            public string AccessToken;
            public string Scope;
            public DateTime ExpirationDate;
            /// <summary>
            /// Compared with local time, as is ExpirationDate, which _MakeToken sets from
            /// DateTime.Now.
            /// </summary>
            public bool IsValid => !string.IsNullOrEmpty(AccessToken) && DateTime.Now < ExpirationDate;
        }

        private Token _publicToken;
        private Token _privateToken;
        /// <summary>
        /// Shared by both dictionaries, so an id is unique across them and CancelCallback can
        /// remove it from either.
        /// </summary>
        private int _nextCallbackId = 1;
        private readonly Dictionary<int, OAuthCallback> _publicCallbacks = new Dictionary<int, OAuthCallback>();
        private readonly Dictionary<int, OAuthCallback> _privateCallbacks = new Dictionary<int, OAuthCallback>();
        /// <summary>
        /// Stays true only while every caller of the pending private request has asked for silent
        /// failure. _SignIn reads it to decide whether the sign-in may be shown.
        /// </summary>
        private bool _privateRequestIsSilent;

        #region Properties

        public NetworkParameters NetworkParameters { get; private set; }

        //! The game's sign-in screen; without one, a private token can only be renewed silently
        public SSOHandler SSOHandler { get; set; }

        //! Page of the sign-in screen to open first
        public string ConnectPath { get; set; }

        public User UserDetails { get; private set; }
        public event Action<User> OnUserDetailsUpdated;

        public bool HasPublicToken => _publicToken != null && _publicToken.IsValid;
        public bool HasPrivateToken => _privateToken != null && _privateToken.IsValid;
        public bool IsRetrievingPublicToken { get; private set; }
        public bool IsRetrievingPrivateToken { get; private set; }

        public string PublicAccessToken => HasPublicToken ? _publicToken.AccessToken : null;
        public string PrivateAccessToken => HasPrivateToken ? _privateToken.AccessToken : null;

        //! Of the private token when there is one, else of the public one
        public DateTime TokenExpirationDate => (HasPrivateToken ? _privateToken : _publicToken)?.ExpirationDate ?? DateTime.MinValue;
        public string TokenScope => (HasPrivateToken ? _privateToken : _publicToken)?.Scope;

        #endregion

        public OAuthGate(NetworkParameters networkParameters)
        {
            NetworkParameters = networkParameters;
        }

        #region Tokens

        /// <summary>
        /// Answers at once when the token is held; otherwise returns an id that CancelCallback
        /// takes.
        /// </summary>
        public int? GetPublicAccessToken(OAuthCallback onComplete)
        {
            if (HasPublicToken)
            {
                // A held token answers synchronously with no error and returns no id, since there
                // is nothing left to cancel.
                onComplete?.Invoke(null);
                return null;
            }

            int id = _nextCallbackId++;
            _publicCallbacks.Add(id, onComplete);
            if (!IsRetrievingPublicToken)
            {
                IsRetrievingPublicToken = true;
                // The flag is cleared before answering, so a callback that asks again after a
                // failure starts a fresh request.
                _RequestToken(_Form("client_credentials"), (token, error) =>
                {
                    IsRetrievingPublicToken = false;
                    // A failed request leaves _publicToken as it was, so HasPublicToken stays
                    // false.
                    if (error == null)
                        _publicToken = _MakeToken(token);
                    _Answer(_publicCallbacks, error);
                });
            }
            return id;
        }

        /// <summary>
        /// Renews the private token with the kept refresh token, else asks the player to sign in;
        /// a silent request fails rather than show the sign-in.
        /// </summary>
        public int? GetPrivateAccessToken(bool silentFailure, OAuthCallback onComplete)
        {
            if (HasPrivateToken)
            {
                onComplete?.Invoke(null);
                return null;
            }

            int id = _nextCallbackId++;
            _privateCallbacks.Add(id, onComplete);
            if (!IsRetrievingPrivateToken)
            {
                IsRetrievingPrivateToken = true;
                // The first caller's choice starts the request; later callers can only turn it
                // non-silent, as shown below.
                _privateRequestIsSilent = silentFailure;

                string refreshToken = PlayerPrefs.GetString(_kRefreshTokenKey, null);
                // With no kept refresh token the request goes straight to sign-in. Sign-in may
                // fail at once and answer the callbacks before the id is returned.
                if (string.IsNullOrEmpty(refreshToken))
                {
                    _SignIn();
                }
                else
                {
                    var form = _Form("refresh_token");
                    form["refresh_token"] = refreshToken;
                    _RequestToken(form, (token, error) =>
                    {
                        if (error == null)
                        {
                            _OnPrivateTokenReceived(token);
                        }
                        else
                        {
                            // A rejected refresh token is removed, so later requests skip the
                            // renewal and go straight to sign-in.
                            PlayerPrefs.DeleteKey(_kRefreshTokenKey);
                            _SignIn();
                        }
                    });
                }
            }
            else
            {
                // With &=, a single non-silent caller while the request is pending lets the
                // sign-in be shown: true then false gives false.
                _privateRequestIsSilent &= silentFailure;
            }
            return id;
        }

        //! The callback with that id will not be called
        public void CancelCallback(int callbackId)
        {
            // Removing the id from both dictionaries means the caller need not know its token
            // kind; an id already answered is simply absent.
            _publicCallbacks.Remove(callbackId);
            _privateCallbacks.Remove(callbackId);
        }

        //! Forgets the player: private token, refresh token and details
        public void LogOut()
        {
            _privateToken = null;
            PlayerPrefs.DeleteKey(_kRefreshTokenKey);
            PlayerPrefs.Save();
            UserDetails = null;
            // Listeners receive null through the same event that delivers fresh details.
            OnUserDetailsUpdated?.Invoke(null);
        }

        #endregion

        #region User details

        //! Fetches the signed-in user's details; onCompletion runs whatever the outcome. Without a
        //! private token it fails, or asks the player to sign in when silentFailure is false.
        public void UpdateUserDetails(Action onCompletion = null, bool silentFailure = true)
        {
            var endpoint = new UserMeEndpoint(this) { SilentFailure = silentFailure };
            endpoint.Execute((user, error) =>
            {
                if (error == null)
                {
                    UserDetails = user;
                    OnUserDetailsUpdated?.Invoke(user);
                }
                else
                {
                    GalterixLogger.Warning(_kModuleName, "Failed to update user details: " + error);
                }
                onCompletion?.Invoke();
            });
        }

        #endregion

        #region Private

        private void _SignIn()
        {
            // A silent request reports kNoPrivateToken, and a non-silent one with no handler
            // reports kSignInUnavailable. Either way the pending request ends at once.
            if (_privateRequestIsSilent || SSOHandler == null)
            {
                _FailPrivateRequest(new OAuthError(_privateRequestIsSilent ? OAuthError.kNoPrivateToken : OAuthError.kSignInUnavailable, -1));
                return;
            }

            // The handler receives a submit function, null, an abort action and ConnectPath. Each
            // submit performs a password grant with the entered login and password.
            SSOHandler(
                (login, password, onComplete) =>
                {
                    var form = _Form("password");
                    form["username"] = login;
                    form["password"] = password;
                    _RequestToken(form, (token, error) =>
                    {
                        // The sign-in screen hears the outcome before the token is stored. On an
                        // error the request stays pending, so the player can submit again or
                        // abort.
                        onComplete?.Invoke(error);
                        if (error == null)
                            _OnPrivateTokenReceived(token);
                    });
                },
                null,
                () => _FailPrivateRequest(new OAuthError(OAuthError.kSignInAborted, -1)),
                ConnectPath);
        }

        private void _OnPrivateTokenReceived(OAuthTokenJson token)
        {
            _privateToken = _MakeToken(token);
            // When the response carries no refresh token, the kept one is left as it was.
            if (!string.IsNullOrEmpty(token.refresh_token))
            {
                PlayerPrefs.SetString(_kRefreshTokenKey, token.refresh_token);
                PlayerPrefs.Save();
            }
            // Cleared before answering, so callbacks see a finished request. The user details are
            // fetched afterwards, with the new token already held.
            IsRetrievingPrivateToken = false;
            _Answer(_privateCallbacks, null);
            UpdateUserDetails();
        }

        private void _FailPrivateRequest(OAuthError error)
        {
            IsRetrievingPrivateToken = false;
            _Answer(_privateCallbacks, error);
        }

        private static void _Answer(Dictionary<int, OAuthCallback> callbacks, OAuthError error)
        {
            // Copied and cleared before any callback runs, so callbacks that ask for a token again
            // join a fresh set instead of changing the one being walked.
            var pending = new List<OAuthCallback>(callbacks.Values);
            callbacks.Clear();
            foreach (var callback in pending)
                callback?.Invoke(error);
        }

        private static Token _MakeToken(OAuthTokenJson json)
        {
            // An expires_in of 3600 gives an expiry 3570 seconds from now; a value of 30 or less
            // makes the token count as expired straight away.
            return new Token
            {
                AccessToken = json.access_token,
                Scope = json.scope,
                ExpirationDate = DateTime.Now.AddSeconds(json.expires_in - _kExpirationMarginSeconds)
            };
        }

        private Dictionary<string, string> _Form(string grantType)
        {
            // client_id and client_secret are sent in the form body of every grant.
            return new Dictionary<string, string>
            {
                { "grant_type", grantType },
                { "client_id", NetworkParameters.ClientId },
                { "client_secret", NetworkParameters.ClientSecret }
            };
        }

        private void _RequestToken(Dictionary<string, string> form, Action<OAuthTokenJson, OAuthError> onCompletion)
        {
            // While quitting, ExecuteCoroutine does not start the coroutine, so onCompletion is
            // never called.
            CoreApplication.ExecuteCoroutine(_RequestTokenCoroutine(form, onCompletion));
        }

        private IEnumerator _RequestTokenCoroutine(Dictionary<string, string> form, Action<OAuthTokenJson, OAuthError> onCompletion)
        {
            var body = new StringBuilder();
            foreach (var kvp in form)
            {
                // Builds form-urlencoded text: a single pair gives grant_type=refresh_token, a
                // space in a value is written as %20, and a null value becomes empty.
                if (body.Length > 0)
                    body.Append('&');
                body.Append(Uri.EscapeDataString(kvp.Key)).Append('=').Append(Uri.EscapeDataString(kvp.Value ?? ""));
            }

            var request = new UnityWebRequest(new Uri(NetworkParameters.RestAPIBaseUrl() + _kTokenPath), "POST",
                new DownloadHandlerBuffer(), new UploadHandlerRaw(Encoding.UTF8.GetBytes(body.ToString())));
            request.SetRequestHeader("Content-Type", "application/x-www-form-urlencoded");
            request.SetRequestHeader("Accept", "application/json");

            yield return request.SendWebRequest();

            // responseCode is 0 when no HTTP response arrived, which leads to the failure branch
            // below.
            int status = (int)request.responseCode;
            string text = request.downloadHandler.text;
            OAuthTokenJson token = null;
            OAuthError error = null;
            try
            {
                // Only 2xx bodies are read as a token; other non-empty bodies are read as an
                // error. A parse exception is logged and leaves both null.
                if (status >= 200 && status < 300)
                    token = JsonUtility.FromJson<OAuthTokenJson>(text);
                else if (!string.IsNullOrEmpty(text))
                    error = JsonUtility.FromJson<OAuthError>(text);
            }
            catch (Exception exception)
            {
                GalterixLogger.LogException(exception, _kModuleName, GalterixLogger.Severity.Warning);
            }

            // A 2xx response without an access_token also fails. The error keeps any parsed code,
            // but its status and raw body always come from this response.
            if (token == null || string.IsNullOrEmpty(token.access_token))
            {
                error = error ?? new OAuthError("request_failure", status);
                error.status = status;
                error.rawBody = text;
                GalterixLogger.Warning(_kModuleName, $"Token request ({form["grant_type"]}) failed: {error}");
                onCompletion(null, error);
            }
            else
            {
                GalterixLogger.Info(_kModuleName, $"Token received ({form["grant_type"]}), scope {token.scope}");
                onCompletion(token, null);
            }
        }

        #endregion
    }
}
