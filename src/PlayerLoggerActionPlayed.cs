/*
 * Builds one clickable row of a player's action log from a GameActionEvent. Initialize hides every
 * optional panel. For an end-turn event it then shows only the status text. Otherwise it looks up
 * the player action, sets the title and lets SetUpActionUI pick the card, blue card, standard
 * project, conversion, achievement or forced-action view by action type. A row whose action is not
 * found, when no delayed title was asked for, destroys its own game object. Button clicks are
 * raised again through OnClick with the row itself as argument, so a listener knows which entry
 * was clicked.
 */
using System;
using System.Collections;
using System.Collections.Generic;

using RentaBex.WelviNor.Game.Domain.GameState.Events;
using LorvaTor;
using LorvaTor.Audio;
using LorvaTor.Localization;
using LorvaTor.Pooling;
using LorvaTor.ScreenModule;

using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
using TMPro;

public class PlayerLoggerActionPlayed : MonoBehaviour
{
	/// <summary>
	/// Typed UnityEvent, so that a listener receives the row that raised the click.
	/// </summary>
	public class PlayerLoggerActionEvent : UnityEvent<PlayerLoggerActionPlayed> { }
	/// <summary>
	/// NonSerialized stops Unity from serializing the event, so its listeners come only from code
	/// such as Initialize.
	/// </summary>
	[NonSerialized]
	public PlayerLoggerActionEvent OnClick = new PlayerLoggerActionEvent();

	/// <summary>
	/// Pairs a background kind with its sprite. SetBackgroundType uses the first entry whose kind
	/// matches.
	/// </summary>
	[Serializable]
	public class BackgroundSpriteType
	{
		public PlayerLoggerElement_ActionPlayed.EBackgroundType type;
		public Sprite sprite;
	}

	#region VARIABLES
	[Header("References")]
	public Button Button;
	public Image Background;
	public Image BackgroundActive;
	/// <summary>
	/// A background kind with no entry here keeps whatever sprite the image already had.
	/// </summary>
	public BackgroundSpriteType[] BackgroundImages;
	[SerializeField]
	private CardEffectController CardEffectController = null;
	[SerializeField]
	private CardActionController CardActionController = null;

	/// <summary>
	/// These three are filled only by SetUpCardUI, with the passive effects and blue actions of a
	/// played card.
	/// </summary>
	[SerializeField]
	private CardEffectController BlueCardEffectController = null;
	[SerializeField]
	private CardActionController BlueCardActionController = null;
	[SerializeField]
	private GameObject BlueCardEffectPanel = null;

	[SerializeField]
	private StandardProjectUILogElements StandardProjectUILogController = null;

	[SerializeField]
	private AchievementsUILogElements AchievementUILogController = null;

	[SerializeField]
	private GameObject RedCardPanel = null;

	[SerializeField]
	private GameObject PlantConversionUI = null;
	[SerializeField]
	private GameObject HeatConversionUI = null;
	[Header("Action Title")]
	[SerializeField]
	TextMeshProUGUI ActionTitleText = null;
	[SerializeField]
	TextMeshProUGUI SpecialStatusText = null;
	[SerializeField]
	GameObject ActionTitlePanel = null;
	[SerializeField]
	GameObject ActionViewPanel = null;

	/// <summary>
	/// Starts at None, so the first SetBackgroundType call with any real kind is applied. A call
	/// that repeats the current kind is skipped.
	/// </summary>
	private PlayerLoggerElement_ActionPlayed.EBackgroundType m_BackgroundType = PlayerLoggerElement_ActionPlayed.EBackgroundType.None;

	#region properties
	/// <summary>
	/// The setter is protected so the nested-card subclass can assign the event without running
	/// this Initialize.
	/// </summary>
	public GameActionEvent GameActionEvent { get; protected set; }
	#endregion
	#endregion
	#region METHODS

