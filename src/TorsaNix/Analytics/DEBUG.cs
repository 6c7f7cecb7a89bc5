/*
 * Analytics payload for a debug message: visibility, type, code, content and screen.
 */
namespace TorsaNix.Analytics
{
	public struct DEBUG
	{
		public bool is_visible;
		public string message_type;
		public string error_code;
		public string message_content;
		public string screen_current;

	}
}
