/*
 * Shows a spend-resource action: a pooled resource view for the cost, followed by the resulting
 * actions configured through the card action controller. It keeps the action and the spawned view
 * so the shown cost can be lowered later.
 */
using LorvaTor.Pooling;
using UnityEngine;

public class SpendForActionActionUI : BaseCardActionUI
{
	[SerializeField]
	private CardActionController cardActionController;

	[SerializeField]
	private IncreaseResourceActionUI increaseResourcePrefab;

	[SerializeField]
	private GameObject cardResourceContainer;
	
	/// <summary>
	/// Kept so TryUpdateResourceUI can recompute the shown cost from the original Value.
	/// </summary>
	private SpendForResourceAction spendForResourceAction;
	
	private IncreaseResourceActionUI increaseResourceActionUI;

	public override void ConfigureCardActionUI(TM_CardAction cardAction)
	{
		spendForResourceAction = cardAction as SpendForResourceAction;
		if (spendForResourceAction == null) return;

		increaseResourceActionUI = PoolExtensions.PoolInstantiate<IncreaseResourceActionUI>(increaseResourcePrefab, cardResourceContainer.transform, false, (IncreaseResourceActionUI item) =>
		{
			item.ConfigureResourceUI(spendForResourceAction.CostResource, spendForResourceAction.IsProdResource, spendForResourceAction.Value);
		});
		cardActionController.ConfigureActions(spendForResourceAction.ResultingActions);
	}

	/// <summary>
	/// Shows Value minus the argument, always counted from the original Value. For example, a Value
	/// of 3 with amountToDecrease 1 shows 2, and a later call with 2 shows 1.
	/// </summary>
	public void TryUpdateResourceUI(int amountToDecrease)
	{
		if (increaseResourceActionUI == null) return;

		ResourceUI target = increaseResourceActionUI.ActionResourceUI;
		int amount = spendForResourceAction.Value - amountToDecrease;
		target.SetResource(spendForResourceAction.CostResource, spendForResourceAction.IsProdResource, amount);
	}
}
