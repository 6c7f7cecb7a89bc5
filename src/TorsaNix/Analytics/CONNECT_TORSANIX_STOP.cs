/*
 * Sign-in end payload; it shares signin_session_id and connect_path with CONNECT_TORSANIX_START.
 */
namespace TorsaNix.Analytics
{
    public struct CONNECT_TORSANIX_STOP
	{        
		public string signin_session_id;
		public bool is_signin_complete;
		public string connect_path;
		public string last_error;
		public bool reset_password;
    }
}
