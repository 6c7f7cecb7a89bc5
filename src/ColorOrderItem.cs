/*
 * A draggable colour swatch in a reorderable row. Its drag handlers hide the swatch and pass
 * pointer positions to the owning ColorOrderSelector, which moves a separate preview item and
 * changes sibling order. When a swatch is shifted to another slot, TransitionToNewIndex offsets
 * its image back to where it stood, and Update slides it home.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class ColorOrderItem : MonoBehaviour,IBeginDragHandler,IEndDragHandler,IDragHandler 
{
	[SerializeField]
	private Image m_ColorImage;

	[SerializeField]
	private float m_transitionDuration = 0.5f;

	EPlayerColor m_color = EPlayerColor.None;
	public EPlayerColor Color
	{
		get { return m_color; }
		private set
		{
			m_color = value;
			UpdateImageColor();
		}
	}

	ColorOrderSelector m_Selector = null;

	RectTransform m_ImageTransform = null;
	RectTransform ImageTransform
	{
		get
		{
			if (m_ImageTransform == null)
			{
				m_ImageTransform = m_ColorImage.GetComponent<RectTransform>();
			}

			return m_ImageTransform;
		}
	}

	RectTransform m_RectTransform = null;
	public RectTransform RectTransform
	{
		get
		{
			if (m_RectTransform == null)
			{
				m_RectTransform = GetComponent<RectTransform>();
			}
			return m_RectTransform;
		}
	}

	public void Setup(ColorOrderSelector selector, EPlayerColor color)
	{
		m_Selector = selector;
		Color = color;
	}

	public void SetVisible(bool visible)
	{
		m_ColorImage.enabled = visible;
	}

	void UpdateImageColor()
	{
		PlayerColorDefinition colorDefinition = GameManager.Instance.DataSet.ColorBank.GetPlayerColorDefinition(m_color);
		m_ColorImage.color = colorDefinition.MainColor;
	}

	#region POINTER
	Vector2 m_dragPosOffset = Vector2.zero;
	public void OnBeginDrag(PointerEventData eventData)
	{
		if (!enabled)
		{
			return;
		}

		SetVisible(false);
		// Stores where inside the item the pointer grabbed, in local coordinates. The preview then
		// keeps that grab point under the pointer instead of jumping to the item's pivot.
		RectTransformUtility.ScreenPointToLocalPointInRectangle(RectTransform, eventData.position, eventData.pressEventCamera, out m_dragPosOffset);

		m_Selector?.OnStartDrag(this);
	}

	public void OnDrag(PointerEventData eventData)
	{
		if (!enabled)
		{
			return;
		}

		if (RectTransformUtility.ScreenPointToWorldPointInRectangle(RectTransform, eventData.position, eventData.pressEventCamera, out Vector3 worldPos))
		{
			ImageTransform.position = worldPos;
			// Gives the grab point in the parent's anchored space: the item's position, plus the
			// image's offset from the item, minus the stored grab offset.
			Vector3 position = RectTransform.anchoredPosition3D + ImageTransform.anchoredPosition3D - (Vector3)m_dragPosOffset;

			m_Selector?.PreviewColorOrder(this, position);
		}
	}

	public void OnEndDrag(PointerEventData eventData)
	{
		if (!enabled)
		{
			return;
		}

		ImageTransform.localPosition = Vector3.zero;
		SetVisible(true);

		m_Selector?.OnEndDrag(this);
	}
	#endregion

	#region Transition Selection
	private Vector3 m_startPos = Vector3.zero;
	private Vector3 m_targetPos = Vector3.zero;
	private Vector3 m_currentPos = Vector3.zero;
	private float m_duration = -1.0f;
	private float m_timer = 0f;
	public void TransitionToNewIndex(int currentIndex, int newIndex)
	{
		// Offsets the image by whole slots (width plus 10 spacing), so it first appears where it
		// stood before the sibling move. Example: width 80, currentIndex 2, newIndex 3 gives index
		// -1, so start x is -90 plus the current offset.
		int index = currentIndex - newIndex;
		m_startPos.x = (RectTransform.sizeDelta.x + 10f) * index + m_currentPos.x;
		m_timer = 0f;

		ImageTransform.anchoredPosition = m_startPos;
	}

	private void Update()
	{
		if (m_timer < m_transitionDuration)
		{
			m_timer += Time.deltaTime;
			// x runs from -1 to 0 over the duration, so x*x falls from 1 to 0. The Lerp therefore
			// eases from m_startPos towards m_targetPos, which stays at zero in this class.
			float x = (m_timer / m_transitionDuration) - 1f;
			m_currentPos = Vector3.Lerp(m_targetPos, m_startPos, x * x);
		}
		else
		{
			m_currentPos = Vector3.zero;
		}

		ImageTransform.anchoredPosition3D = m_currentPos;
	}
	#endregion
}
