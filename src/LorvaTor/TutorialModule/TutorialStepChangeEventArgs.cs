/*
 * Data carrier for a step change: the step left, whether it completed, and the next step.
 */
using UnityEngine;

namespace LorvaTor.TutorialModule
{
	public class TutorialStepChangeEventArgs: ScriptableObject
	{
		public TutorialStep PreviousStep;
		public bool IsPreviousStepComplete;
		public TutorialStep NextStep;
	}
}
