/*
 * Abstract unlock condition asset that says whether it is met and turns its notification listening
 * on or off.
 */
using UnityEngine;

namespace TorsaNix.Store
{
	public abstract class ExtensionConditionTrigger : ScriptableObject
	{
		public abstract bool IsSatified(GameExtension gameExtension);

		public abstract void Subscribe();

		public abstract void Unsubscribe();
	}
}
