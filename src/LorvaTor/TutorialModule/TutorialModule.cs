/*
 * Registers the tutorial as a module; it adds no setup beyond the base initialization and only
 * supplies a description text.
 */
using LorvaTor.ScreenModule;
using UnityEngine;

namespace LorvaTor.TutorialModule
{
	public class TutorialModule: BaseModule
	{
		protected override void Initialize()
		{
			base.Initialize();
		}

		public override string GetModuleDescription()
		{
			return "Handles everything related to the tutorial tool. Tutorial assets are generated through the LH_TutorialManager, and should be modified through the inspector of the tutorial manager. ";
		}
	}
}
