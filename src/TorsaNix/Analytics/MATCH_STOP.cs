/*
 * Names the match outcomes that LogMatchStopEvent sends as player_result.
 */
namespace TorsaNix.Analytics
{
	public struct MATCH_STOP
	{
		public enum player_result
		{
			victory,
			defeat,
			draw
		}
	}
}
