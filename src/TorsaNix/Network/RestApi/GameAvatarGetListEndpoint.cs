using UnityEngine;

namespace TorsaNix.Network.RestApi
{
	public class GameAvatarGetListEndpoint : Endpoint<GameAvatarGetListData>
	{
		/// <summary>
		/// No trailing slash here, because the filter segment adds its own separator.
		/// </summary>
		private static readonly string _endpoint = "/main/v1/avatars";

		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="oauthGate">The oauthgate to use. Leave to default to use the default oauthgate, only if you use oauthv2.</param>
		public GameAvatarGetListEndpoint(string filter = null, OAuthGate oauthGate = null)
			: base(false, oauthGate)
		{
			DebugModuleName = DebugModuleName + ".Game.Avatar.GetList";

			// A null filter gives "/main/v1/avatars" and "x" gives "/main/v1/avatars/x"; an empty
			// string is not null and leaves a trailing slash.
			_URL = filter == null ? _endpoint : $"{_endpoint}/{filter}";
			_HttpMethod = "GET";
		}

		/// <summary>
		/// Convert HTTP response to actual result.
		/// </summary>
		/// <param name="onCompletion">Callback to call when the request is completed.</param>
		protected override void ProcessResponse(System.Action<GameAvatarGetListData, WebError> onCompletion)
		{
			// JsonUtility maps the body onto the public fields of GameAvatarGetListDataJson before
			// it is wrapped.
			GameAvatarGetListData result = new GameAvatarGetListData(JsonUtility.FromJson<GameAvatarGetListDataJson>(_HTTPResponse.DataAsText));

			onCompletion?.Invoke(result, null);
		}
	}
}
