/*
 * Completes when the hand-card count of player PlayerLocalID changes, listening on the human
 * player's board data; Cease relies on m_BoardData set in Initialize.
 */
namespace LorvaTor.TutorialModule
{
	public class BuyCardDependency : TutorialDependency
	{
		public int PlayerLocalID;
		private TM_PlayerBoardData m_BoardData;

		protected override void Initialize()
		{
			m_BoardData = GameManager.Instance.Game.GameData.GetPlayerBoardData( TM_TutorialManager.Instance.CurrentTMTutorial.HumanPlayerId );
			m_BoardData.OnHandCardsAmountChanged += OnHandCardsAmountChanged;
		}

		public override void Cease()
		{
			m_BoardData.OnHandCardsAmountChanged -= OnHandCardsAmountChanged;
		}

		/// <summary>
		/// Any change in amount counts, up or down; the amount itself is ignored.
		/// </summary>
		private void OnHandCardsAmountChanged( int aPlayerLocalID, int aCardAmount )
		{
			if( aPlayerLocalID == PlayerLocalID ) 
			{
				IsSatisfied = true;
			}
		}
	}
}
