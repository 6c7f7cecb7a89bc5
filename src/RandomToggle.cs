/*
 * A two-button On/Off switch for the random colour option. Both buttons flip the same value, write
 * it to the REST game data, refresh the localized label and raise OnToggleChanged.
 */
using UnityEngine;
using TMPro;
using UnityEngine.UI;
using Localization = LorvaTor.Localization.LocalizationInterface;
using LorvaTor;
using LorvaTor.EltaVio;
using LorvaTor.Audio;

[System.Serializable] public class ToggleEvent : UnityEngine.Events.UnityEvent<bool> { }

public class RandomToggle : MonoBehaviour
{
	[SerializeField]
	public ToggleEvent OnToggleChanged = new ToggleEvent();

	[Header("Toggle")]
	[SerializeField] private string localisationKey;
	[SerializeField] private TextMeshProUGUI TxtElement;
	[SerializeField] private Button BtnNext;
	[SerializeField] private Button BtnPrev;

	public bool Value { get; private set; }

	#region Unity methods

	private void Awake()
	{
		BtnNext.onClick.AddListener(OnToggle);
		BtnPrev.onClick.AddListener(OnToggle);

		Value = AsmodeeManager.Instance.RestApiHandler.GameData.RandomColor;
		Refresh();
		// Raised once at start, so listeners match the stored value before any click.
		OnToggleChanged.Invoke(Value);
	}

	private void OnDestroy()
	{
		BtnNext.onClick.RemoveListener(OnToggle);
		BtnPrev.onClick.RemoveListener(OnToggle);
	}

	#endregion Unity methods

	#region private methods

	private void Refresh()
	{
		// The key's localized text is used as a format string, and {0} is filled with the
		// localized On or Off word.
		TxtElement.text = string.Format(Localization.GetLocalizedText(localisationKey), Localization.GetLocalizedText(Value ? "Menus/On" : "Menus/Off"));
	}

	private void OnToggle()
	{
		AudioInterface.PlaySound("SFX_SELECT_CARD");
		Value = !Value;
		AsmodeeManager.Instance.RestApiHandler.GameData.RandomColor = Value;
		Refresh();
		OnToggleChanged.Invoke(Value);
	}

	#endregion private methods
}
