/*
 * Shows the sprite for one award or milestone on this object's Image. The Image is hidden in Awake
 * until ShowAchievementUI activates it, and the integer type is cast to the enum of the given
 * category.
 */
using LorvaTor;

using UnityEngine;
using UnityEngine.UI;
using TMPro;
using LorvaTor.Localization;

[RequireComponent(typeof(Image))]
public class AchievementsUILogElements : MonoBehaviour
{

	private Image AchievementImage;

	public void Awake()
	{
		AchievementImage = GetComponent<Image>();

		AchievementImage.gameObject.SetActive(false);
	}

	public void ShowAchievementUI(EAchievementCategory aCategory, int aAchievementType)
	{
		AchievementImage.gameObject.SetActive(true);
		switch (aCategory)
		{
			case EAchievementCategory.Award:
				{
					ShowAward((EAwardType)aAchievementType);
					break;
				}
			case EAchievementCategory.Milestone:
				{
					ShowMilestone((EMilestoneType)aAchievementType);
					break;
				}
		}
	}

	private void ShowAward(EAwardType aAwardType)
	{
		// Find returns the first listed entry whose Value is contained in aAwardType by HasFlag,
		// so a combined flag value shows only the earliest match.
		AchievementImage.sprite = MonoSingleton<GameManager>.Instance.DataSet.GetCurrentAchievementsDataInfoUI().AwardDataInfo.Find(x => aAwardType.HasFlag(x.Value)).Sprite;
	}

	private void ShowMilestone(EMilestoneType aMilestoneType)
	{
		AchievementImage.sprite = MonoSingleton<GameManager>.Instance.DataSet.GetCurrentAchievementsDataInfoUI().MilestoneDataInfo.Find(x => aMilestoneType.HasFlag(x.Value)).Sprite;
	}
}
