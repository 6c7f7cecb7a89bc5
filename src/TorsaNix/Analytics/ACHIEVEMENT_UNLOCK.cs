/*
 * Analytics payload holding the id of an unlocked achievement.
 */
namespace TorsaNix.Analytics
{
    public struct ACHIEVEMENT_UNLOCK
	{
		public string achievement_id;
	}
}