	#region Initialization
	/// <summary>
	/// Each call adds one more listener to Button and to OnClick, so a row is meant to be
	/// initialized once. With aSetTitleWithDelay the title is written now, possibly null, and
	/// written again one second later by SetActionTitleTextWithDelay.
	/// </summary>
	public void Initialize(GameActionEvent aGameActionEvent, UnityAction<PlayerLoggerActionPlayed> OnClickEvent, bool aSetTitleWithDelay = false)
	{
		GameActionEvent = aGameActionEvent;
		// Every optional panel is hidden first, so only the view chosen below ends up visible.
		PlantConversionUI.SetActive(false);
		HeatConversionUI.SetActive(false);

		ActionTitlePanel.SetActive(false);
		ActionViewPanel.SetActive(false);

		SpecialStatusText.gameObject.SetActive(false);


		if (Button != null)
		{
			Button.onClick.AddListener(OnButtonClick);
		}

		// Passes show only the special status text and never look up a player action or
		// build any action view.
		if (GameActionEvent.ActionType == (int)EActionType.EndTurn)
		{
			SpecialStatusText.gameObject.SetActive(true);
		}
		else
		{
			PlayerAction action = PlayerAction.GetPlayerActionByPathID(aGameActionEvent.GameActionID, aGameActionEvent.PlayerLocalID);
			// A delayed-title row is kept even when the lookup fails now, because the coroutine
			// repeats the lookup later.
			if (action != null || aSetTitleWithDelay)
			{
				// The title is null only in the delayed case when no action was found yet.
				ActionTitleText.text = action != null ? action.GetPlayerLogString(aGameActionEvent) : null;
				if (aSetTitleWithDelay)
				{
					StartCoroutine(SetActionTitleTextWithDelay());
				}
				ActionTitlePanel.SetActive(true);
				ActionViewPanel.SetActive(true);

				SetUpActionUI();
			}
			else
			{
				// Unity destroys the object only after the current frame's update, so the lines
				// below still run on this row.
				Destroy(gameObject);
			}
		}

		// Solo is only the starting look. The owning group later calls SetBackgroundType again
		// with Top, Middle or Bottom depending on the row's place.
		SetBackgroundType(PlayerLoggerElement_ActionPlayed.EBackgroundType.Solo);
		OnClick.AddListener(OnClickEvent);
	}

	private void OnButtonClick()
	{
		OnClick.Invoke(this);
	}

	/// <summary>
	/// Chooses the extra view from the event's action type. FundAward and the default case also
	/// replace the title set by Initialize.
	/// </summary>
	private void SetUpActionUI()
	{
		EActionType actionType = (EActionType)GameActionEvent.ActionType;
		switch (actionType)
		{
			case EActionType.BlueCard:
				{
					SetUpBlueCardUI();
					break;
				}
			case EActionType.PlayCard:
				{
					SetUpCardUI();
					break;
				}
			case EActionType.StandardProject:
				{
					StandardProjectUILogController.ShowStandardProjectUIElement((EStandardProject)GameActionEvent.StandardProjectType);
					break;
				}
			case EActionType.ConvertResource:
				{
					SetupConversionUI();
					break;
				}
			case EActionType.Milestone:
			case EActionType.Award:
				{
					AchievementUILogController.ShowAchievementUI((EAchievementCategory)GameActionEvent.Achievement.AchievementCategory, GameActionEvent.Achievement.AchievementType);
					break;
				}
			// The title becomes the localized forced-action label, then the corporation name in
			// parentheses, then the award name with the award log label.
			case EActionType.FundAward:
				{
					TM_PlayerBoardData aPlayerBoardData = MonoSingleton<GameManager>.Instance.Game.GameData.GetPlayerBoardData(GameActionEvent.PlayerLocalID);
					TM_CorporationDataInfo corporationDataInfo = MonoSingleton<GameManager>.Instance.DataSet.CorporationDataSet.GetDataInfoByCorporationType(aPlayerBoardData.Corporation);
					ActionTitleText.text = LocalizationInterface.GetLocalizedText("Log/ForcedAction") + " (" + LocalizationInterface.GetLocalizedText(corporationDataInfo.CorporationNameLocalizationId) + ") : " + AchievementUtility.GetAwardLocalizedName((EAwardType)GameActionEvent.Achievement.AchievementType) + " (" + AchievementUtility.GetAwardLogLocalizedName() + ")";
					AchievementUILogController.ShowAchievementUI((EAchievementCategory)GameActionEvent.Achievement.AchievementCategory, GameActionEvent.Achievement.AchievementType);
					break;
				}
			// Placing a tile adds no extra view, so the row shows only its title.
			case EActionType.PlaceTile:
				{
					break;
				}
			// Any other action type is shown as the corporation's forced action: its single
			// ForcedAction is wrapped in a one-item list for the action controller.
			default:
				{
					TM_PlayerBoardData aPlayerBoardData = MonoSingleton<GameManager>.Instance.Game.GameData.GetPlayerBoardData(GameActionEvent.PlayerLocalID);
					TM_CorporationDataInfo corporationDataInfo = MonoSingleton<GameManager>.Instance.DataSet.CorporationDataSet.GetDataInfoByCorporationType(aPlayerBoardData.Corporation);
					ActionTitleText.text = LocalizationInterface.GetLocalizedText("Log/ForcedAction") + " (" + LocalizationInterface.GetLocalizedText(corporationDataInfo.CorporationNameLocalizationId) + ")";
					CardActionController.ConfigureActions(new List<TM_CardAction>() { corporationDataInfo.ForcedAction });
					break;
				}
		}
	}

