/*
 * Button tied to a screen type in the player tray. Clicks pass this button to the player tray's
 * OnClick, which can read the screen type through GetScreenType. Its selected-state objects show
 * while the button is selected or held, driven by EnableSelectedState and the OnPress/OnRelease
 * pair.
 */
using LorvaTor;
using LorvaTor.ScreenModule;
using UnityEngine;
using UnityEngine.UI;

public class HUD_TogglePopupButton : MonoBehaviour
{
	[Header("Screen Type")]
	[SerializeField] private EScreen ScreenType;

	[Header("Indicators and Buttons")]
	[SerializeField] private GameObject SelectedStateObjects;
	[SerializeField] private Button OpenButton;

	private bool m_IsPressed = false;
	private bool m_IsSelected = false;

	void Start()
    {
		OpenButton.onClick.AddListener(OnClick);
    }

	void OnDestroy()
	{
		OpenButton.onClick.RemoveListener(OnClick);
	}

	public EScreen GetScreenType()
	{
		return ScreenType;
	}

	public void EnableSelectedState(bool aActivate)
	{
		m_IsSelected = aActivate;
		UpdateButtonState();
	}

	public void EnableButton(bool aActive)
	{
		OpenButton.interactable = aActive;
	}

	void UpdateButtonState()
	{
		// SelectedStateObjects may be left unassigned.
		if(SelectedStateObjects != null)
		{
			SelectedStateObjects.SetActive(m_IsSelected || m_IsPressed);
		}
	}

	public void OnClick()
	{
		MonoSingleton<GameManager>.Instance.Game.HUD.PlayerTray.OnClick(this);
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
