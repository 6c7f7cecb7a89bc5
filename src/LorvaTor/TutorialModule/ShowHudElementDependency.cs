/*
 * Shows or hides a HUD element at step start, then satisfies the step after WaitTime seconds
 * through a coroutine run on the tutorial manager.
 */
using System;
using System.Collections;
using UnityEngine;

namespace LorvaTor.TutorialModule
{
	[Serializable]
	public class ShowHudElementDependency : TutorialDependency
	{
		[SerializeField]
		private EHudScreenElements m_HudElement;
		[SerializeField]
		private bool m_Show = true;
		
		public float WaitTime = 0.5f;
		
		/// <summary>
		/// Non-null only while the wait is pending; Cease stops it so a step ended early never gets
		/// IsSatisfied set afterwards.
		/// </summary>
		private Coroutine WaitCoroutine;

		protected override void Initialize()
		{
			GameManager.Instance.Game.HUD.ShowHudElement( m_HudElement, m_Show );
			WaitCoroutine = TM_TutorialManager.Instance.StartCoroutine( WaitSecondCoroutine() );
		}

		private IEnumerator WaitSecondCoroutine()
		{
			// WaitForSeconds uses scaled game time, so a time scale of 0 delays completion.
			yield return new WaitForSeconds(WaitTime);
			IsSatisfied = true;
			WaitCoroutine = null;
		}

		public override void Cease()
		{
			if ( WaitCoroutine != null )
			{
				TM_TutorialManager.Instance.StopCoroutine( WaitCoroutine );
				WaitCoroutine = null;
			}
		}
	}
}
