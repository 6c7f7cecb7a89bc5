/*
 * Raises a resource, or its production, by one of two fixed amounts, chosen by whether the player
 * owns enough tags of one type.
 */
using RentaBex.WelviNor.Game.Domain;
using RentaBex.WelviNor.Game.Domain.GameState.Events;
using LorvaTor;
using LorvaTor.Audio;

public class IncreaseResourceByTagConditionPlayerAction : BaseIncreaseResourcePlayerAction
{
	public override int Quantity
	{
		get
		{
			int result = m_DefaultQuantity;
			// The threshold is inclusive. For example, with 3 tags needed, default 1 and
			// conditional 4: a player with 3 tags gets 4, and one with 2 tags gets 1.
			if (PlayerActionQuantityCalculator.CalculateQuantityByPlayerTag(ECardTarget.Self, m_Tags, PlayerID, true) >= m_NumTagsNeeded)
			{
				result = m_ConditionalQuantity;
			}
			return result;
		}
	}

	public IncreaseResourceByTagConditionPlayerAction(int aPlayerID, EResourceType aResourceType, bool aIsProdResource, ETagType aTagType, int aNumTagsNeeded, int aDefaultQuantity, int aConditionalQuantity) : base(aPlayerID, aResourceType, aIsProdResource)
	{
		m_Tags = aTagType;
		m_NumTagsNeeded = aNumTagsNeeded;
		m_DefaultQuantity = aDefaultQuantity;
		m_ConditionalQuantity = aConditionalQuantity;
	}

	private int m_NumTagsNeeded;

	private ETagType m_Tags = ETagType.None;

	private int m_DefaultQuantity;

	private int m_ConditionalQuantity;
}
