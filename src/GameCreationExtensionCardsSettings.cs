/*
 * Drives a button that switches an extension's action cards or corporation cards on and off in the
 * shared game parameters; the serialized target picks which of the two. Clicks go through
 * OnToggle, which flips the parameter and then calls OnSettingChanged. UpdateUI reads the value
 * back through GetValue and redraws the sprite, the colours and the extension icon from it. A
 * locked extension is always shown as off, and a click on it opens the shop instead of toggling.
 */
using System;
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




public class GameCreationExtensionCardsSettings : GameCreationSetting
{
	private enum ToggleTarget
	{
		Action,
		Corporation
	}

	[Serializable]
	public struct SpriteColor
	{
		public Sprite sprite;
		public Color color;
	}

	[Header("Extension")]
	[SerializeField]
	private EGameExtension GameExtension;

	[SerializeField]
	private ToggleTarget target;

	[SerializeField]
	private Button BtnToggle;

	[SerializeField]
	private Image ImgToggle;

	[SerializeField]
	private SpriteColor spriteActive;

	[SerializeField]
	private SpriteColor spriteDisabled;

	/// <summary>
	/// Cached value read by GetValue, where 1 means enabled. UpdateUI turns -1, and any value while
	/// the extension is locked, into 0 before drawing.
	/// </summary>
	private int m_Value;

	private GameSettingsPanel settingsScreen;

	protected override void Awake()
	{
		base.Awake();
		BtnToggle.onClick.AddListener(OnToggle);
	}

	protected override void UpdateUI()
	{
		base.UpdateUI();
		// Outside edit mode the button stops taking clicks, and OnToggle also returns early as a
		// second guard.
		BtnToggle.enabled = IsEditMode;
		GetValue();
		if (m_Value == -1 || !IsExtensionUnlocked)
		{
			m_Value = 0;
		}
		// The null-conditional covers a missing button, and the bool cast on the Unity object also
		// treats a destroyed image as absent.
		if ((bool)BtnToggle?.image)
		{
			BtnToggle.image.overrideSprite = (m_Value == 1) ? spriteActive.sprite : spriteDisabled.sprite;
		}
		SetButtonColor((m_Value == 1) ? spriteActive.color : spriteDisabled.color);
		if ((bool)IconExtension)
		{
			IconExtension.alpha = ((m_Value == 1) ? 1 : 0);
		}
	}

	private void GetValue()
	{
		if (target == ToggleTarget.Action)
		{
			m_Value = _gameParameters.UseActionCards(GameExtension);
			return;
		}
		m_Value = _gameParameters.UseCorporationCards(GameExtension);
	}

	private void SetButtonColor(Color color)
	{
		if ((bool)BtnToggle)
		{
			ColorBlock colors = BtnToggle.colors;
			colors.normalColor = color;
			BtnToggle.colors = colors;
		}
		if ((bool)ImgToggle)
		{
			ImgToggle.color = color;
		}
	}

	public void OnToggle()
	{
		if (!IsEditMode)
		{
			return;
		}
		if (!IsExtensionUnlocked)
		{
			OnClickShop();
			return;
		}
		AudioInterface.PlaySound("SFX_SELECT_CARD");
		if (target == ToggleTarget.Action)
		{
			_gameParameters.ToggleActionCardsInUse(GameExtension);
		}
		else
		{
			_gameParameters.ToggleCorporationCardsInUse(GameExtension);
		}
		OnSettingChanged();
	}
}
