/*
 * Completes when the tutorial screen reports a button press, or also a blocker press when
 * AllowClickingOnBlocker is set.
 */
using System;
using UnityEngine;

namespace LorvaTor.TutorialModule
{
	[Serializable]
	public class ClickTextPopupDependency : TutorialDependency
	{
		[SerializeField]
		public bool AllowClickingOnBlocker;
		/// <summary>
		/// Records whether the blocker handler was attached, so Cease removes it only if Initialize
		/// added it, even if AllowClickingOnBlocker changed in between.
		/// </summary>
		[SerializeField]
		private bool BlockerHandlerInitialized;
		
		protected override void Initialize()
		{
			BlockerHandlerInitialized = false;
			TM_TutorialManager.Instance.TutorialScreen.OnButtonTriggered += OnButtonTriggered;
			if (AllowClickingOnBlocker)
			{
				// The blocker event reuses the same handler, so either press satisfies the step.
				TM_TutorialManager.Instance.TutorialScreen.OnBlockerTriggered += OnButtonTriggered;
				BlockerHandlerInitialized = true;
			}
		}

		public override void Cease()
		{
			TM_TutorialManager.Instance.TutorialScreen.OnButtonTriggered -= OnButtonTriggered;

			if (BlockerHandlerInitialized)
			{
				TM_TutorialManager.Instance.TutorialScreen.OnBlockerTriggered -= OnButtonTriggered;
			}
			BlockerHandlerInitialized = false;
		}

		private void OnButtonTriggered()
		{
			IsSatisfied = true;
		}
	}
}
