/*
 * Waits for a click on a tutorial-tagged button of a configured type on any active screen other
 * than the debug, tutorial and game-option screens. Initialize scans each such screen's buttons
 * and keeps those whose TutorialButton components either match the current step's allowed button
 * or are marked AlwaysKeep. Of those, it hooks OnButtonClick onto the ones whose first
 * TutorialButton has m_ButtonType. Cease unhooks exactly the buttons recorded in Initialize, so
 * Initialize must run first.
 */
using System.Collections.Generic;
using System.Linq;
using LorvaTor.ScreenModule;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

namespace LorvaTor.TutorialModule
{
	public class ButtonClickDependency : TutorialDependency
	{
		[SerializeField] private ETutorialButtonType m_ButtonType = ETutorialButtonType.None;
		[SerializeField] private bool m_RemoveListeners = false;

		/// <summary>
		/// Buttons that received OnButtonClick in Initialize; Cease walks this list to unhook them,
		/// skipping any destroyed since.
		/// </summary>
		private List<Button> buttonsListenedTo;

		protected override void Initialize()
		{
			var TMStep = TM_TutorialManager.Instance.CurrentTMTutorial.CurrentTMStep;
			var activeScreens = MonoSingleton<ScreenManager>.Instance.GetActiveScreens();
			buttonsListenedTo = new List<Button>();
			for (int i = 0; i < activeScreens.Count; i++)
			{
				switch (activeScreens[i].ScreenEnumValue)
				{
					case EScreen.DebugScreen:
						continue;
					case EScreen.TutorialScreen:
						continue;
					case EScreen.GameOptionScreen:
						continue;
				}

				// The true argument includes inactive children, so buttons hidden when the step
				// starts are hooked too.
				var buttons = activeScreens[i].transform.GetComponentsInChildren<Button>(true).ToList();
				foreach(var button in buttons)
				{
					var tutorialButtons = button.GetComponents<TutorialButton>().ToList();
					if (tutorialButtons.Count > 0)
					{
						// A button with TutorialButton components passes only if one matches the
						// step's allowed button or one is AlwaysKeep; buttons with none are
						// skipped.
						if (!tutorialButtons.Exists(x => x.ButtonType == TMStep.AllowedButton))
						{
							if (!tutorialButtons.Exists(x => x.AlwaysKeep))
							{
								continue;
							}
						}
					}
					else
					{
						continue;
					}

					TutorialButton tutorialButton = button.GetComponent<TutorialButton>();
					if (tutorialButton != null && tutorialButton.ButtonType == m_ButtonType)
					{
						// RemoveAllListeners clears only runtime listeners, so inspector-set
						// persistent listeners are also switched off, leaving OnButtonClick, added
						// next, as the click's only effect.
						if (m_RemoveListeners)
						{
							button.onClick.RemoveAllListeners();
							for ( int j = 0; j < button.onClick.GetPersistentEventCount(); j++ )
							{
								button.onClick.SetPersistentListenerState( j, UnityEventCallState.Off );
							}
						}

						button.onClick.AddListener(OnButtonClick);
						buttonsListenedTo.Add(button);
					}
				}
			}
		}

		public override void Cease()
		{
			foreach (Button button in buttonsListenedTo)
			{
				if(button != null)
				{
					button.onClick.RemoveListener(OnButtonClick);
				}
			}
		}

		private void OnButtonClick()
		{
			IsSatisfied = true;
		}
	}
}
