/*
 * Completes when player PlayerLocalID converts plants; Initialize raises the human player's plant
 * stock to at least the conversion cost, then listens for the plant-conversion event.
 */
using UnityEngine;

namespace LorvaTor.TutorialModule
{
	public class ConvertPlantActionDependency : TutorialDependency
	{
		/// <summary>
		/// Private and serialized, so only the inspector sets which player's conversion counts.
		/// </summary>
		[SerializeField]
		private int PlayerLocalID;
		protected override void Initialize()
		{
			TM_PlayerProductionResourceData plantData = GameManager.Instance.Game.GameData.GetPlayerBoardData( TM_TutorialManager.Instance.CurrentTMTutorial.HumanPlayerId ).ResourceBank.Plant;
			var requiredPlants = GameManager.Instance.DataSet.ConversionDataSet.GetConversionQuantityByResourceType( EResourceType.Plant );
			// Stock below the cost is lifted to exactly the cost; a larger stock is left alone.
			if( plantData.Quantity < requiredPlants )
			{
				plantData.SetQuantityValue( requiredPlants );
			}
			PlantConversionPlayerAction.OnPlantConversionDone += OnPlantConversionDone;
		}

		public override void Cease()
		{
			PlantConversionPlayerAction.OnPlantConversionDone -= OnPlantConversionDone;
		}

		private void OnPlantConversionDone(int aPlayerID)
		{
			if (PlayerLocalID == aPlayerID)
			{
				IsSatisfied = true;
			}
		}
	}
}
