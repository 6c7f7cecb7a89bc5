/*
 * Constant REST API error code strings for email, partner-link and login conflicts.
 */
namespace TorsaNix.Network.RestApi
{
	public static class ApiErrorCodes
	{
		public const string API_ERR_EMAIL_CONFLICT   = "API011";
		public const string API_ERR_PARTNER_LINK_CONFLICT = "API012"; 
		public const string API_ERR_LOGIN_CONFLICT  = "API013";
	}
}
