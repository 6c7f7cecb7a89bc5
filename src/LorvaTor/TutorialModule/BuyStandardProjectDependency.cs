/*
 * Completes when player PlayerLocalID buys the standard project of type m_Type, as reported by the
 * static purchase event of StandardProjectPlayerAction.
 */
using UnityEngine;

namespace LorvaTor.TutorialModule
{
	public class BuyStandardProjectDependency : TutorialDependency
	{
		[SerializeField]
		private EStandardProject m_Type;
		public int PlayerLocalID;

		protected override void Initialize()
		{
			StandardProjectPlayerAction.OnStandardProjectPurchased += OnStandardProjectPurchased;
		}

		public override void Cease()
		{
			StandardProjectPlayerAction.OnStandardProjectPurchased -= OnStandardProjectPurchased;
		}

		private void OnStandardProjectPurchased(EStandardProject aProjectType, int aPlayerLocalID)
		{
			// Both project type and player must match; other purchases leave the dependency
			// waiting.
			if (aProjectType == m_Type && aPlayerLocalID == PlayerLocalID)
			{
				IsSatisfied = true;
			}
		}
	}
}
