/*
 * Completes on a result-screen event: the scoreboard being shown when isFinalResult is set,
 * otherwise the horse-race animation starting for scoreType. If the result screen isn't found, no
 * event is hooked.
 */
using UnityEngine;

namespace LorvaTor.TutorialModule
{
	public class HorseRaceDependency : TutorialDependency
	{
		public bool isFinalResult = false;
		public EScoreType scoreType;

		/// <summary>
		/// Kept so Cease unhooks from the same screen instance Initialize used.
		/// </summary>
		private ResultScreen resultScreen;

		protected override void Initialize()
		{

			resultScreen = MonoSingleton<LorvaTor.ScreenModule.ScreenManager>.Instance.GetScreen(EScreen.ResultScreen) as ResultScreen;
			if(resultScreen != null)
			{
				if(isFinalResult)
				{
					resultScreen.OnScoreBoardShown += OnScoreboardShown;
					
				}
				else
				{
					resultScreen.HorseRace.OnStartAnimationType += OnHorseRaceTypeStarted;
				}
			}
		}

		public override void Cease()
		{
			if (resultScreen != null)
			{
				// Repeats Initialize's branch, so isFinalResult must keep its value for the right
				// handler to be removed.
				if (isFinalResult)
				{
					resultScreen.OnScoreBoardShown -= OnScoreboardShown;

				}
				else
				{
					resultScreen.HorseRace.OnStartAnimationType -= OnHorseRaceTypeStarted;
				}
			}
		}

		private void OnScoreboardShown()
		{
			IsSatisfied = true;
		}
		
		private void OnHorseRaceTypeStarted(EScoreType aScoreType)
		{
			if (aScoreType == scoreType)
			{
				IsSatisfied = true;
			}
		}
	}
}
