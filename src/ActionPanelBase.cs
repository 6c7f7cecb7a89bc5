/*
 * Panel that hands the shared cost-decrease controller and tooltip panel to each listed action
 * element in Awake and refreshes them all whenever it is shown; ClosePanel hides the whole action
 * popup screen.
 */
using System.Collections.Generic;
using LorvaTor;
using LorvaTor.ScreenModule;
using UnityEngine;

public class ActionPanelBase : TogglePanel
{
	[Header("Content")]
	[SerializeField]
	protected List<ActionElementBase> m_ActionElements;

	[Header("Refs")]
	[SerializeField]
	protected TooltipPanel m_TooltipPanel;
	[SerializeField]
	protected CardCostDecreaseController m_DecreaseCostController;

	void Awake()
	{
		foreach (ActionElementBase actionElement in m_ActionElements)
		{
			actionElement.InitializeElement(m_DecreaseCostController, m_TooltipPanel);
		}
	}

	/// <summary>
	/// The base call activates the panel before the elements refresh, so the refresh only runs when
	/// showing.
	/// </summary>
	public override void ShowPanel(bool aValue)
	{
		base.ShowPanel(aValue);
		if (aValue)
			UpdateElements();
	}

	protected void UpdateElements()
	{
		for (int i = 0; i < m_ActionElements.Count; ++i)
			m_ActionElements[i].UpdateElement();
	}

	public void ClosePanel()
	{
		(ScreenManager.Instance.GetScreen(EScreen.ActionPopup) as ActionPopup).HideScreen();
	}
}
