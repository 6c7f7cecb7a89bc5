using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.Networking;

namespace TorsaNix.Network.RestApi
{
	/// <summary>
	/// The callback receives a parsed TResult on success and a null result with a WebError on
	/// failure; the class constraint lets null be passed.
	/// </summary>
	public abstract class Endpoint<TResult> : BaseEndpoint where TResult : class
	{
		protected Endpoint(bool mustUsePrivateScope, OAuthGate oauthGate)
			: base(mustUsePrivateScope, oauthGate)
		{
		}

		/// <summary>
		/// Execute the REST call.
		/// </summary>
		/// <param name="onCompletion">Callback to call when the request is completed.</param>
		public void Execute(Action<TResult, WebError> onCompletion)
		{
			OAuthCallback getTokenCallback = new OAuthCallback((authError) =>
			{
				_getTokenCallbackId = null;

				if (authError != null)
				{
					if (onCompletion != null)
					{
						// An authentication failure skips the request and passes a null result.
						onCompletion(null, authError);
					}
					return;
				}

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
		/// check the HTTP response and process it.
		/// </summary>
		/// <param name="onCompletion">Callback to call when the request is completed.</param>
		protected abstract void ProcessResponse(Action<TResult, WebError> onCompletion);

		/// <summary>
		/// Execute the REST call.
		/// </summary>
		/// <param name="onCompletion">Callback to call when the request is completed.</param>
		protected IEnumerator _Execute(string fullUrl, Action<TResult, WebError> onCompletion)
		{
            _HTTPRequest = new UnityWebRequest(new Uri(fullUrl), _HttpMethod, new DownloadHandlerBuffer(), null);

			_ExecuteCore();

			UnityWebRequestAsyncOperation request = _HTTPRequest.SendWebRequest();
			yield return request;

            _HTTPResponse = new HTTPResponse { Handler = _HTTPRequest.downloadHandler, StatusCode = (int)_HTTPRequest.responseCode };

            // A failed response never reaches ProcessResponse, so subclasses can parse without
            // checking the status.
            if (Succeeded() == false) //Check we have a proper response
            {
                WebError webError;

                if (string.IsNullOrEmpty(_HTTPRequest.downloadHandler.text))
                    webError = new WebError(kRequestFailureError, (int)_HTTPRequest.responseCode); //No data_as text, so generic failure
                else
                {
                    ApiResponseError apiError = _ParseError();

                    // A body that parses but has no error field becomes a generic failure with the
                    // status code.
                    if (string.IsNullOrEmpty(apiError.error))
                        webError = new WebError(kRequestFailureError, (int)_HTTPRequest.responseCode); //We have data_as text but couldn't parse it?
                    else
                        webError = apiError;
                }

                _LogOnCompletion(webError);
                if (onCompletion != null)
                    onCompletion(null, webError);
			}
			else
			{
				_LogOnCompletion(null);
				// ProcessResponse runs only on success and is itself responsible for calling
				// onCompletion.
				ProcessResponse(onCompletion);
			}
		}
	}
}
