/*
 * Groups one player's logged actions under a header that names the player by localized color.
 * AddGameActionEventToPlayerLog instantiates a row prefab into the container, keys the row by the
 * game state's current event index, then re-skins every row so the first, middle and last entries
 * join into one block. ValidatePlayerActionsForReplay drops the rows recorded after a given event
 * index and reports whether the group is now empty.
 */
using System.Collections.Generic;

using RentaBex.WelviNor.Game.Domain.GameState.Events;
using LorvaTor;
using LorvaTor.Localization;
using LorvaTor.Pooling;

using UnityEngine;
using UnityEngine.Events;

public class PlayerLoggerElement_ActionPlayed : PlayerLoggerElement
{
	/// <summary>
	/// None serves only as the unset starting value of a row. Solo is used when a group holds a
	/// single row.
	/// </summary>
	public enum EBackgroundType
	{
		None,
		Top,
		Middle,
		Bottom,
		Solo
	}

	#region VARIABLES
	[SerializeField]
	Transform ActionsPlayedContainer = null;


	[Header("Prefabs")]
	[SerializeField]

	PlayerLoggerActionPlayed ActionPlayedPrefab = null;
	[SerializeField]
	PlayerLoggerRecursivePlayedCardsActionPlayed ActionPlayedSelectAndPlayCardFromHandPrefab = null;
	#endregion

	#region PROPERTIES
	public int PlayerLocalID { get; private set; }
	/// <summary>
	/// Keyed by the current event index at the time a row is added. Dictionary.Add throws if two
	/// rows are added under the same index.
	/// </summary>
	public Dictionary<int, PlayerLoggerActionPlayed> m_ActionPlayedLog = new Dictionary<int, PlayerLoggerActionPlayed>();
	#endregion

	#region METHODS

	#region Initialization
	public void Initialize(int aPlayerLocalID)
	{
		PlayerLocalID = aPlayerLocalID;
		TM_Player playerInfo = MonoSingleton<GameManager>.Instance.Game.GameInfo.GetPlayerWithLocalId(aPlayerLocalID);

		EPlayerColor playerColor = MonoSingleton<GameManager>.Instance.Game.GameData.GetPlayerBoardData(aPlayerLocalID).PlayerColor;
		PlayerColorDefinition playerColorDefinition = MonoSingleton<GameManager>.Instance.DataSet.ColorBank.GetPlayerColorDefinition(playerColor);

		string localizedPlayerColor = LocalizationInterface.GetLocalizedText(playerColorDefinition.LocalizationId);

		// The localized "Log/Player" text is used as a format template whose placeholder receives
		// the localized color name. The text is then tinted with that color's main color.
		m_Text.text = string.Format(LocalizationInterface.GetLocalizedText("Log/Player"), localizedPlayerColor);
		m_Text.color = playerColorDefinition.MainColor;
	}

