using System;
using System.Text;
using TorsaNix.Foundation;
using TorsaNix.Utils;
using UnityEngine;
using UnityEngine.Networking;

namespace TorsaNix.Network.RestApi
{
    /// <summary>
    /// What every REST call shares: its path and method, the access token it is sent with, its
    /// optional JSON body, reading the status and error of the response, logging, and aborting.
    /// Endpoint and Endpoint&lt;TResult&gt; run the call itself.
    /// </summary>
    public abstract class BaseEndpoint
    {
        protected const string kRequestFailureError = "request_failure";

        protected readonly bool _MustUsePrivateScope;
        protected readonly OAuthGate _OAuthGate;

        protected string _URL;
        protected string _HttpMethod = "GET";
        //! JSON body sent with the call; none when null
        protected string _Body;

        protected UnityWebRequest _HTTPRequest;
        protected HTTPResponse _HTTPResponse;
        protected int? _getTokenCallbackId;

        public string DebugModuleName { get; protected set; } = "RestApi";

        //! When set, a call that needs the private token fails instead of asking the player to sign in
        public bool SilentFailure { get; set; }

        protected NetworkParameters _NetworkParameters => _OAuthGate.NetworkParameters;

        protected BaseEndpoint(bool mustUsePrivateScope, OAuthGate oauthGate)
        {
            _MustUsePrivateScope = mustUsePrivateScope;
            _OAuthGate = oauthGate ?? CoreApplication.Instance.OAuthGate;
            _HTTPResponse.Reset();
        }

        /// <summary>
        /// Stops a call: a pending token request no longer answers it, and a request in flight is
        /// aborted.
        /// </summary>
        public void Abort()
        {
            if (_getTokenCallbackId.HasValue)
            {
                _OAuthGate.CancelCallback(_getTokenCallbackId.Value);
                _getTokenCallbackId = null;
            }
            _HTTPRequest?.Abort();
        }

        /// <summary>
        /// Adds the token, the headers and the body to the request about to be sent.
        /// </summary>
        protected virtual void _ExecuteCore()
        {
            string token = _MustUsePrivateScope ? _OAuthGate.PrivateAccessToken : _OAuthGate.PublicAccessToken;
            _HTTPRequest.SetRequestHeader("Authorization", "Bearer " + token);
            _HTTPRequest.SetRequestHeader("Accept", "application/json");

            if (_Body != null)
            {
                _HTTPRequest.uploadHandler = new UploadHandlerRaw(Encoding.UTF8.GetBytes(_Body));
                _HTTPRequest.SetRequestHeader("Content-Type", "application/json");
            }

            GalterixLogger.Debug(DebugModuleName, $"{_HttpMethod} {_HTTPRequest.url}");
        }

        protected bool Succeeded()
        {
            return _HTTPResponse.StatusCode >= 200 && _HTTPResponse.StatusCode < 300;
        }

        //! The response body read as an API error; its error is empty when the body is not one
        protected ApiResponseError _ParseError()
        {
            ApiResponseError apiError = null;
            try
            {
                apiError = JsonUtility.FromJson<ApiResponseError>(_HTTPResponse.DataAsText);
            }
            catch (Exception)
            {
            }

            apiError = apiError ?? new ApiResponseError();
            apiError.status = _HTTPResponse.StatusCode;
            apiError.rawBody = _HTTPResponse.DataAsText;
            return apiError;
        }

        protected void _LogOnCompletion(WebError webError)
        {
            if (webError == null)
                GalterixLogger.Debug(DebugModuleName, $"{_HttpMethod} {_URL} -> {_HTTPResponse.StatusCode}");
            else
                GalterixLogger.Warning(DebugModuleName, $"{_HttpMethod} {_URL} -> {webError}");
        }
    }
}
