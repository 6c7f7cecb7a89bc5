/*
 * Download end payload; dl_end_reason is a nested enum type, not a field.
 */
namespace TorsaNix.Analytics
{
    public struct CONTENT_DL_STOP
	{
		public string dl_session_id;
		public string dl_content_id;
		public bool dl_is_complete;
		public int dl_time;

		public enum dl_end_reason
		{
			completed,
			aborted_by_user,
			network_issue
		}
	}

}
