/*
 * Cross-promo redirect payload with a product id and name. Its three nested enums are types only,
 * so none of them is stored as a field.
 */
namespace TorsaNix.Analytics
{
	public struct CROSSPROMO_REDIRECTED
	{
		public string crosspromo_session_id;

		public enum crosspromo_type
		{
			more_games,
			interstitial,
			banner
		}

		public enum more_game_category
		{
			featured,
			family	,
			advanced,
			tabletop
		}

		public enum product_type
		{
			digital,
			boardgame
		}

		public string product_id;
		public string product_name;

	}
}
