/*
 * Base for one card row in an info popup. Initialize stores the card, player and tooltip panel.
 * Hovering fills and shows the tooltip in the mode the subclass picks, lights the highlight and
 * notifies the subclass through OnSelectionChanged. Pointer exit or disable undoes this. While a
 * subclass has set m_IsDecreasingCost, hover and exit only hide the tooltip and leave the
 * highlight as it is.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public abstract class BaseCardInfoElement : MonoBehaviour, IPointerEnterHandler, IPointerExitHandler
{
	[SerializeField] private GameObject m_SelectionHighlight;

	public int CardId { get; private set; }
	public int PlayerId { get; private set; }

	protected CardInfoTooltipPanel m_TooltipPanel;

	protected bool m_IsDecreasingCost;

	public virtual void Initialize(int aCardId, int aPlayerId, CardInfoTooltipPanel aTooltipPanel, CardCostDecreaseController aDecreaseCostController) {
		CardId = aCardId;
		PlayerId = aPlayerId;
		m_TooltipPanel = aTooltipPanel;
	}

	public void OnPointerEnter(PointerEventData eventData)
	{
		// During a cost decrease the tooltip would cover the decrease panel, so it is hidden and
		// the highlight stays unchanged.
		if (m_IsDecreasingCost)
		{
			m_TooltipPanel.ShowPanel(false);
			return;
		}

		if (m_TooltipPanel != null)
		{
			m_TooltipPanel.Initialize(CardId, GetCardInfoTooltipMode());
			m_TooltipPanel.ShowPanel(true);
		}

		m_SelectionHighlight.SetActive(true);
		OnSelectionChanged(true);
	}

	protected virtual void OnSelectionChanged(bool aIsSelected)
	{
	}

	protected abstract CardInfoTooltipPanel.ECardInfoTooltipMode GetCardInfoTooltipMode();

	public void OnPointerExit(PointerEventData eventData)
	{
		DisableOverEffect();
	}

	private void OnDisable()
	{
		DisableOverEffect();
	}

	private void DisableOverEffect()
	{
		// Same rule as on enter: the highlight and selection callback are skipped while decreasing
		// cost.
		if (m_IsDecreasingCost)
		{
			if (m_TooltipPanel != null)
			{
				m_TooltipPanel.ShowPanel(false);
			}
			return;
		}

		if (m_TooltipPanel != null)
		{
			m_TooltipPanel.ShowPanel(false);
		}

		m_SelectionHighlight.SetActive(false);
		OnSelectionChanged(false);
	}
}
