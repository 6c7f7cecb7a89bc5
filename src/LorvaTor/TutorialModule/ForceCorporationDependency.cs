/*
 * Forces the corporation choice in the corporation selection popup: each card's selection button
 * and state are set so only m_CorporationType is offered and selected, then the dependency is
 * satisfied. If the popup is not shown at Initialize, it waits for the screen manager's shown
 * event, configures on the popup's first appearance and then unsubscribes.
 */
using System.Collections.Generic;
using LorvaTor.ScreenModule;
using UnityEngine;

namespace LorvaTor.TutorialModule
{
	[System.Serializable]
	public class ForceCorporationDependency : TutorialDependency
	{
		[SerializeField] private ECorporationType m_CorporationType; 

		protected override void Initialize()
		{
			if(MonoSingleton<ScreenManager>.Instance.IsScreenShown(EScreen.CorporationSelectionPopup))
			{
				ConfigureCorporationCards();
			}
			else
			{
				MonoSingleton<ScreenManager>.Instance.OnScreenShown += OnScreenShown;
			}
		}

		/// <summary>
		/// Removes the OnScreenShown subscription in case the step ends before the popup opens.
		/// </summary>
		public override void Cease()
		{
			MonoSingleton<ScreenManager>.Instance.OnScreenShown -= OnScreenShown;
		}

		private void OnScreenShown(EScreen aScreen, string aNavAction)
		{
			if(aScreen == EScreen.CorporationSelectionPopup)
			{
				ConfigureCorporationCards();
				// Unsubscribes after the first configuration so later showings of the popup don't
				// re-run it; Cease's removal then does nothing.
				MonoSingleton<ScreenManager>.Instance.OnScreenShown -= OnScreenShown;
			}
		}

		private void ConfigureCorporationCards()
		{
			List<CorporationCard> corporationCards = ((CorporationSelectionPopup)MonoSingleton<ScreenManager>.Instance.GetScreen( EScreen.CorporationSelectionPopup )).CorporationCards;
			for (int i=0; i<corporationCards.Count; ++i)
			{
				CorporationCard corporationCard = corporationCards[i];
				// Only cards whose type equals m_CorporationType show the button and are selected;
				// if no card matches, all are hidden and deselected, yet the step is still
				// satisfied.
				bool isSelectedCorporation = corporationCard.CorporationType == m_CorporationType;

				corporationCard.ShowSelectionButton(isSelectedCorporation);
				corporationCard.SetSelectionState(isSelectedCorporation);
			}
			IsSatisfied = true;
		}
	}
}
