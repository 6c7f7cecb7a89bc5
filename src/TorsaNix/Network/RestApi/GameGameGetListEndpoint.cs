using System.Collections.Generic;
using MiniJSON;

namespace TorsaNix.Network.RestApi
{
    public class GameGameGetListEndpoint : Endpoint<GameGameGetListData>
	{
		private static readonly string _endpoint = "/main/v1/games";

		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="oauthGate">The oauthgate to use. Leave to default to use the default oauthgate, only if you use oauthv2.</param>
		public GameGameGetListEndpoint(OAuthGate oauthGate = null)
			: base(false, oauthGate)
		{
			DebugModuleName = DebugModuleName + ".Game.Game.GetGameList";

			_URL = _endpoint;
			_HttpMethod = "GET";
		}

		/// <summary>
		/// Convert HTTP response to actual result.
		/// </summary>
		/// <param name="onCompletion">Callback to call when the request is completed.</param>
		protected override void ProcessResponse(System.Action<GameGameGetListData, WebError> onCompletion)
		{
			// If the body's top level is not a JSON object, the "as" cast yields null and the data
			// class receives null.
			GameGameGetListData result = new GameGameGetListData(Json.Deserialize(_HTTPResponse.DataAsText) as Dictionary<string, object>);

			onCompletion?.Invoke(result, null);
		}
	}
}
