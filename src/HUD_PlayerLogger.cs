using RentaBex.WelviNor.Game.Domain.GameState.Events;
using LorvaTor;
using LorvaTor.Localization;
using LorvaTor.ScreenModule;
using System.Collections.Generic;
using System.Linq;

using UnityEngine;
using UnityEngine.UI;

public class HUD_PlayerLogger : MonoBehaviour
{
	[Header("Prefabs")]
	public PlayerLoggerElement LoggerElementGenericPrefab;
	public PlayerLoggerElement_ActionPlayed LoggerElementActionPlayedPrefab;
	public PlayerLoggerElement_GenerationLog LoggerElementGenerationLogPrefab;
	[Header("References")]
	public Transform PlayerLoggerElementContainer;
	public CanvasGroup CanvasGroup;
	public ScrollRect ScrollRect;
	bool m_isVisible;
	private ShowPlayerLogCardScreen m_currentCardPopup;
	private PlayerLoggerActionPlayed m_currentCardPopupAction;
	//////////////////////////////////////////////////
	//EXISTING LOGGER ELEMENTS
	private List<PlayerLoggerElement_ActionPlayed> m_LogElements = new List<PlayerLoggerElement_ActionPlayed>();

	void Awake()
	{
		// Set true first so that Hide does not return early and the log actually starts hidden.
		m_isVisible = true;
		Hide();
		MonoSingleton<GameManager>.Instance.Game.GameData.OnGenerationLevelChanged += LogGenerationIncrement;
		// Logs the current generation once at start. Later increments arrive through the event.
		LogGenerationIncrement(MonoSingleton<GameManager>.Instance.Game.GameData.GenerationLevel);
	}

    private void OnDestroy()
    {
		// During teardown the manager or game may already be gone, so unsubscribing is guarded.
		if (MonoSingleton<GameManager>.IsInstantiated && 
			MonoSingleton<GameManager>.Instance.Game && 
			MonoSingleton<GameManager>.Instance.Game.GameData != null)
		{
			MonoSingleton<GameManager>.Instance.Game.GameData.OnGenerationLevelChanged -= LogGenerationIncrement;
		}
	}

	/// <summary>
	/// Logs a game action event (or a turn end event).
	/// </summary>
	public void LogGameActionEvent(GameActionEvent aGameActionEvent)
	{
		//Don't log a turn end action..Instead count each player action as part of their turn.
		if (aGameActionEvent.ActionType == (int)EActionType.EndTurn && aGameActionEvent.TurnEndType == (int)EEndTurnType.EndTurn)
			return;

		PlayerLoggerElement_ActionPlayed element;

		//Check to see if the previous logged item was made by the same player.
		//If so, then just add this new action to the end of that list.
		if (m_LogElements.Count > 0)
		{
			var previousElement = m_LogElements.Last();
			// Consecutive actions by the same player are grouped into one element. After a Pass, a
			// new element starts even for the same player.
			if (previousElement.PlayerLocalID == aGameActionEvent.PlayerLocalID)
			{
				// Merge player pass and card display.
				if(previousElement.m_ActionPlayedLog.Last().Value.GameActionEvent.ActionType != (int)EActionType.EndTurn)
				{ 
					previousElement.AddGameActionEventToPlayerLog(aGameActionEvent, OnPlayerLoggerActionClicked);
					return;
				}
			}
		}

		//Create a new logged item
		element = Instantiate(LoggerElementActionPlayedPrefab, PlayerLoggerElementContainer);
        // The new element goes at the bottom of the container, and its scale is reset to one after
        // parenting.
        element.transform.SetAsLastSibling();
        element.transform.localScale = Vector3.one;

        element.Initialize(aGameActionEvent.PlayerLocalID);
		element.AddGameActionEventToPlayerLog(aGameActionEvent, OnPlayerLoggerActionClicked);
		// Only action elements are tracked here. Generation and shuffle entries are never removed
		// on replay.
		m_LogElements.Add(element);
	}

    public void LogGenerationIncrement(int aGenerationLevel)
    {
		var element = Instantiate(LoggerElementGenerationLogPrefab, PlayerLoggerElementContainer);
		element.Initialize(aGenerationLevel);
		element.transform.SetAsLastSibling();
		element.transform.localScale = Vector3.one;
	}

