/*
 * Completes when the expand-player-cards screen reports a change to card m_CardId, or any card
 * change when m_CardId is 0.
 */
using System;
using UnityEngine;

namespace LorvaTor.TutorialModule
{
	[Serializable]
	public class SelectNextCardDependency : TutorialDependency
	{
		[SerializeField]
		private int m_CardId;

		protected override void Initialize()
		{
			ExpandPlayerCardsScreen.OnCardChanged += OnCardChanged;
		}

		public override void Cease()
		{
			ExpandPlayerCardsScreen.OnCardChanged -= OnCardChanged;
		}

		private void OnCardChanged(int aCardId)
		{
			if (m_CardId == 0 || m_CardId == aCardId)
			{
				IsSatisfied = true;
			}
		}
	}
}
