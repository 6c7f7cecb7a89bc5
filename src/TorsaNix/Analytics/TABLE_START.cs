namespace TorsaNix.Analytics
{
	public struct TABLE_START
	{
		//! Who may watch the games of the table
		public enum obs_access
		{
			everyone,
			friends,
			nobody
		}
	}
}
