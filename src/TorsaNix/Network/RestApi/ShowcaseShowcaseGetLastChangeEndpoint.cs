using UnityEngine;

namespace TorsaNix.Network.RestApi
{
	public class ShowcaseShowcaseGetLastChangeEndpoint : Endpoint<ShowcaseLastChange>
	{
		private static readonly string _endpoint = "/main/v1/showcase/lastchange";
		/// <summary>
		/// Unix epoch in UTC; the server's lastchange value counts seconds from this point.
		/// </summary>
		public static readonly System.DateTime Epoch = new System.DateTime(1970, 1, 1, 0, 0, 0, System.DateTimeKind.Utc);

		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="oauthGate">The oauthgate to use. Leave to default to use the default oauthgate, only if you use oauthv2.</param>
		public ShowcaseShowcaseGetLastChangeEndpoint(OAuthGate oauthGate = null)
			: base(false, oauthGate)
		{
			DebugModuleName = DebugModuleName + ".Showcase.Showcase.LastChange";

			_URL = _endpoint;
			_HttpMethod = "GET";
		}

		/// <summary>
		/// Convert HTTP response to actual result.
		/// </summary>
		/// <param name="onCompletion">Callback to call when the request is completed.</param>
		protected override void ProcessResponse(System.Action<ShowcaseLastChange, WebError> onCompletion)
		{
			// A lastchange of 90 gives the epoch plus one minute thirty seconds, with DateTimeKind
			// Utc kept, so convert before showing local time.
			System.DateTime lastChangeDateTime = Epoch.AddSeconds(UnityEngine.JsonUtility.FromJson<ShowcaseLastChangeJson>(_HTTPResponse.DataAsText).data.lastchange);
			ShowcaseLastChange result = new ShowcaseLastChange(lastChangeDateTime);

			onCompletion?.Invoke(result, null);
		}
	}
}
