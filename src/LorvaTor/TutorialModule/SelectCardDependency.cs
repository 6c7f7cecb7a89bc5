/*
 * Completes when the human agent of player PlayerLocalID has card m_CardId among its selected
 * cards, re-checked on every selection change.
 */
using LorvaTor.ScreenModule;
using UnityEngine;

namespace LorvaTor.TutorialModule
{
	public class SelectCardDependency : TutorialDependency
	{
		[SerializeField]
		private int m_CardId;
		[SerializeField]
		private int PlayerLocalID;
		private TM_HumanAgent m_HumanAgent;

		protected override void Initialize()
		{
			base.Initialize();

			m_HumanAgent = GameManager.Instance.Game.GameInfo.GetPlayerWithLocalId( PlayerLocalID ).Agent as TM_HumanAgent;
			m_HumanAgent.OnSelectedCardsChanged += OnCardSelectionChangedHandler;
		}

		public override void Cease()
		{
			m_HumanAgent.OnSelectedCardsChanged -= OnCardSelectionChangedHandler;
		}

		private void OnCardSelectionChangedHandler()
		{
			// Recomputed on each change, so deselecting the card makes the dependency unsatisfied
			// again; an id of 0 accepts any selection change.
			IsSatisfied = m_CardId == 0 || m_HumanAgent.SelectedCardIDs.Contains( m_CardId );
		}
	}
}
