/*
 * Raises a resource, or its production, by a fixed quantity that SetQuantity can change after
 * construction.
 */
using RentaBex.WelviNor.Game.Domain;
using RentaBex.WelviNor.Game.Domain.GameState.Events;
using LorvaTor;
using LorvaTor.Audio;

public class IncreaseResourcePlayerAction : BaseIncreaseResourcePlayerAction
{
	public override int Quantity
	{
		get
		{
			return this.m_Quantity;
		}
	}

	public IncreaseResourcePlayerAction(int aPlayerID, EResourceType aResourceType, bool aIsProdResource, int aQuantity) : base(aPlayerID, aResourceType, aIsProdResource)
	{
		m_Quantity = aQuantity;
	}

	/// <summary>
	/// Later reads of Quantity return the new value.
	/// </summary>
	public void SetQuantity(int aNewValue)
	{
		m_Quantity = aNewValue;
	}

	private int m_Quantity;
}
