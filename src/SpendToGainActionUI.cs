/*
 * Shows a spend-to-gain action as two rows: one view per spending action and one per resulting
 * action, each spawned from the prefab that the data set maps to its action type.
 */
using LorvaTor.Pooling;
using UnityEngine;

public class SpendToGainActionUI : BaseCardActionUI
{
	[SerializeField]
	private CardActionUIDataSet m_CardActionUIDataSet;

	[SerializeField]
	private Transform m_SpendActionsContainer;
	[SerializeField]
	private Transform m_GainActionsContainer;

	public override void ConfigureCardActionUI(TM_CardAction cardAction)
	{
		if(cardAction is not SpendToGainAction spendToGainAction)
		{
			return;
		}

		for (int i = 0; i < spendToGainAction.SpendingActions.Count; i++)
		{
			ConfigureSpendingAction(spendToGainAction.SpendingActions[i]);
		}

		for(int i = 0; i < spendToGainAction.ResultingActions.Count; i++)
		{
			ConfigureResultingAction(spendToGainAction.ResultingActions[i]);
		}

		// Forces canvas layouts to rebuild now, so the containers' sizes take the new children
		// into account straight away.
		Canvas.ForceUpdateCanvases();
	}

	/// <summary>
	/// An action type with no prefab is logged and skipped, and the rest of the row is still built.
	/// </summary>
	private void ConfigureSpendingAction(TM_CardAction spendingAction)
	{
		GameObject cardActionPrefab = m_CardActionUIDataSet.GetPrefabByRequirementType(spendingAction.ActionType);
		if (null == cardActionPrefab)
		{
			Debug.LogErrorFormat("No prefab found for the action {0}.", spendingAction.ActionType.ToString());
			return;
		}

		PoolExtensions.PoolInstantiate(cardActionPrefab, m_SpendActionsContainer, false, (GameObject item) =>
		{
			BaseCardActionUI baseCardActionUI = item.GetComponent<BaseCardActionUI>();

			baseCardActionUI.ConfigureCardActionUI(spendingAction);
			// Spending values can be negative, so Mathf.Abs writes the magnitude: a Value of -2
			// appears as 2.
			if(spendingAction.ActionType == ECardAction.AddResourceToCard)
			{
				(baseCardActionUI as AddResourceToCardActionUI).SetTextAmount(Mathf.Abs(spendingAction.Value));
			}
		});
	}

	/// <summary>
	/// Same lookup as the spending row, but the views are placed in the gain container and get no
	/// amount override.
	/// </summary>
	private void ConfigureResultingAction(TM_CardAction resultingAction)
	{
		GameObject cardActionPrefab = m_CardActionUIDataSet.GetPrefabByRequirementType(resultingAction.ActionType);
		if (null == cardActionPrefab)
		{
			Debug.LogErrorFormat("No prefab found for the action {0}.", resultingAction.ActionType.ToString());
			return;
		}

		PoolExtensions.PoolInstantiate(cardActionPrefab, m_GainActionsContainer, false, (GameObject item) =>
		{
			BaseCardActionUI baseCardActionUI = item.GetComponent<BaseCardActionUI>();
			baseCardActionUI.ConfigureCardActionUI(resultingAction);
		});
	}
}