	/// <summary>
	/// A played card whose first sub-event plays a card gets the nested prefab (its rows are played cards): the card, the card
	/// it plays from the hand and, when that one plays a card from the hand too, that card.
	/// </summary>
	public PlayerLoggerActionPlayed AddGameActionEventToPlayerLog(GameActionEvent aGameActionEvent, UnityAction<PlayerLoggerActionPlayed> OnClickEvent)
	{
		PlayerLoggerActionPlayed logActionPlayed;

		// Takes the event itself when it is a card play. Otherwise it takes the first card-play
		// event among its direct sub-events, or null if there is none.
		GameActionEvent playedCardEvent = aGameActionEvent.ActionType == (int)EActionType.PlayCard ? aGameActionEvent : aGameActionEvent.SubActionEvents.Find(e => e.ActionType == (int)EActionType.PlayCard);

		// The nested prefab is chosen when the first sub-event of the played card has a card play
		// among its own sub-events.
		if (playedCardEvent != null && playedCardEvent.SubActionEvents != null && playedCardEvent.SubActionEvents.Count > 0 &&
			playedCardEvent.SubActionEvents[0].SubActionEvents.Exists(e => e.ActionType == (int)EActionType.PlayCard))
		{
			GameActionEvent fromHandEvent = null;

			// A third card is looked for only when the top event is itself a card play. The path
			// is SubActionEvents[0].SubActionEvents[0], which must be a card play, then its first
			// sub-event's sub-events are searched for another card play. If any step is missing,
			// fromHandEvent stays null and the third child row is left as the prefab has it.
			if (aGameActionEvent.ActionType == (int)EActionType.PlayCard &&
				aGameActionEvent.SubActionEvents.Count > 0 &&
				aGameActionEvent.SubActionEvents[0].SubActionEvents.Count > 0 &&
				aGameActionEvent.SubActionEvents[0].SubActionEvents[0].ActionType == (int)EActionType.PlayCard &&
				aGameActionEvent.SubActionEvents[0].SubActionEvents[0].SubActionEvents.Count > 0)
			{
				fromHandEvent = aGameActionEvent.SubActionEvents[0].SubActionEvents[0].SubActionEvents[0].SubActionEvents.Find(e => e.ActionType == (int)EActionType.PlayCard);
			}

			// The cast is needed to reach the four-argument Initialize of the nested row type.
			logActionPlayed = Instantiate(ActionPlayedSelectAndPlayCardFromHandPrefab, ActionsPlayedContainer);
			((PlayerLoggerRecursivePlayedCardsActionPlayed)logActionPlayed).Initialize(aGameActionEvent, playedCardEvent.SubActionEvents[0].SubActionEvents.Find(e => e.ActionType == (int)EActionType.PlayCard), fromHandEvent, OnClickEvent);
		}
		else
		{
			logActionPlayed = Instantiate(ActionPlayedPrefab, ActionsPlayedContainer);
			logActionPlayed.Initialize(aGameActionEvent, OnClickEvent);
		}

		// The newest row goes last in the container. Its scale is reset to one after being
		// parented.
		logActionPlayed.transform.SetAsLastSibling();
		logActionPlayed.transform.localScale = Vector3.one;
		m_ActionPlayedLog.Add(MonoSingleton<GameManager>.Instance.Game.GameInfo.GameState.CurrentEventIndex, logActionPlayed);

		UpdateElementsUI();
		return logActionPlayed;
	}

	/// <summary>
	/// Skins rows by their position in the dictionary's enumeration. For example, one row gets
	/// Solo, two rows get Top then Bottom, and three rows get Top, Middle, Bottom.
	/// </summary>
	private void UpdateElementsUI()
	{
		int count = 0;
		int allcount = m_ActionPlayedLog.Count;

		foreach (KeyValuePair<int, PlayerLoggerActionPlayed> item in m_ActionPlayedLog)
		{
			//top
			if (count == 0)
			{
				item.Value.SetBackgroundType(allcount == 1 ? EBackgroundType.Solo : EBackgroundType.Top);
			}
			//bottom
			else if (count == allcount - 1)
			{
				item.Value.SetBackgroundType(EBackgroundType.Bottom);
			}
			//middle
			else
			{
				item.Value.SetBackgroundType(EBackgroundType.Middle);
			}
			count++;
		}
	}

	/// <summary>
	/// Keys are gathered before removal, because removing entries while enumerating a Dictionary
	/// throws. For example, with rows at indexes 4, 7 and 9, a call with 7 destroys and removes
	/// only the row at 9 and returns false. A true result means the whole group has no rows left.
	/// </summary>
	public bool ValidatePlayerActionsForReplay(int aEventIndex)
	{
		List<int> aEventToRemove = new List<int>();
		foreach (KeyValuePair<int, PlayerLoggerActionPlayed> playerLogAnimation in m_ActionPlayedLog)
		{
			if (playerLogAnimation.Key > aEventIndex)
			{
				aEventToRemove.Add(playerLogAnimation.Key);
			}
		}

		for (int i = 0; i < aEventToRemove.Count; i++)
		{
			int aIndexToRemove = aEventToRemove[i];
			Destroy(m_ActionPlayedLog[aIndexToRemove].gameObject);
			m_ActionPlayedLog.Remove(aIndexToRemove);
		}

		return m_ActionPlayedLog.Count == 0;
	}
	#endregion
	#endregion
}
