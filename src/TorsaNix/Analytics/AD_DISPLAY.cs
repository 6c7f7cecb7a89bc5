/*
 * Analytics payload for a shown ad: type, skipping, time, trigger and context.
 */
namespace TorsaNix.Analytics
{
    public struct AD_DISPLAY
	{
		public string ad_type;
		public bool is_skippable;
		public bool is_skipped;
		public int time_sec;
		public string ad_trigger;
		public string context_id;
	}
}
