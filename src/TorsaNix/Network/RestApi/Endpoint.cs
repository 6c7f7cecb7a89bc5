using System.Collections;
using System.Collections.Generic;
using System;
using UnityEngine.Networking;

namespace TorsaNix.Network.RestApi
{
    /// <summary>
    /// Result of an HTTP request
    /// </summary>
    public struct HTTPResponse
    {
        public DownloadHandler Handler;
        public int StatusCode;
        /// <summary>
        /// Both accessors read through Handler, so they throw a NullReferenceException after Reset
        /// until a new response is stored.
        /// </summary>
        public string DataAsText { get { return Handler.text; } }
        public byte[] DataAsByte { get { return Handler.data; } }

        /// <summary>
        /// Reset the current request data
        /// </summary>
        public void Reset()
        {
            // A StatusCode of -1 with a null Handler marks a response that holds no request data.
            StatusCode = -1;
            Handler = null;
        }
    }

    /// <summary>
    /// This variant reports only a WebError to its callback, and null means success.
    /// </summary>
    public abstract class Endpoint : BaseEndpoint
    {
        public Endpoint(bool mustUsePrivateScope, OAuthGate oauthGate)
            : base(mustUsePrivateScope, oauthGate)
        {
        }

        /// <summary>
        /// Call the endpoint
        /// </summary>
        /// <param name="onCompletion">Callback to call when the request is completed.</param>
        public void Execute(EndpointCallback onCompletion)
        {
            OAuthCallback getTokenCallback = new OAuthCallback((authError) =>
            {
                // The token request has answered, so its id is cleared before anything else runs.
                _getTokenCallbackId = null;

                if (authError != null)
                {
                    // On an authentication failure no HTTP request is sent and the callback gets
                    // the auth error.
                    if (onCompletion != null)
                    {
                        onCompletion(authError);
                    }
                    return;
                }

				// The request starts only once a token is available; its URL is the base URL plus
				// this endpoint's path.
				TorsaNix.Foundation.CoreApplication.ExecuteCoroutine(_Execute(_NetworkParameters.RestAPIBaseUrl() + _URL, onCompletion));
            });

            //Retrieve an access token to make the request
            if (_MustUsePrivateScope)
            {
                _getTokenCallbackId = _OAuthGate.GetPrivateAccessToken(SilentFailure, getTokenCallback);
            }
            else
            {
                _getTokenCallbackId = _OAuthGate.GetPublicAccessToken(getTokenCallback);
            }
        }

        /// <summary>
        /// Execute the REST request.
        /// </summary>
        /// <param name="fullUrl">The full URL to call.</param>
        /// <param name="onCompletion">Callback to call when the request is completed.</param>
        /// <returns></returns>
        IEnumerator _Execute(string fullUrl, EndpointCallback onCompletion)
        {
            _HTTPRequest = new UnityWebRequest(new Uri(fullUrl), _HttpMethod, new DownloadHandlerBuffer(), null);

            _ExecuteCore();

            UnityWebRequestAsyncOperation request = _HTTPRequest.SendWebRequest();
            // The response fields are read only after the async operation has finished.
            yield return request;

            _HTTPResponse = new HTTPResponse { Handler = _HTTPRequest.downloadHandler, StatusCode = (int)_HTTPRequest.responseCode };

			WebError webError = null;

            if (Succeeded() == false) //Check we have a proper response
            {
                // An empty body gives a generic failure carrying the HTTP status code.
                if (string.IsNullOrEmpty(_HTTPRequest.downloadHandler.text))
                    webError = new WebError(kRequestFailureError, (int)_HTTPRequest.responseCode); //No data_as text, so generic failure
				else
                {
                    ApiResponseError apiError = _ParseError();

                    // A body that parses but has no error field also falls back to the generic
                    // failure.
                    if (string.IsNullOrEmpty(apiError.error))
                        webError = new WebError(kRequestFailureError, (int)_HTTPRequest.responseCode); //We have data_as text but couldn't parse it?
					else
						webError = apiError;
                }
            }

			// Logging runs before the callback, and a null error means the call succeeded.
			_LogOnCompletion(webError);
			if (onCompletion != null)
	            onCompletion(webError);
        }
    }
}
