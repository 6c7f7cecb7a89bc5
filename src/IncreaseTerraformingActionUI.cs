/*
 * Shows a terraforming-rating increase as a pooled rating icon that carries the action's amount;
 * other action types are ignored.
 */
using LorvaTor.Pooling;
using UnityEngine;

public class IncreaseTerraformingActionUI : BaseCardActionUI
{
	[SerializeField]
	private GameObject m_TerraRatingPrefab;

	public override void ConfigureCardActionUI(TM_CardAction cardAction)
	{
		if(cardAction is not IncreaseTerraformingRatingAction increaseTerraformingRatingAction)
		{
			return;
		}

		PoolExtensions.PoolInstantiate(m_TerraRatingPrefab, transform, false, (GameObject item) =>
		{
			CardTerraratingUI cardTerraratingUI = item.GetComponent<CardTerraratingUI>();
			cardTerraratingUI.SetAmount(increaseTerraformingRatingAction.Value);
		});
	}
}
