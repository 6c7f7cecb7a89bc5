/*
 * Lets the host cycle through OnlineGameParameters.AvailableMaps with the inherited next and
 * previous buttons. UpdateUI reads the board type from the game parameters, using index 0 when
 * none is set. It clamps that index into the list, then shows the map's localized name, its icon
 * and the rule tooltip. Changing the map wraps around at both ends, writes the new board type to
 * the server handler's game info and to the parameters, then calls OnSettingChanged.
 */
using com.zenmerix.@async;
using LorvaTor;
using RentaBex.WelviNor.Plugin.Manager.Persistence;
using LorvaTor.EltaVio;
using LorvaTor.Audio;
using LorvaTor.Localization;
using UnityEngine;
using UnityEngine.Networking;
using TorsaNix.Analytics;
using TorsaNix.Network;
using TorsaNix.Utils.Extensions;
using TorsaNix.Foundation;
using TorsaNix.Network.ScalableServer;
using TorsaNix.Utils;
using DG.Tweening;
using TMPro;
using UnityEngine.UI;




public class GameCreationMapsSettings : GameCreationSetting
{
	[Header("Maps Info Popup")]
	[SerializeField]
	private TextMeshProUGUI TxtMaps;

	[SerializeField]
	private Image MapIcon;

	[SerializeField]
	private Sprite HellasImage;

	[SerializeField]
	private Sprite ElysiumImage;

	private int m_CurrentMap;

	protected override void Awake()
	{
		base.Awake();
		BtnNext.onClick.AddListener(OnNextMaps);
		BtnPrev.onClick.AddListener(OnPreviousMaps);
	}

	protected override void UpdateUI()
	{
		base.UpdateUI();
		// The board type's numeric value is used directly as an index into AvailableMaps.
		m_CurrentMap = (_gameParameters.BoardType.HasValue ? ((int)_gameParameters.BoardType.Value) : 0);
		BtnNext.gameObject.SetActive(IsEditMode);
		BtnPrev.gameObject.SetActive(IsEditMode);
		// Clamping keeps an out-of-range stored value from indexing past the list. With two maps,
		// for example, a stored 5 becomes index 1.
		m_CurrentMap = Mathf.Clamp(m_CurrentMap, 0, OnlineGameParameters.AvailableMaps.Count - 1);
		EBoardType eBoardType = OnlineGameParameters.AvailableMaps[m_CurrentMap];
		// The localization key is built from the enum name, so Hellas gives Menus/HellasMap.
		TxtMaps.text = LocalizationInterface.GetLocalizedText("Menus/" + eBoardType + "Map");
		if (eBoardType == EBoardType.Hellas)
		{
			MapIcon.sprite = HellasImage;
		}
		else if (eBoardType == EBoardType.Elysium)
		{
			MapIcon.sprite = ElysiumImage;
		}
		if ((bool)IconExtension)
		{
			// The extension icon is hidden only for Hellas and shown for every other map.
			IconExtension.alpha = ((eBoardType == EBoardType.Hellas) ? 0 : 1);
		}
		ChangeRuleInfoText();
	}

	public void OnPreviousMaps()
	{
		if (!IsEditMode)
		{
			return;
		}
		AudioInterface.PlaySound("SFX_SELECT_CARD");
		// Wraps around: from index 0 the previous button moves to the last map.
		if (m_CurrentMap == 0)
		{
			m_CurrentMap = OnlineGameParameters.AvailableMaps.Count - 1;
		}
		else
		{
			m_CurrentMap--;
		}
		SaveVariant();
	}

	public void OnNextMaps()
	{
		if (!IsEditMode)
		{
			return;
		}
		AudioInterface.PlaySound("SFX_SELECT_CARD");
		if (m_CurrentMap == OnlineGameParameters.AvailableMaps.Count - 1)
		{
			m_CurrentMap = 0;
		}
		else
		{
			m_CurrentMap++;
		}
		SaveVariant();
	}

	private void SaveVariant()
	{
		// Both the server handler's game info and the game parameters get the new board type, so
		// they stay in step.
		EBoardType eBoardType = OnlineGameParameters.AvailableMaps[m_CurrentMap];
		AsmodeeManager.Instance.ServerConnectionHandler.GameInfo.BoardType = eBoardType;
		_gameParameters.BoardType = eBoardType;
		OnSettingChanged();
	}

	private void ChangeRuleInfoText()
	{
		InfoPopupText.text = LocalizationInterface.GetLocalizedText("Tooltip/Map");
	}
}
