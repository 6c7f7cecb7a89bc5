/*
 * Completes when the view-player-cards screen is shown; if the current tutorial step asks for a
 * specific card selection, the screen first jumps to the page of the first selectable card.
 */
namespace LorvaTor.TutorialModule
{
	public class SelectHandDeckDependency : TutorialDependency
	{
		protected override void Initialize()
		{
			ScreenModule.ScreenManager.Instance.OnScreenShown += OnScreenShown;
		}

		private void OnScreenShown( EScreen aScreen, string aNavAction )
		{
			if( aScreen == EScreen.ViewPlayerCardsScreen )
			{
				TM_TutorialStep currentStep = TM_TutorialManager.Instance.CurrentTMTutorial.CurrentTMStep;
				// Both the flag and a non-empty id list are needed, so a flagged step with no ids
				// just completes without moving pages.
				if( currentStep.SpecificCardSelection && currentStep.SelectableCardIds.Count > 0 )
				{
					( ScreenModule.ScreenManager.Instance.GetScreen( EScreen.ViewPlayerCardsScreen ) as ViewPlayerCardsScreen ).GoToCardPage( currentStep.SelectableCardIds[0] );
				}

				IsSatisfied = true;
			}
		}

		public override void Cease()
		{
			ScreenModule.ScreenManager.Instance.OnScreenShown -= OnScreenShown;
		}
	}
}
