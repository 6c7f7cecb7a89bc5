/*
 * Shows a resource gain or production change by spawning a pooled resource icon, and keeps a
 * reference to it so that other views can update the amount later.
 */
using System;
using LorvaTor.Pooling;
using UnityEngine;

public class IncreaseResourceActionUI : BaseCardActionUI
{
	[Header("Prefabs")]
	[SerializeField]
	private GameObject m_CardResourcePrefab;

	[Header("Production Resource")]
	[SerializeField]
	private GameObject m_ProductionBackgroundObject;
	/// <summary>
	/// Set inside the pool callback, so it stays null until a resource icon has been spawned
	/// through ConfigureResourceUI.
	/// </summary>
	public ResourceUI ActionResourceUI { get; private set; }

	public override void ConfigureCardActionUI(TM_CardAction cardAction)
	{
		if(cardAction is not IncreaseResourceAction increaseResourceAction)
		{
			return;
		}

		// Such an action is drawn only inside a copy-production element and only with a non-zero
		// value; otherwise the production background is hidden and no icon is spawned.
		if (increaseResourceAction.DoNotCreatePlayerAction)
		{
			//Card Action Container is the usual parent of this action.
			//If not, then this is the copy card resource. 
			CopyProductionElement childProductionElement = gameObject.GetComponentInParent<CopyProductionElement>();
			if (childProductionElement == null || increaseResourceAction.Value == 0)
			{
				m_ProductionBackgroundObject.SetActive(false);
				return;
			}
		}
		ConfigureResourceUI(increaseResourceAction.ResourceType, increaseResourceAction.IsResourceProduction, increaseResourceAction.Value);
	}

	/// <summary>
	/// Also called directly by SpendForActionActionUI with a cost resource, which bypasses the
	/// action-type check above.
	/// </summary>
	public void ConfigureResourceUI(EResourceType aResourceType, bool aIsProduction, int aAmount)
	{
		m_ProductionBackgroundObject.SetActive(aIsProduction);
		PoolExtensions.PoolInstantiate(m_CardResourcePrefab, transform, false, (GameObject item) =>
		{
			ActionResourceUI = item.GetComponent<ResourceUI>();
			ActionResourceUI.SetResource(aResourceType, aIsProduction, aAmount);
			ActionResourceUI.SetRedBorderVisible(false);
		});
	}
}
