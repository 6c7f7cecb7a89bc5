namespace TorsaNix.Analytics
{
	public struct MATCH_START
	{
		//! Who may watch the match
		public enum obs_access
		{
			everyone,
			friends,
			nobody
		}
	}
}
