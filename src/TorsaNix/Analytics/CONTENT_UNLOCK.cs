/*
 * Analytics payload for unlocked content: id, type and reason.
 */
namespace TorsaNix.Analytics
{
	public struct CONTENT_UNLOCK
	{
		public string content_id;
		public string content_type;
		public string unlock_reason;
	}
}
