/*
 * Lets the player edit the filter used to search online games, one section per setting (rules,
 * draft, prelude phase, map, extra corporations and projects, karma, time, player count, ranked,
 * AI). Every button handler changes a field on the shared OnlineGameParameters instance in
 * m_Filter and then calls the matching Update method, which redraws that section and may clamp or
 * reset the value. Init must run before any handler, because it loads m_Filter and computes the
 * karma limit the karma handlers depend on. The configuration is saved when the screen is
 * destroyed, and Done tells the previous ServerBrowserScreen to apply the filter.
 */
using TorsaNix.Store;
using System.Collections.Generic;
using LorvaTor;
using LorvaTor.EltaVio;
using LorvaTor.Localization;
using LorvaTor.ScreenModule;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class ServerBrowserFilterScreen : BaseScreen
{
	/// <summary>
	/// Filter being edited; it comes from the application configuration, or is a fresh default
	/// instance when the configuration holds none.
	/// </summary>
	private OnlineGameParameters m_Filter;

	[SerializeField]
	private Vector3 NormalScale = new Vector3(1f, 1f, 1f);

	[SerializeField]
	private Vector3 SmallScale = new Vector3(0.7f, 0.7f, 0.7f);

	[Header("Rules")]
	[SerializeField]
	private TextMeshProUGUI TxtRules;

	[Header("Draft")]
	[SerializeField]
	private Button BtnDraftVariantYes;

	[SerializeField]
	private Button BtnDraftVariantAny;

	[SerializeField]
	private Button BtnDraftVariantNo;

	[Header("Prelude Phase")]
	[SerializeField]
	private Button BtnPreludePhaseYes;

	[SerializeField]
	private Button BtnPreludePhaseAny;

	[SerializeField]
	private Button BtnPreludePhaseNo;

	[Header("Map")]
	[SerializeField]
	private TextMeshProUGUI TxtMap;

	[SerializeField]
	private GameObject PnlMap;

	[Header("Additional Corporations")]
	[SerializeField]
	private Button BtnPreludeCorporations;

	[SerializeField]
	private GameObject FramePreludeCoporations;

	[SerializeField]
	private Button BtnPromoCorporations;

	[SerializeField]
	private GameObject FramePromoCoporations;

	[SerializeField]
	private Button BtnAnyCorporations;

	[SerializeField]
	[Space]
	private Button BtnPreviousCorporationsDrawMethod;

	[SerializeField]
	private Button BtnNextCorporationsDrawMethod;

	[SerializeField]
	private TextMeshProUGUI TxtCorporationsDrawMethod;

	[Header("Projects")]
	[SerializeField]
	private Button BtnPreludeProjects;

	[SerializeField]
	private GameObject FramePreludeProjects;

	[SerializeField]
	private Button BtnPromoProjects;

	[SerializeField]
	private GameObject FramePromoProjects;

	[SerializeField]
	private Button BtnAnyProjects;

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

	[Header("Time")]
	[SerializeField]
	private TextMeshProUGUI TxtTime;

	[SerializeField]
	private Button BtnTimePrev;

	[SerializeField]
	private Button BtnTimeNext;

	[Header("Player")]
	[SerializeField]
	private TextMeshProUGUI TxtPlayer;

	[SerializeField]
	private Button BtnPlayerPrev;

	[SerializeField]
	private Button BtnPlayerNext;

	[Header("Ranked")]
	[SerializeField]
	private Button BtnRankedYes;

	[SerializeField]
	private Button BtnRankedAny;

	[SerializeField]
	private Button BtnRankedNo;

	[Header("AI")]
	[SerializeField]
	private Button BtnWithAiYes;

	[SerializeField]
	private Button BtnWithAiAny;

	[SerializeField]
	private Button BtnWithAiNo;

	[Header("Colors")]
	[SerializeField]
	private Color ColorOn;

	[SerializeField]
	private Color ColorOff;

	[SerializeField]
	private Color DisabledColor;

	[SerializeField]
	private Color SecondaryColorOn;

	[SerializeField]
	private Color SecondaryColorOff;

	[SerializeField]
	private Color SecondaryDisabledColor;

	/// <summary>
	/// Upper bound used by the karma cycle and dot display; it is set once in Init from the
	/// connected player's karma.
	/// </summary>
	private int m_MaxKarma;

	/// <summary>
	/// Loads the filter and karma limit, then refreshes every section so the UI matches the stored
	/// values. Handlers read m_Filter, so this must be called first.
	/// </summary>
	public void Init()
	{
		m_Filter = MonoSingleton<ApplicationManager>.Instance.Configuration.OnlineFilter;
		// Example: karma 45 gives 45/20 rounded to 2, plus 2, so 4; karma 100 gives 5+2=7, capped
		// at 6.
		m_MaxKarma = Mathf.Min(6, Mathf.RoundToInt(MonoSingleton<AsmodeeManager>.Instance.ServerConnectionHandler.Persistence.ConnectedPlayer.Karma / 20) + 2);
		if (m_Filter == null)
		{
			// This default instance is not written back into the configuration.
			m_Filter = new OnlineGameParameters();
		}
		UpdateRules();
		UpdateDraftVarient();
		UpdatePreludePhase();
		UpdateMap();
		UpdateAdditionalCorporations();
		UpdateCorporationsDrawMethod();
		UpdateAdditionalProjects();
		UpdateKarma();
		UpdateTime();
		UpdatePlayerCount();
		UpdateRanked();
		UpdateWithAi();
	}

	private void OnDestroy()
	{
		// Saves only when the manager singleton still exists, so teardown does not touch a
		// destroyed manager.
		if (MonoSingleton<ApplicationManager>.IsInstantiated)
		{
			MonoSingleton<ApplicationManager>.Instance.SaveGameConfiguration(false);
		}
		base.OnDestroy();
	}

	private void UpdateRules()
	{
		switch (m_Filter.GameVariant)
		{
		case EGameVariant.Any:
			TxtRules.text = LocalizationInterface.GetLocalizedText("Menus/Any");
			break;
		case EGameVariant.Cheat1:
			TxtRules.text = LocalizationInterface.GetLocalizedText("Menus/NormalRules");
			break;
		case EGameVariant.CorporateEra:
			TxtRules.text = LocalizationInterface.GetLocalizedText("Menus/CorporateRules");
			break;
		}
	}

	/// <summary>
	/// The button for the current value (1 yes, 0 no, -1 any) is made non-interactable, which marks
	/// it as the selection. The prelude, ranked and AI sections follow the same pattern.
	/// </summary>
	private void UpdateDraftVarient()
	{
		BtnDraftVariantYes.interactable = m_Filter.IsDraftVariantGame != 1;
		BtnDraftVariantNo.interactable = m_Filter.IsDraftVariantGame != 0;
		BtnDraftVariantAny.interactable = m_Filter.IsDraftVariantGame != -1;
	}

	private void UpdatePreludePhase()
	{
		BtnPreludePhaseYes.interactable = m_Filter.UsePreludePhase != 1;
		BtnPreludePhaseNo.interactable = m_Filter.UsePreludePhase != 0;
		BtnPreludePhaseAny.interactable = m_Filter.UsePreludePhase != -1;
	}

	private void UpdateMap()
	{
		// The map panel is hidden when the Hellas extension reports IsProd, but the map text is
		// still refreshed below.
		if (TMStoreManagerHelper.GetExtension(TorsaNix.Store.StoreManager.Instance, EGameExtension.Hellas).IsProd)
		{
			PnlMap.SetActive(value: false);
		}
		if (m_Filter.BoardType.HasValue)
		{
			// ToString on the nullable enum shows the enum member name.
			TxtMap.text = m_Filter.BoardType.ToString();
		}
		else
		{
			TxtMap.text = LocalizationInterface.GetLocalizedText("Menus/Any");
		}
	}

	private void UpdateAdditionalCorporations()
	{
		bool flag = m_Filter.IsCorporationCardsSpecified();
		ColorBlock colors = BtnPreludeCorporations.colors;
		// Disabled colour when no corporation cards are specified; otherwise the on colour only
		// when Prelude's value is exactly 1.
		colors.normalColor = ((!flag) ? SecondaryDisabledColor : ((m_Filter.UseCorporationCards(EGameExtension.Prelude) != 1) ? SecondaryColorOff : SecondaryColorOn));
		BtnPreludeCorporations.colors = colors;
		FramePreludeCoporations.SetActive(flag);
		BtnAnyCorporations.interactable = flag;
		// The draw method depends on which corporation cards are in use, so it is refreshed here
		// too.
		UpdateCorporationsDrawMethod();
	}

	/// <summary>
	/// The draw method cycles through -1 (any), 0 (standard) and 1 (highlight). When no corporation
	/// cards are in use it is forced back to -1 and its arrows are disabled.
	/// </summary>
	private void UpdateCorporationsDrawMethod()
	{
		bool interactable = m_Filter.UseAnyCorporationCards();
		BtnPreviousCorporationsDrawMethod.interactable = interactable;
		BtnNextCorporationsDrawMethod.interactable = interactable;
		if (!interactable)
		{
			m_Filter.UseCorporationHighlightDraw = -1;
		}
		switch (m_Filter.UseCorporationHighlightDraw)
		{
		case 0:
			TxtCorporationsDrawMethod.text = LocalizationInterface.GetLocalizedText("Menus/FilterStandardDraw");
			break;
		case 1:
			TxtCorporationsDrawMethod.text = LocalizationInterface.GetLocalizedText("Menus/FilterCorporationHighlightDraw");
			break;
		default:
			TxtCorporationsDrawMethod.text = LocalizationInterface.GetLocalizedText("Menus/Any");
			break;
		}
	}

	private void UpdateAdditionalProjects()
	{
		bool flag = m_Filter.IsActionCardsSpecified();
		ColorBlock colors = BtnPreludeProjects.colors;
		colors.normalColor = ((!flag) ? SecondaryDisabledColor : ((m_Filter.UseActionCards(EGameExtension.Prelude) != 1) ? SecondaryColorOff : SecondaryColorOn));
		BtnPreludeProjects.colors = colors;
		FramePreludeProjects.SetActive(flag);
		BtnAnyProjects.interactable = m_Filter.IsActionCardsSpecified();
	}

	/// <summary>
	/// Dots with index above m_MaxKarma-2 are disabled; the others are lit while index &lt;
	/// MinimumKarma. Example: with m_MaxKarma 4 and MinimumKarma 2, dots 0 and 1 are on, dot 2 is
	/// off, and dot 3 and later are disabled.
	/// </summary>
	private void UpdateKarma()
	{
		for (int i = 0; i < KarmaDots.Count; i++)
		{
			if (i > m_MaxKarma - 2)
			{
				KarmaDots[i].sprite = DisabledSprite;
				KarmaDots[i].rectTransform.localScale = NormalScale;
				KarmaDots[i].color = DisabledColor;
			}
			else if (i > m_Filter.MinimumKarma - 1)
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
	}

	/// <summary>
	/// GameTime indexes AllowedTimes, with -1 meaning any. An index past the end wraps to 0, and
	/// the arrows are disabled at -1 and at the last entry.
	/// </summary>
	private void UpdateTime()
	{
		if (m_Filter.GameTime >= OnlineGameParameters.AllowedTimes.Count)
		{
			m_Filter.GameTime = 0;
		}
		if (m_Filter.GameTime == -1)
		{
			TxtTime.text = LocalizationInterface.GetLocalizedText("Menus/Any");
		}
		else
		{
			// Item2 is compared with the hour and day thresholds to pick the unit suffix, and
			// Item1 is the number shown before it.
			int item = OnlineGameParameters.AllowedTimes[m_Filter.GameTime].Item2;
			string textKey = "Menus/MinutesAbbreviation";
			if (item >= OnlineGameParameters.TIME_ONE_DAY)
			{
				textKey = "Menus/DaysAbbreviation";
			}
			else if (item >= OnlineGameParameters.TIME_ONE_HOUR)
			{
				textKey = "Menus/HoursAbbreviation";
			}
			TxtTime.text = OnlineGameParameters.AllowedTimes[m_Filter.GameTime].Item1 + LocalizationInterface.GetLocalizedText(textKey);
		}
		BtnTimePrev.interactable = m_Filter.GameTime > -1;
		BtnTimeNext.interactable = m_Filter.GameTime < OnlineGameParameters.AllowedTimes.Count - 1;
	}

	private void UpdatePlayerCount()
	{
		// A count outside 1..max players resets to 2; the value 1 stands for any.
		if (m_Filter.NbPlayers < 1 || m_Filter.NbPlayers > MonoSingleton<AsmodeeManager>.Instance.ServerConnectionHandler.GameInfo.GetMaxPlayer())
		{
			m_Filter.NbPlayers = 2;
		}
		if (m_Filter.NbPlayers == 1)
		{
			TxtPlayer.text = LocalizationInterface.GetLocalizedText("Menus/Any");
		}
		else
		{
			TxtPlayer.text = m_Filter.NbPlayers.ToString();
		}
		BtnPlayerPrev.interactable = m_Filter.NbPlayers > 1;
		BtnPlayerNext.interactable = m_Filter.NbPlayers < MonoSingleton<AsmodeeManager>.Instance.ServerConnectionHandler.GameInfo.GetMaxPlayer();
	}

	private void UpdateRanked()
	{
		BtnRankedYes.interactable = m_Filter.IsRankedGame != 1;
		BtnRankedNo.interactable = m_Filter.IsRankedGame != 0;
		BtnRankedAny.interactable = m_Filter.IsRankedGame != -1;
	}

	private void UpdateWithAi()
	{
		BtnWithAiYes.interactable = m_Filter.UseBotSwap != 1;
		BtnWithAiNo.interactable = m_Filter.UseBotSwap != 0;
		BtnWithAiAny.interactable = m_Filter.UseBotSwap != -1;
	}

	public void OnDoneButtonClick()
	{
		(MonoSingleton<ScreenManager>.Instance.ShowLastScreen() as ServerBrowserScreen).SetFilter();
		MonoSingleton<ScreenManager>.Instance.HideScreen(this, false);
	}

	public void OnPreviousRules()
	{
		// Steps the variant back. The new value is also written into the configuration's filter
		// before the wrap below.
		EGameVariant gameVariant = m_Filter.GameVariant - 1;
		m_Filter.GameVariant = gameVariant;
		MonoSingleton<ApplicationManager>.Instance.Configuration.OnlineFilter.GameVariant = gameVariant;
		if (m_Filter.GameVariant < EGameVariant.Any)
		{
			m_Filter.GameVariant = EGameVariant.CorporateEra;
		}
		UpdateRules();
	}

	public void OnNextRules()
	{
		// Cycles forward through the variants from Any to CorporateEra and wraps back to Any.
		m_Filter.GameVariant = (EGameVariant)(m_Filter.GameVariant + 1);
		if (m_Filter.GameVariant > EGameVariant.CorporateEra)
		{
			m_Filter.GameVariant = EGameVariant.Any;
		}
		UpdateRules();
	}

	public void OnDraftVariantYes()
	{
		m_Filter.IsDraftVariantGame = 1;
		UpdateDraftVarient();
	}

	public void OnDraftVariantNo()
	{
		m_Filter.IsDraftVariantGame = 0;
		UpdateDraftVarient();
	}

	public void OnDraftVariantAny()
	{
		m_Filter.IsDraftVariantGame = -1;
		UpdateDraftVarient();
	}

	public void OnPreludePhaseYes()
	{
		m_Filter.UsePreludePhase = 1;
		UpdatePreludePhase();
	}

	public void OnPreludePhaseNo()
	{
		m_Filter.UsePreludePhase = 0;
		UpdatePreludePhase();
	}

	public void OnPreludePhaseAny()
	{
		m_Filter.UsePreludePhase = -1;
		UpdatePreludePhase();
	}

	/// <summary>
	/// Cycles backward: null (any) goes to Elysium, and Tharsis goes to null. Values in between
	/// step by enum arithmetic, so the board types are expected to lie contiguously from Tharsis to
	/// Elysium.
	/// </summary>
	public void OnPreviousMap()
	{
		EBoardType? boardType = m_Filter.BoardType;
		if (boardType.HasValue)
		{
			if (boardType.Value == EBoardType.Tharsis)
			{
				boardType = null;
			}
			else
			{
				boardType = boardType.Value - 1;
			}
		}
		else
		{
			boardType = EBoardType.Elysium;
		}
		m_Filter.BoardType = boardType;
		UpdateMap();
	}

	/// <summary>
	/// Cycles forward: null goes to Tharsis, Elysium goes to null, and other values step up by one.
	/// </summary>
	public void OnNextMap()
	{
		EBoardType? boardType = m_Filter.BoardType;
		if (boardType.HasValue)
		{
			if (boardType.Value == EBoardType.Elysium)
			{
				boardType = null;
			}
			else
			{
				boardType = boardType.Value + 1;
			}
		}
		else
		{
			boardType = EBoardType.Tharsis;
		}
		m_Filter.BoardType = boardType;
		UpdateMap();
	}

	public void OnToggleUsePreludeCorporations()
	{
		m_Filter.ToggleCorporationCardsInUse(EGameExtension.Prelude);
		UpdateAdditionalCorporations();
	}

	public void OnToggleUsePromoCorporations()
	{
		// Only redraws the corporations section; this handler does not change the filter.
		UpdateAdditionalCorporations();
	}

	public void OnToggleUseAnyCorporations()
	{
		// Clearing the chosen cards returns the section to "any", which also resets the draw
		// method through UpdateCorporationsDrawMethod.
		m_Filter.ClearCorporationCardsInUse();
		UpdateAdditionalCorporations();
	}

	public void OnPreviousCorporationsDrawMethod()
	{
		// Decrementing below -1 wraps to 1.
		m_Filter.UseCorporationHighlightDraw--;
		if (m_Filter.UseCorporationHighlightDraw < -1)
		{
			m_Filter.UseCorporationHighlightDraw = 1;
		}
		UpdateCorporationsDrawMethod();
	}

	public void OnNextCorporationsDrawMethod()
	{
		// Incrementing above 1 wraps to -1.
		m_Filter.UseCorporationHighlightDraw++;
		if (m_Filter.UseCorporationHighlightDraw > 1)
		{
			m_Filter.UseCorporationHighlightDraw = -1;
		}
		UpdateCorporationsDrawMethod();
	}

	public void OnToggleUsePreludeProjects()
	{
		m_Filter.ToggleActionCardsInUse(EGameExtension.Prelude);
		UpdateAdditionalProjects();
	}

	public void OnToggleUsePromoProjects()
	{
		// Only redraws the projects section; this handler does not change the filter.
		UpdateAdditionalProjects();
	}

	public void OnToggleUseAnyProjects()
	{
		m_Filter.ClearActionCardsInUse();
		UpdateAdditionalProjects();
	}

	public void OnReduceKarma()
	{
		// Decrements without wrapping; UpdateKarma then draws whatever value results.
		m_Filter.MinimumKarma--;
		UpdateKarma();
	}

	public void OnIncreaseKarma()
	{
		// Example: with m_MaxKarma 4 the values go 1, 2, 3, then (3+1)%4=0, which is replaced by
		// 1, so MinimumKarma cycles through 1..m_MaxKarma-1.
		m_Filter.MinimumKarma = (m_Filter.MinimumKarma + 1) % m_MaxKarma;
		if (m_Filter.MinimumKarma == 0)
		{
			m_Filter.MinimumKarma = 1;
		}
		UpdateKarma();
	}

	public void OnReduceTime()
	{
		// The decrement is unchecked here; the previous arrow is already non-interactable at -1.
		m_Filter.GameTime--;
		UpdateTime();
	}

	public void OnIncreaseTime()
	{
		// Stepping past the last entry is reset to 0 by UpdateTime.
		m_Filter.GameTime++;
		UpdateTime();
	}

	public void OnReducePlayerCount()
	{
		// Going below 1 is reset to 2 by UpdatePlayerCount.
		m_Filter.NbPlayers--;
		UpdatePlayerCount();
	}

	public void OnIncreasePlayerCount()
	{
		// Going above the server's maximum player count is reset to 2 by UpdatePlayerCount.
		m_Filter.NbPlayers++;
		UpdatePlayerCount();
	}

	public void OnRankedYes()
	{
		m_Filter.IsRankedGame = 1;
		UpdateRanked();
	}

	public void OnRankedNo()
	{
		m_Filter.IsRankedGame = 0;
		UpdateRanked();
	}

	public void OnRankedAny()
	{
		m_Filter.IsRankedGame = -1;
		UpdateRanked();
	}

	public void OnWithAiYes()
	{
		m_Filter.UseBotSwap = 1;
		UpdateWithAi();
	}

	public void OnWithAiNo()
	{
		m_Filter.UseBotSwap = 0;
		UpdateWithAi();
	}

	public void OnWithAiAny()
	{
		m_Filter.UseBotSwap = -1;
		UpdateWithAi();
	}
}
