using System.Collections.Generic;
using MiniJSON;

namespace TorsaNix.Network.RestApi
{
	public class GameAvatarGetFiltersListEndpoint : Endpoint<GameAvatarGetFiltersListData>
	{
		/// <summary>
		/// The trailing slash lets the language code be appended directly, so "fr" gives
		/// "/main/v1/avatar/filters/fr".
		/// </summary>
		private static readonly string _endpoint = "/main/v1/avatar/filters/";

		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="lang">the language of the filters we want to get.</param>
		/// <param name="oauthGate">The oauthgate to use. Leave to default to use the default oauthgate, only if you use oauthv2.</param>
		public GameAvatarGetFiltersListEndpoint(string lang, OAuthGate oauthGate = null)
			: base(false, oauthGate)
		{
			// Empty or whitespace-only codes are rejected too, so the URL never ends at the bare
			// filters path.
			if (string.IsNullOrWhiteSpace(lang))
				throw new System.ArgumentNullException("lang");

			DebugModuleName = DebugModuleName + ".Game.Avatar.GetFiltersList";

            _URL = _endpoint + lang;
			_HttpMethod = "GET";
		}

		/// <summary>
		/// Convert HTTP response to actual result.
		/// </summary>
		/// <param name="onCompletion">Callback to call when the request is completed.</param>
		protected override void ProcessResponse(System.Action<GameAvatarGetFiltersListData, WebError> onCompletion)
		{
			// If the body's top level is not a JSON object, the "as" cast yields null and the data
			// class receives null.
			GameAvatarGetFiltersListData result = new GameAvatarGetFiltersListData(Json.Deserialize(_HTTPResponse.DataAsText) as Dictionary<string, object>);

			// The error is always null here, because this only runs after a successful response.
			onCompletion?.Invoke(result, null);
		}
	}
}
