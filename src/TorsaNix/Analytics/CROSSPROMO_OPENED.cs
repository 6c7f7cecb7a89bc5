/*
 * Cross-promo open payload; crosspromo_type is only a nested enum, not a field.
 */
namespace TorsaNix.Analytics
{
	public struct CROSSPROMO_OPENED
	{
		public string crosspromo_session_id;
		public string api_version;

		public enum crosspromo_type
		{
			more_games	,
			interstitial,
			banner
		}

		public bool is_automatic;
	}
}
