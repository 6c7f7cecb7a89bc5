/*
 * Completes when player PlayerLocalID converts heat. Initialize first tops up the human player's
 * heat to the conversion cost so the conversion can be made, then listens to the heat-conversion
 * event.
 */
using UnityEngine;

namespace LorvaTor.TutorialModule
{
	public class ConvertHeatActionDependency : TutorialDependency
	{
		public int PlayerLocalID;
		protected override void Initialize()
		{
			TM_PlayerProductionResourceData heatData = GameManager.Instance.Game.GameData.GetPlayerBoardData( TM_TutorialManager.Instance.CurrentTMTutorial.HumanPlayerId ).ResourceBank.Heat;
			var requiredHeat = GameManager.Instance.DataSet.ConversionDataSet.GetConversionQuantityByResourceType( EResourceType.Heat );
			// Only raises the quantity: with cost 8 and stock 3 it becomes 8, while stock 10 stays
			// 10.
			if( heatData.Quantity < requiredHeat )
			{
				heatData.SetQuantityValue( requiredHeat );
			}
			HeatConversionPlayerAction.OnHeatConversionDone += OnHeatConversionDone;
		}

		public override void Cease()
		{
			HeatConversionPlayerAction.OnHeatConversionDone -= OnHeatConversionDone;
		}

		private void OnHeatConversionDone( int aPlayerLocalID )
		{
			if( aPlayerLocalID == PlayerLocalID ) 
			{
				IsSatisfied = true;
			}
		}
	}
}
