/*
 * Shows the tutorial reminder only while the tutorial has an associated achievement and the
 * achievement manager does not report that achievement as activated. A tutorial with no associated
 * achievement never shows it.
 */
using UnityEngine;

using LorvaTor;
using LorvaTor.AchievementModule;
using LorvaTor.TutorialModule;

public class HUDTutorialReminder : HUDReminder
{
	#region VARIABLES
	[SerializeField]
	private Tutorial m_Tutorial;
	#endregion

	#region METHODS
	#region Ready
	protected override bool HasReminder()
	{
		EAchievementList aChievementId;
		if (!MonoSingleton<AchievementManager>.Instance.TryGetAssociatedAchievementID(m_Tutorial, out aChievementId))
		{
			return false;
		}

		return !MonoSingleton<AchievementManager>.Instance.IsAchievementActivated(aChievementId);
	}
	#endregion
	#endregion
}
