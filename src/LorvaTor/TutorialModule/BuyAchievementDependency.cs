/*
 * Completes when player PlayerLocalID purchases a specific award or milestone, listening to the
 * award or milestone purchase event chosen by m_Category. Initialize and Cease pick the event by
 * the same test, so m_Category must keep its value between them.
 */
using System;
using UnityEngine;

namespace LorvaTor.TutorialModule
{
	[Serializable]
	public class BuyAchievementDependency : TutorialDependency
	{
		public int PlayerLocalID;
		
		[SerializeField]
		private EAchievementCategory m_Category;
		[SerializeField]
		private EAwardType m_AwardType;
		[SerializeField]
		private EMilestoneType m_MilestoneType;

		protected override void Initialize()
		{
			// Any category other than Award uses the milestone event. The overloaded handler name
			// binds to whichever overload matches each event's delegate type.
			if (m_Category == EAchievementCategory.Award)
			{
				AwardPlayerAction.OnAchievementPurchased += OnAchievementPurchased;
			}
			else
			{
				MilestonePlayerAction.OnAchievementPurchased += OnAchievementPurchased;
			}
		}

		public override void Cease()
		{
			if (m_Category == EAchievementCategory.Award)
			{
				AwardPlayerAction.OnAchievementPurchased -= OnAchievementPurchased;
			}
			else
			{
				MilestonePlayerAction.OnAchievementPurchased -= OnAchievementPurchased;
			}
		}

		private void OnAchievementPurchased(EAwardType aType, int aPlayerId)
		{
			if (m_AwardType == aType && PlayerLocalID == aPlayerId)
			{
				IsSatisfied = true;
			}
		}
		
		private void OnAchievementPurchased(EMilestoneType aType, int aPlayerId )
		{
			if (m_MilestoneType == aType && PlayerLocalID == aPlayerId)
			{
				IsSatisfied = true;
			}
		}
	}
}
