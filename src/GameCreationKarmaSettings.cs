/*
 * Lets the host pick a minimum karma level from 1 to 5, shown as a row of dots and capped by the
 * connected player's own karma. The stored MinimumKarma parameter moves in steps of 20, so
 * UpdateUI converts it to a level and SaveKarma converts the level back. The previous and next
 * buttons change the level, save it and then call OnSettingChanged.
 */
using System.Collections.Generic;
using System.Linq;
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




public class GameCreationKarmaSettings : GameCreationSetting
{
	[Header("Karma")]
	[SerializeField]
	private TextMeshProUGUI TxtKarma;

	[SerializeField]
	private List<Image> KarmaDots;

	[SerializeField]
	private Button BtnKarmaPrev;

	[SerializeField]
	private Button BtnKarmaNext;

	[SerializeField]
	private Sprite NormalSprite;

	[SerializeField]
	private Sprite DisabledSprite;

	[Header("Colors")]
	[SerializeField]
	private Color ColorOn;

	[SerializeField]
	private Color ColorOff;

	[SerializeField]
	private Color DisabledColor;

	[SerializeField]
	private Vector3 NormalScale = new Vector3(1f, 1f, 1f);

	[SerializeField]
	private Vector3 SmallScale = new Vector3(0.7f, 0.7f, 0.7f);

	private int m_MaxKarma;

	private int m_Karma;

	protected override void Awake()
	{
		base.Awake();
		BtnKarmaPrev.onClick.AddListener(OnReduceKarma);
		BtnKarmaNext.onClick.AddListener(OnIncreaseKarma);
	}

	protected override void UpdateUI()
	{
		base.UpdateUI();
		BtnKarmaPrev.gameObject.SetActive(IsEditMode);
		BtnKarmaNext.gameObject.SetActive(IsEditMode);
		// MinimumKarma 0 gives level 1 and 40 gives level 3; anything from 80 up is capped at 5.
		// SaveKarma maps level 3 back to 40.
		m_Karma = Mathf.Min(5, _gameParameters.MinimumKarma / 20 + 1);
		m_MaxKarma = GetPlayerKarma();
		for (int i = 0; i < KarmaDots.Count; i++)
		{
			// In edit mode, dots past the player's own cap are drawn disabled at normal size.
			// Every other dot is drawn small, filled up to the chosen level and unfilled after it.
			if (i >= m_MaxKarma && IsEditMode)
			{
				KarmaDots[i].sprite = DisabledSprite;
				KarmaDots[i].rectTransform.localScale = NormalScale;
				KarmaDots[i].color = DisabledColor;
			}
			else if (i >= m_Karma)
			{
				KarmaDots[i].sprite = NormalSprite;
				KarmaDots[i].transform.localScale = SmallScale;
				KarmaDots[i].color = ColorOff;
			}
			else
			{
				KarmaDots[i].sprite = NormalSprite;
				KarmaDots[i].transform.localScale = SmallScale;
				KarmaDots[i].color = ColorOn;
			}
		}
		TxtKarma.text = string.Format(LocalizationInterface.GetLocalizedText("Menus/Karma"), m_Karma);
		// These button states keep the level between 1 and the player's cap, because the click
		// handlers change m_Karma without clamping it themselves.
		BtnKarmaPrev.interactable = m_Karma > 1;
		BtnKarmaNext.interactable = m_Karma < m_MaxKarma;
	}

	private void SaveKarma()
	{
		// Mathf.Max keeps the stored value at 0 or above even if the level drops below 1.
		_gameParameters.MinimumKarma = Mathf.Max(0, (m_Karma - 1) * 20);
		OnSettingChanged();
	}

	public void OnReduceKarma()
	{
		if (!IsEditMode)
		{
			return;
		}
		AudioInterface.PlaySound("SFX_SELECT_CARD");
		m_Karma--;
		SaveKarma();
	}

	public void OnIncreaseKarma()
	{
		if (!IsEditMode)
		{
			return;
		}
		AudioInterface.PlaySound("SFX_SELECT_CARD");
		m_Karma++;
		SaveKarma();
	}

	private int GetPlayerKarma()
	{
		// A missing connection, persistence or player counts as karma 0, which gives a cap of 1. A
		// karma of 3 gives a cap of 4; the karma is rounded up first, and the result is never
		// above 5.
		return Mathf.Min(5, Mathf.CeilToInt(AsmodeeManager.Instance.ServerConnectionHandler?.Persistence?.ConnectedPlayer?.Karma ?? 0) + 1);
	}
}