	public void LogCardsShuffle()
	{
		var element = Instantiate(LoggerElementGenericPrefab, PlayerLoggerElementContainer);
		
		var color = MonoSingleton<GameManager>.Instance.DataSet.ColorBank.GetPlayerColorDefinition(EPlayerColor.None).HighlightColor;
		var text = LocalizationInterface.GetLocalizedText("GameMessage/ReshuffleDeck");
		element.Initialize(text, color);
        element.transform.SetAsLastSibling();
		element.transform.localScale = Vector3.one;
    }

	/// <summary>
	/// Called when going to an earlier state in the game. This way the loggers will be up to date
	/// </summary>
	public void UpdateLoggerEventsForReplay()
	{
		// Elements holding actions past this event index are removed. Each element decides for
		// itself through ValidatePlayerActionsForReplay.
		var replayIndex = MonoSingleton<GameManager>.Instance.Game.GameInfo.GameState.CurrentEventIndex;

		//we need to work our way backwards since we are removing elements as we go
		for (int i = m_LogElements.Count - 1; i >= 0; i--)
		{
			var element = m_LogElements[i];
			var wasReplaced = element.ValidatePlayerActionsForReplay(replayIndex);
			if(wasReplaced)
			{
				var temp = element;
				m_LogElements.RemoveAt(i);
				Destroy(temp.gameObject);
			}
		}
	}

	public void OnLoggerButtonPressed(bool aShow)
	{
		if (aShow)
			Show();
		else
			Hide();
    }

	public void Show()
    {
		if (m_isVisible) return;

		m_isVisible = true;
		CanvasGroup.alpha = 1f;
		CanvasGroup.blocksRaycasts = CanvasGroup.interactable = true;
		// A vertical position of 0 scrolls to the bottom, so the newest entries show on opening.
		ScrollRect.normalizedPosition = new Vector2(ScrollRect.normalizedPosition.x, 0);
	}

	public void Hide()
	{
		if (!m_isVisible) return;

		m_isVisible = false;
		CanvasGroup.alpha = 0;
		CanvasGroup.blocksRaycasts = CanvasGroup.interactable = false;
		// Hiding the log also closes any open card preview.
		HideCardPopup();
	}

	private void OnPlayerLoggerActionClicked(PlayerLoggerActionPlayed aLogItem)
    {
		// Only one preview is kept. The old screen is hidden before the new one replaces the
		// reference.
		if (m_currentCardPopup != null)
		{
			m_currentCardPopup.HideScreen();
		}

		ShowCardPopup(aLogItem, aLogItem.GameActionEvent);
    }

	public void ShowCardPopup(PlayerLoggerActionPlayed aLogItem, GameActionEvent actionEvent)
    {
		// Actions without cards open nothing. Only the first card is previewed.
		if (!(actionEvent.Cards?.Count > 0))
			return;

		var card = MonoSingleton<GameManager>.Instance.DataSet.GetCardById(actionEvent.Cards[0]);

		m_currentCardPopupAction = aLogItem;
		m_currentCardPopup = MonoSingleton<ScreenManager>.Instance.ShowScreen(EScreen.ShowPlayerLogCardScreen, "", new ShowOpponentCardInitInfo(
			actionEvent.PlayerLocalID, card.CardId, false, "", OnCardPopupComplete)) as ShowPlayerLogCardScreen;

		// The overlay and row highlight are undone in OnCardPopupComplete, which the card screen
		// calls when it closes.
		MonoSingleton<GameManager>.Instance.Game.HUD.GameOptions.ShowBlackOverlay();
		aLogItem.BackgroundActive.gameObject.SetActive(true);
    }

	public void HideCardPopup()
	{
		if (m_currentCardPopup == null)
			return;

		// The card popup will hide and destroy itself - OnCardPopupComplete will fill in.
		m_currentCardPopup.OnPointerClick(null);
	}

	/// <summary>
	/// Clears the popup references so HideCardPopup does nothing until the next preview opens.
	/// </summary>
	private void OnCardPopupComplete()
	{
		MonoSingleton<GameManager>.Instance.Game.HUD.GameOptions.HideBlackOverlay();

		if (m_currentCardPopupAction != null)
		{
			m_currentCardPopupAction.BackgroundActive.gameObject.SetActive(false);
			m_currentCardPopupAction = null;
		}

		m_currentCardPopup = null;
	}
}
