/*
 * Analytics payload for when customer support opens: path and error message.
 */
namespace TorsaNix.Analytics
{
	public struct CUSTOMER_SUPPORT_DISPLAYED
	{
		public string open_path;
		public string error_message;

	}

}
