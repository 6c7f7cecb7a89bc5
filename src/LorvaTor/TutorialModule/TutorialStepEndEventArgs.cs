/*
 * Data carrier telling whether a tutorial step ended completed.
 */
using UnityEngine;

namespace LorvaTor.TutorialModule
{
	public class TutorialStepEndEventArgs: ScriptableObject
	{
		public bool IsStepCompleted;
	}
}
