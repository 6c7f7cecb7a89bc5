/*
 * Completes when a corporation is set for player PlayerLocalID, via the static corporation-set
 * event on the board data class.
 */
using UnityEngine;

namespace LorvaTor.TutorialModule
{
	public class SelectCorporationDependency : TutorialDependency
	{
		public int PlayerLocalID;
		private TM_PlayerBoardData m_BoardData;
		protected override void Initialize()
		{
			m_BoardData = GameManager.Instance.Game.GameData.GetPlayerBoardData( GameManager.Instance.Game.GameInfo.CurrentPlayerLocalId );
			TM_PlayerBoardData.OnCorporationSet += OnCorporationSet;
		}

		public override void Cease()
		{
			TM_PlayerBoardData.OnCorporationSet -= OnCorporationSet;
		}

		private void OnCorporationSet(int aPlayerLocalID, ECorporationType aCorporationType)
		{
			// Which corporation was chosen doesn't matter; only the player must match.
			if (aPlayerLocalID == PlayerLocalID)
			{
				IsSatisfied = true;
			}
		}
	}
}
