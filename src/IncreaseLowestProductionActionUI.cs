/*
 * A card action view whose setup leaves it unchanged for any action it receives.
 */
using UnityEngine;

public class IncreaseLowestProductionActionUI : BaseCardActionUI
{
	public override void ConfigureCardActionUI(TM_CardAction cardAction)
	{
	}
}
