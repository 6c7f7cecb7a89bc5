/*
 * Award row used for funding at a fixed price, which hands the choice to a caller's callback
 * instead of the action popup flow.
 */
using System;
using System.Collections.Generic;

public class FundAwardElement : AwardElement
{
	private int m_CostToBuy;
	private Action<int> m_ConfirmAwardCallback;

	public void Initialize(int aCostToBuy, Action<int> aCallback)
	{
		m_CostToBuy = aCostToBuy;

		m_ConfirmAwardCallback = aCallback;
	}

	protected override List<int> GetCostList()
	{
		// Five entries all equal to the given cost, so the price stays the same whatever the list
		// is indexed by.
		return new List<int>() { m_CostToBuy, m_CostToBuy, m_CostToBuy, m_CostToBuy, m_CostToBuy };
	}

	public override void OnUseButtonPressed()
	{
		TooltipPanel.ShowPanel(false);
		// Sends the unflagged award id; a null callback does nothing.
		m_ConfirmAwardCallback?.Invoke(GetElementType());
	}

	/// <summary>
	/// Skips the turn, phase and money checks of the base class and keeps only the subclass check.
	/// </summary>
	protected override bool IsEnabled()
	{
		return IsEnabledSpecific();
	}
}
