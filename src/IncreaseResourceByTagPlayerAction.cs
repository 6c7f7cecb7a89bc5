/*
 * Raises a resource, or its production, by one unit for each complete group of the required number
 * of tags.
 */
using RentaBex.WelviNor.Game.Domain;
using RentaBex.WelviNor.Game.Domain.GameState.Events;
using LorvaTor;
using LorvaTor.Audio;

public class IncreaseResourceByTagPlayerAction : BaseIncreaseResourcePlayerAction
{
	public override int Quantity
	{
		get
		{
			// Integer division truncates: 7 tags with a required amount of 3 give 2. The required
			// amount must not be zero.
			return PlayerActionQuantityCalculator.CalculateQuantityByPlayerTags(m_Target, m_Tags, PlayerID, m_EnabledWildTags) / m_RequiredTagAmount;
		}
	}

	public IncreaseResourceByTagPlayerAction(int aPlayerID, EResourceType aResourceType, bool aIsProdResource, ETagType aTags, int aRequiredTagAmount, ECardTarget aCardTarget, bool aEnabledWildTags) : base(aPlayerID, aResourceType, aIsProdResource)
	{
		m_Tags = aTags;
		m_RequiredTagAmount = aRequiredTagAmount;
		m_Target = aCardTarget;
		m_EnabledWildTags = aEnabledWildTags;
	}

	private int m_RequiredTagAmount;

	private ECardTarget m_Target;

	private ETagType m_Tags = ETagType.None;

	private bool m_EnabledWildTags;
}
