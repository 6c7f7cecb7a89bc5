/*
 * Button for one action type in the top bar. Clicks hand that type to
 * HUD_TopActionButtons.OnClick, which opens the action popup and sets the selected state of every
 * button. Its selected-state objects show while the button is selected or held.
 */
using LorvaTor;
using UnityEngine;
using UnityEngine.UI;

public class HUD_TopActionButton : MonoBehaviour
{
	[Header("Action Type")]
	[SerializeField] private EActionType ActionType;

	[Header("Indicators and Buttons")]
	[SerializeField] private GameObject SelectedStateObjects;
	[SerializeField] private Button ActionButton;

	private bool m_IsPressed = false;
	private bool m_IsSelected = false;

	public EActionType GetActionType()
	{
		return ActionType;
	}

	public void EnableSelectedState(bool aActivate)
	{
		m_IsSelected = aActivate;
		UpdateButtonState();
	}

	public void EnableButton(bool aActive)
	{
		ActionButton.interactable = aActive;
	}

	void UpdateButtonState()
	{
		// Unlike the player tray button, SelectedStateObjects must be assigned here.
		SelectedStateObjects.SetActive(m_IsSelected || m_IsPressed);
	}

	public void OnClick()
	{
		if (GetComponent<TooltipTrigger>() != null)
		{
			// Any tooltip on this object is turned off before the click is dispatched.
			GetComponent<TooltipTrigger>().DisableTooltip(null);
		}

        MonoSingleton<GameManager>.Instance.Game.HUD.TopActionButtons.OnClick(ActionType);
    }

	public void OnPress()
	{
		m_IsPressed = true;
		UpdateButtonState();
	}

	public void OnRelease()
	{
		m_IsPressed = false;
		UpdateButtonState();
	}
}