	/// <summary>
	/// Only the first card id of the event is read. The card's actions are split into blue player
	/// actions and the rest. For example, a card with a blue action A and a normal action B sends A
	/// to the blue controller and B to the main one.
	/// </summary>
	private void SetUpCardUI()
	{
		TM_CardData aCardData = MonoSingleton<GameManager>.Instance.DataSet.GetCardById(GameActionEvent.Cards[0]);
		List<TM_CardAction> aBlueCardActions = new List<TM_CardAction>();
		List<TM_CardAction> aActions = new List<TM_CardAction>();
		for (int i = 0; i < aCardData.Actions.Count; i++)
		{
			if (aCardData.Actions[i].IsBluePlayerAction)
			{
				aBlueCardActions.Add(aCardData.Actions[i]);
			}
			else
			{
				aActions.Add(aCardData.Actions[i]);
			}
		}

		// The blue panel is turned on only when the card has passive effects or blue actions.
		// Otherwise this method leaves the panel as it is.
		if (aCardData.PassiveEffects.Count > 0 || aBlueCardActions.Count > 0)
		{
			BlueCardEffectPanel.SetActive(true);
			BlueCardEffectController.ConfigureEffects(aCardData.PassiveEffects);
			BlueCardActionController.ConfigureActions(aBlueCardActions);
		}

		CardActionController.ConfigureActions(aActions);
		CardEffectController.ConfigureEffects(aCardData.ImmediateEffects);
	}

	/// <summary>
	/// An event with no card ids is taken to be a blue action of the player's corporation rather
	/// than of a card.
	/// </summary>
	public bool IsCorporationBlueCard()
	{
		return GameActionEvent.Cards.Count == 0;
	}

	/// <summary>
	/// Shows the corporation's actions when there are no cards. Otherwise it shows only the blue
	/// player actions of the first card.
	/// </summary>
	private void SetUpBlueCardUI()
	{
		if (IsCorporationBlueCard())
		{
			TM_PlayerBoardData aPlayerBoardData = MonoSingleton<GameManager>.Instance.Game.GameData.GetPlayerBoardData(GameActionEvent.PlayerLocalID);
			TM_CorporationDataInfo corporationDataInfo = MonoSingleton<GameManager>.Instance.DataSet.CorporationDataSet.GetDataInfoByCorporationType(aPlayerBoardData.Corporation);
			CardActionController.ConfigureActions(corporationDataInfo.Actions);
		}
		else
		{
			List<TM_CardAction> aActions = new List<TM_CardAction>();
			List<TM_CardAction> aAllActions = MonoSingleton<GameManager>.Instance.DataSet.CardDataSet.GetCardById(GameActionEvent.Cards[0]).Actions;
			for (int j = 0; j < aAllActions.Count; j++)
			{
				if (aAllActions[j].IsBluePlayerAction)
				{
					aActions.Add(aAllActions[j]);
				}
			}
			CardActionController.ConfigureActions(aActions);
		}
		// Sets the pivot x of each RectTransform in the blue action container to 0 and keeps its
		// y, so those elements are placed from their left edge.
		foreach (RectTransform scrollViewContainer in CardActionController.m_BlueCardActionContainer)
		{
			scrollViewContainer.pivot = new Vector2(0, scrollViewContainer.pivot.y);
		}
	}
	#endregion


	/// <summary>
	/// Returns early if the kind is unchanged, if the component has been destroyed (Unity's
	/// overloaded == makes this compare true to null), or if there is no background. Bottom mirrors
	/// the image vertically with a y scale of -1, and every other kind restores scale 1. The kind
	/// is stored before the sprite search, so it stays recorded even when no sprite entry matches.
	/// </summary>
	public virtual void SetBackgroundType(PlayerLoggerElement_ActionPlayed.EBackgroundType aType)
	{
		if (m_BackgroundType == aType || this == null || Background == null || Background.rectTransform == null)
		{
			return;
		}

		m_BackgroundType = aType;
		Background.rectTransform.localScale = aType == PlayerLoggerElement_ActionPlayed.EBackgroundType.Bottom ? new Vector3(1, -1, 1) : new Vector3(1, 1, 1);
		foreach (BackgroundSpriteType type in BackgroundImages)
		{
			if (type.type == m_BackgroundType)
			{
				Background.sprite = type.sprite;
				return;
			}
		}
	}

	/// <summary>
	/// Only plant and heat conversions have a panel. Any other resource type leaves both panels
	/// hidden, as Initialize set them.
	/// </summary>
	public void SetupConversionUI()
	{
		EResourceType resourceType = (EResourceType)GameActionEvent.ResourceInfo.ResourceType;

		switch (resourceType)
		{
			case EResourceType.Plant:
				PlantConversionUI.SetActive(true);
				break;
			case EResourceType.Heat:
				HeatConversionUI.SetActive(true);
				break;
		}
	}

	/// <summary>
	/// Waits one second, then repeats the action lookup and overwrites the title. The result is
	/// null if the action still cannot be found. Like any coroutine, it stops if the row's object
	/// is deactivated or destroyed first.
	/// </summary>
	private IEnumerator SetActionTitleTextWithDelay()
	{
		yield return new WaitForSeconds(1.0f);
		PlayerAction action = PlayerAction.GetPlayerActionByPathID(GameActionEvent.GameActionID, GameActionEvent.PlayerLocalID);
		ActionTitleText.text = action != null ? action.GetPlayerLogString(GameActionEvent) : null;
	}
	#endregion
}
