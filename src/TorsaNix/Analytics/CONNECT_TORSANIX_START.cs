/*
 * Analytics payload for when a sign-in connection starts: session and path.
 */
namespace TorsaNix.Analytics
{
    public struct CONNECT_TORSANIX_START
	{
		public string signin_session_id;
		public string connect_path;
	}
}
