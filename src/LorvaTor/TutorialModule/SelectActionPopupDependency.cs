/*
 * Checks by polling instead of events: Verify is true while the card-actions popup is open for the
 * action-choice type, or while the action popup shows an action of m_Type. Initialize and Cease
 * hold no state.
 */
using LorvaTor.ScreenModule;
using UnityEngine;

namespace LorvaTor.TutorialModule
{
	public class SelectActionPopupDependency : TutorialDependency
	{
		[SerializeField]
		private EActionType m_Type;
		protected override void Initialize()
		{
			base.Initialize();
		}

		public override void Cease()
		{
		}

		public override bool Verify()
		{
			// For ActionChoice either popup can satisfy; any other type is only matched against
			// the action popup's current action type.
			if (m_Type == EActionType.ActionChoice &&
			    MonoSingleton<ScreenManager>.Instance.IsScreenShown(EScreen.CardActionsPopup))
			{
				return true;
			}
			
			if (MonoSingleton<ScreenManager>.Instance.IsScreenShown(EScreen.ActionPopup))
			{
				if ((MonoSingleton<ScreenManager>.Instance.GetScreen(EScreen.ActionPopup) as ActionPopup).GetActionType() == m_Type)
				{
					return true;
				}
			}
			return false;
		}
	}
}
