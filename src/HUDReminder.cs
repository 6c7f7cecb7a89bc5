/*
 * Each time the component is enabled, the serialized image is turned on or off from the answer of
 * HasReminder, which every subclass supplies.
 */
using UnityEngine;
using UnityEngine.UI;

public abstract class HUDReminder : MonoBehaviour
{
	#region VARIABLES
	[SerializeField]
	[Tooltip("Reminder image to enable/disable.")]
	private Image m_ReminderSprite;
	#endregion

	#region METHODS
	#region Ready
	protected abstract bool HasReminder();
	#endregion

	private void OnEnable()
	{
		m_ReminderSprite.enabled = HasReminder();
	}
	#endregion
}
