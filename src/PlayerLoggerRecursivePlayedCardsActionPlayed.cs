/*
 * Log row for a card that plays further cards from the hand. Three child rows show the outer card,
 * the card it played and, when one exists, a third card. Background changes on this row are
 * forwarded to all three children.
 */
using RentaBex.WelviNor.Game.Domain.GameState.Events;

using UnityEngine;
using UnityEngine.Events;
public class PlayerLoggerRecursivePlayedCardsActionPlayed : PlayerLoggerActionPlayed
{
	#region VARIABLES
	[Header("PlayerLoggerActionPlayed")]
	[SerializeField]
	private PlayerLoggerActionPlayed m_CardPlayedInFirst = null;
	[SerializeField]
	private PlayerLoggerActionPlayed m_CardPlayedInSecond = null;
	[SerializeField]
	private PlayerLoggerActionPlayed m_CardPlayedInThird = null;
	#endregion

	#region METHODS
	#region Initialization
	/// <summary>
	/// The second and third children use the delayed title, so their titles are looked up again
	/// after one second. The third child is activated only when a third event is given. Clicks come
	/// from the children's own OnClick, so the listener receives the child row.
	/// </summary>
	public void Initialize(GameActionEvent aGameActionEvent, GameActionEvent aSubGameActionEvent, GameActionEvent aSubSubGameActionEvent, 
		UnityAction<PlayerLoggerActionPlayed> aOnClickEvent)
	{
		GameActionEvent = aGameActionEvent;
		m_CardPlayedInFirst.Initialize(aGameActionEvent, aOnClickEvent);
		m_CardPlayedInSecond.Initialize(aSubGameActionEvent, aOnClickEvent, true);
		if (aSubSubGameActionEvent != null)
		{
			m_CardPlayedInThird.gameObject.SetActive(true);
			m_CardPlayedInThird.Initialize(aSubSubGameActionEvent, aOnClickEvent, true);
		}

		SetBackgroundType(PlayerLoggerElement_ActionPlayed.EBackgroundType.Solo);
	}
	#endregion

	/// <summary>
	/// Forwards the kind to the children without storing it, so the base class's same-kind skip and
	/// its own background are not used here. The call from Initialize with Solo also comes through
	/// this override.
	/// </summary>
	public override void SetBackgroundType(PlayerLoggerElement_ActionPlayed.EBackgroundType aType)
	{
		m_CardPlayedInFirst.SetBackgroundType(aType);
		m_CardPlayedInSecond.SetBackgroundType(aType);
		m_CardPlayedInThird.SetBackgroundType(aType);
	}
	#endregion
}
