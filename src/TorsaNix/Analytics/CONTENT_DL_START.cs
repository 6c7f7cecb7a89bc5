/*
 * Analytics payload for when a download starts: session and content ids.
 */
namespace TorsaNix.Analytics
{
    public struct CONTENT_DL_START
	{
		public string dl_session_id;
		public string dl_content_id;
	}
}
