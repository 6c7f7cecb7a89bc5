/*
 * Holds the player's colour preference order as a row of ColorOrderItem children and stores it in
 * the REST game data. Awake builds the items from the stored order, or from the serialized default
 * when none is stored. It also creates one extra disabled item that follows the pointer as a drag
 * preview. While an item is dragged, PreviewColorOrder moves its sibling index. On release,
 * UpdateColorOrder rebuilds the array from sibling order, saves it and raises
 * ColorOrderChangedEvent.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;
using LorvaTor.EltaVio;

public class ColorOrderSelector : MonoBehaviour
{
	[SerializeField]
	private ColorOrderItem m_itemPrefab = null;

	[SerializeField]
	private EPlayerColor[] m_colorsList = new EPlayerColor[] { };

	public EPlayerColor PreferredColor
	{
		get
		{
			// When no items exist yet, they are built from the serialized default list, and that
			// list is also saved as the preference.
			if (m_items.Length == 0)
			{
				InitialiseItems(m_colorsList);
				AsmodeeManager.Instance.RestApiHandler.GameData.ColorOrderPreference = m_colorsList;
			}

			return m_items[0].Color;
		}
	}

	[SerializeField]
	public UnityEvent ColorOrderChangedEvent = new UnityEvent();

	private ColorOrderItem[] m_items = null;
	private ColorOrderItem m_draggingItem = null;

	CanvasGroup m_canvas = null;
	CanvasGroup Canvas
	{
		get
		{
			if (m_canvas == null)
			{
				m_canvas = GetComponent<CanvasGroup>();
			}

			return m_canvas;
		}
	}

	#region MonoBehaviour Callbacks
	void Awake()
	{
		// Removes any item instances already under this object, so only the items built below
		// remain.
		ColorOrderItem[] oldItems = GetComponentsInChildren<ColorOrderItem>();
		for (int i = 0; i < oldItems.Length; i++)
		{
			Destroy(oldItems[i].gameObject);
		}

		EPlayerColor[] colors = AsmodeeManager.Instance.RestApiHandler.GameData?.ColorOrderPreference;
		if (colors == null)
		{
			colors = m_colorsList;
			AsmodeeManager.Instance.RestApiHandler.GameData.ColorOrderPreference = m_colorsList;
		}

		InitialiseItems(colors);

		m_draggingItem = Instantiate(m_itemPrefab, transform);
		m_draggingItem.gameObject.name = "DraggingItem";
		// The preview ignores the layout group and is disabled, so its own drag handlers return
		// early. Anchoring it top-left lets the anchored positions from PreviewColorOrder place it
		// directly.
		LayoutElement layoutElement = m_draggingItem.gameObject.AddComponent<LayoutElement>();
		layoutElement.ignoreLayout = true;
		m_draggingItem.enabled = false;
		m_draggingItem.SetVisible(false);
		m_draggingItem.RectTransform.anchorMin = new Vector2(0, 1);
		m_draggingItem.RectTransform.anchorMax = new Vector2(0, 1);
		m_draggingItem.RectTransform.sizeDelta = new Vector3(m_draggingItem.RectTransform.sizeDelta.x, (transform as RectTransform).sizeDelta.y);
	}
	#endregion

	private void InitialiseItems(EPlayerColor[] colors)
	{
		m_items = new ColorOrderItem[colors.Length];
		for (int i = 0; i < colors.Length; i++)
		{
			m_items[i] = Instantiate(m_itemPrefab, transform);
			m_items[i].Setup(this, colors[i]);
			m_items[i].gameObject.name = "Color_" + colors[i].ToString();
		}
	}

	#region Item Drag Callbacks
	public void OnStartDrag(ColorOrderItem item)
	{
		m_draggingItem.SetVisible(true);
		m_draggingItem.Setup(null, item.Color);
	}

	public void OnEndDrag(ColorOrderItem item)
	{
		m_draggingItem.SetVisible(false);

		UpdateColorOrder();
		ColorOrderChangedEvent.Invoke();
	}

	public void SetEnable(bool enabled)
	{
		// Half alpha shows the disabled state. Disabling the items makes their drag handlers
		// return early and stops their Update.
		Canvas.alpha = enabled ? 1f : 0.5f;
		foreach (ColorOrderItem item in m_items)
		{
			item.enabled = enabled;
		}
	}
	#endregion

	public void PreviewColorOrder(ColorOrderItem item, Vector3 position)
	{
		m_draggingItem.RectTransform.anchoredPosition3D = position;

		float padding = 10f;

		// Counts the children whose centre plus half the padding lies left of the drop x, clamped
		// to the last item index. Example: children at x 0, 90 and 180 with width 80 give
		// thresholds 45, 135 and 225, so x 150 gives dropIndex 2.
		int dropIndex = 0;
		for (int i = 0; i < transform.childCount; i++)
		{
			RectTransform child = transform.GetChild(i).transform as RectTransform;

			if (m_draggingItem.RectTransform != child)
			{
				if (position.x > child.anchoredPosition3D.x + (child.sizeDelta.x + padding) * 0.5f)
				{
					dropIndex = Mathf.Clamp(dropIndex + 1, 0, m_items.Length - 1);
				}
			}
		}

		int currentIndex = item.transform.GetSiblingIndex();
		if (currentIndex != dropIndex)
		{
			// Direction is +1 when the item moves left, so the items it passes are shifted one
			// slot right.
			int direction = (currentIndex - dropIndex) > 0 ? 1 : -1;
			int min = Mathf.Min(currentIndex, dropIndex);
			int max = Mathf.Max(currentIndex, dropIndex);
			for (int i = min; i <= max; i++)
			{
				if (i != dropIndex)
				{
					Transform child = transform.GetChild(dropIndex);
					child.GetComponent<ColorOrderItem>().TransitionToNewIndex(i, i + direction);
				}
			}
			item.transform.SetSiblingIndex(dropIndex);
		}
	}

	public void UpdateColorOrder()
	{
		EPlayerColor[] order = new EPlayerColor[m_items.Length];
		ColorOrderItem[] sortedItems = new ColorOrderItem[m_items.Length];
		for (int i = 0; i < m_items.Length; i++)
		{
			// Relies on each item's sibling index lying in 0..Length-1. This holds because the
			// preview item is created after the items and so sits last.
			int index = m_items[i].transform.GetSiblingIndex();

			sortedItems[index] = m_items[i];
			order[index] = m_items[i].Color;
		}
		m_items = sortedItems;

		AsmodeeManager.Instance.RestApiHandler.GameData.ColorOrderPreference = order;
	}
}
