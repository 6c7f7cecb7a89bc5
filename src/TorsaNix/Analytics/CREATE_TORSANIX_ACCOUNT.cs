/*
 * Analytics payload for account creation: session, email opt-in and signup path.
 */
namespace TorsaNix.Analytics
{
	public struct CREATE_TORSANIX_ACCOUNT
	{
		public string signin_session_id;
		public bool is_email_opt_in;
		public string signup_path;
	}

}
