namespace TorsaNix.Network.RestApi
{
	/// <summary>
	/// Callback when an endpoint call is finished.
	/// </summary>
	/// <param name="error">The error, if any.</param>
	public delegate void EndpointCallback(WebError error);

	/// <summary>
	/// Service channels as referenced by the supplier ID (channel)
	/// </summary>
	public enum Channel
	{
		/// <summary>
		/// Lowercase member names give the channel text as written when converted with ToString(),
		/// so renaming a member changes that text. Members are numbered 0 to 7 by position, so
		/// reordering changes any stored number.
		/// </summary>
		amazonstore,
		appstore,
		nordadex,
		googleplay,
		humblebundle,
		macstore,
		nookstore,
		///<summary>
		/// Channel to be used for all builds compiled for distribution on the steam platform
		///</summary>
		steam
	}

	/// <summary>
	/// Status of an achievement as referenced by the supplier
	/// </summary>
	public enum AchievementStatus
	{
		///<summary> Achievement is new </summary>
		New,
		///<summary> Achievement is active </summary>
		Active,
		///<summary> Achievement is retired </summary>
		Retired,
		///<summary> Achievement status is NULL </summary>
		Null
	}

	/// <summary>
	/// Method used by the server to calculate the completion level of an achievement
	/// </summary>
	public enum AchievementUnicity
	{
		/// <summary>
		/// Changes in the achievement progress are reflected in the completion level of the achievement
		/// </summary>
		All,
		/// <summary>
		/// The achievement can only be awarded for the first instance of the achievement progress reaching the completion level
		/// </summary>
		First,
		/// <summary>
		/// Floating achievement
		/// </summary>
		Float,
		/// <summary>
		/// The achievements unicity is null
		/// </summary>
		Null
	}

	/// <summary>
	/// Type of the achievement as referenced by the supplier
	/// </summary>
	public enum AchievementType
	{
		///<summary> Achievement is normal type </summary>
		Normal,
		///<summary> Achievement is officer type </summary>
		Officer,
		///<summary> Achievement is event type </summary>
		Event,
		///<summary> Achievement is community type </summary>
		Community,
		///<summary> Achievement is Null </summary>
		Null
	}

	/// <summary>
	/// Game product tags
	/// </summary>
	public enum GameProductTag
	{
		///<summary> Game products with the featured tag </summary>
		featured,
		///<summary> Game products with the gamer tag </summary>
		gamer,
		///<summary> Game products with the family tag </summary>
		family,
		///<summary> Game products with the board tag </summary>
		board
	}

	/// <summary>
	/// Status of a game
	/// </summary>
	[System.FlagsAttribute]
	public enum GameStatus
	{
		///<summary>
		/// Game is awaiting players to connect
		///</summary>
		reserved = (1 << 0), // 0001

		///<summary>
		///Ended normally
		///</summary>
		ended = (1 << 1), // 0010

		///<summary>
		///Ended by player disconnect
		///</summary>
		disconnected = (1 << 2), // 0100

		///<summary>
		///Proposed scheduled game, waiting for a community to validate it
		///</summary>
		proposed = (1 << 3), // 1000

		///<summary>
		///Scheduled game, waiting for a start date
		///</summary>
		scheduled = (1 << 4), // 0001 0000

		///<summary>
		///Published
		///</summary>
		published = (1 << 5), // 0010 0000
	}

	/// <summary>
	/// Features that an online game can have
	/// </summary>
	[System.Serializable]
	public struct OnlineFeature
	{
		/// <summary>
		/// Both fields are filled by name when serialized, so renaming tag or webcard breaks the
		/// mapping with existing data.
		/// </summary>
		public string tag;
		public string webcard;
	}

	/// <summary>
	///  accepted period to retrieve information regarding the current ranking of the player
	/// </summary>
	public enum Period
	{
		///<summary> Period of retrieved player ranking is day</summary>
		day,
		///<summary> Period of the retrieved player ranking is week</summary>
		week,
		///<summary> Period of the retrieved player ranking is ever</summary>
		ever
	}

	/// <summary>
	/// Status of a product as referenced by the supplier ID (channel)
	/// </summary>
	public enum ProductStatus
	{
		/// <summary>
		/// The product has been published by the supplier
		/// </summary>
		published,
		/// <summary>
		/// The product will soon be published by the supplier
		/// </summary>
		soon
	}

	/// <summary>
	///  flag_type of the current ranking of the player
	/// </summary>
	public enum RankingType
	{
		///<summary> Ranking type is established </summary>
		established,
		///<summary> Ranking type is provisional </summary>
		provisional
	}

	/// <summary>
	/// Bit flags meant to be combined, e.g. Boardgames | Features = 1 + 4 = 5. Test with (value
	/// &amp; flag) != 0; HasFlag(None) is always true, since None is 0.
	/// </summary>
	[System.Flags]
	public enum Extras
	{
		None = 0,
		Boardgames = 1 << 0, //0001
		Onlinegames = 1 << 1, //0010
		Features = 1 << 2, //0100
		/// <summary>
		/// The next member must be 1 &lt;&lt; 4 = 16 to keep every flag on its own bit.
		/// </summary>
		Partners = 1 << 3,	//1000
	}
}
