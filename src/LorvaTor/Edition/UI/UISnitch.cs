/*
 * Watches for a left mouse release or an ending touch, then raycasts the GraphicRaycaster on its
 * own GameObject at that screen point. It fills results with every hit, logs the hit names as a
 * warning, raises OnRaycast each time and raises OnHit when anything was hit. Start needs a Canvas
 * on the same object and removes the component otherwise; without a GraphicRaycaster the component
 * disables itself so Update never runs.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using System.Collections.Generic;
using UnityEngine.Events;
using System;

namespace LorvaTor.Edition.UI
{
	public class UISnitch : MonoBehaviour
	{
		//those invisible in the inspector, but you can subscribe to these events by code.
		[NonSerialized]
		public UISnitchEvent OnHit = new UISnitchEvent(), OnRaycast = new UISnitchEvent();
		//those are test fields, you wanna check the results.
		[NonSerialized]
		public List<RaycastResult> results = new List<RaycastResult>();

		/// <summary>
		/// Stops the log after the first hit name; results still holds every hit.
		/// </summary>
		public bool firstHitOnly;

		private Canvas m_Canvas;
		private GraphicRaycaster m_Raycaster;
		private PointerEventData m_PointerEventData;
		private EventSystem m_EventSystem;
		private Vector2 m_pointerPosition = Vector2.zero;
		private string m_LogResult;

		private void Start()
		{
			m_Canvas = GetComponent<Canvas>();
			if (m_Canvas == null)
			{
				Debug.LogError("This component should added next to a Canvas component");
				Destroy(this);
				return;
			}
			m_Raycaster = GetComponent<GraphicRaycaster>();
			if (m_Raycaster == null)
			{
				enabled = false;
				return;
			}
			m_EventSystem = GetComponent<EventSystem>();

		}

		void Update()
		{
			// A mouse release wins. Touches are scanned only when there was none, and the first
			// touch in Ended phase supplies the position.
			var prepareRaycast = Input.GetMouseButtonUp(0);
			if (prepareRaycast)
				m_pointerPosition = Input.mousePosition;
			if (!prepareRaycast)
			{
				if (Input.touchCount > 0)
				{
					for (var i = 0; i < Input.touchCount; i++)
					{
						var touch = Input.GetTouch(i);
						if (touch.phase == TouchPhase.Ended)
						{
							prepareRaycast = true;
							m_pointerPosition = touch.position;
							break;
						}
					}

				}
			}
			if (prepareRaycast)
			{
				m_LogResult = "Canvas " + gameObject.name + " hits: ";
				m_PointerEventData = new PointerEventData(m_EventSystem);
				m_PointerEventData.position = m_pointerPosition;
				var hit = false;
				results.Clear();
				m_Raycaster.Raycast(m_PointerEventData, results);
				foreach (var result in results)
				{
					m_LogResult += result.gameObject.name;
					hit = true;
					if (firstHitOnly)
						break;
				}
				// Raised even when results is empty.
				OnRaycast.Invoke(this);
				if (hit)
				{
					Debug.LogWarning(m_LogResult);
					OnHit.Invoke(this);
				}
			}
		}

		public class UISnitchEvent : UnityEvent<UISnitch>
		{
		}
	}
}
