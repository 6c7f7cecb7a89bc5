/*
 * Adds a fixed amount, negative to remove, to one resource of the acting player, either to its
 * stock or to its production track; subclasses supply the amount through Quantity. Feasibility,
 * cost, income and AI value all come from ResourceType, IsProdResource and Quantity.
 * SetResourceType rewrites the cached action event so it matches new values. HandleGameActionEvent
 * changes the bank, plays the HUD animations and hands the callback to the player-tab animation.
 */
using System.Collections.Generic;
using System;
using LorvaTor;
using RentaBex.WelviNor.Game.Domain.GameState.Events;

public abstract class BaseIncreaseResourcePlayerAction : PlayerAction
{
	public EResourceType ResourceType { get; private set; }
	
	public abstract int Quantity{ get;}

	public bool IsProdResource { get; private set; }	
	
	/// <summary>
	/// Looked up on every access, so it follows any change made by SetResourceType.
	/// </summary>
	private TM_PlayerProductionResourceData	m_ResourceData { get { return m_PlayerBoardData.ResourceBank[ResourceType]; } }

	public BaseIncreaseResourcePlayerAction(int aPlayerID, EResourceType aResourceType, bool aIsProdResource) : base(aPlayerID)
	{
		ResourceType = aResourceType;
		IsProdResource = aIsProdResource;
	}
	
	/// <summary>
	/// Changes the target after construction and patches the already created event, so the event
	/// and the evaluation methods agree on the resource.
	/// </summary>
	public void SetResourceType(EResourceType aType, bool aIsProduction = false)
	{
		ResourceType = aType;
		IsProdResource = aIsProduction;

		GameActionEvent	actionEvent = GetActionEvent();
		actionEvent.ResourceInfo.ResourceType = (int)ResourceType;
		actionEvent.ResourceInfo.IsProdResource = IsProdResource;
	}
	
	protected override bool EvaluateCanPlayActionSpecific()
	{
		// If quantity is negative, verify if we have enough resource
		if (Quantity < 0)
		{
			if (IsProdResource)
			{
				// Production may drop to the configured ProductionMin but not below it: with a
				// minimum of -5, production of -4 and a Quantity of -2, the result of -6 fails.
				if (MonoSingleton<GameManager>.Instance.DataSet.ProductionLimits.Find(pl => pl.Resource == m_ResourceData.ResourceType).ProductionMin > Quantity + m_ResourceData.ProductionQuantity)
				{
					return false;	
				}
			}
			else
			{
				// Stock may not go below zero: with 1 held, a Quantity of -2 fails.
				if (0 > Quantity + m_ResourceData.Quantity)
				{
					return false;
				}
			}
		}
		// Zero or positive amounts are always playable.
		return true;
	}
	
	protected override Dictionary<TM_ResourceData, int> EvaluateResourcesCost()
	{
		Dictionary<TM_ResourceData, int> values = new Dictionary<TM_ResourceData, int>();
		
		// Only a removal counts as a cost, and it is stored as the negative amount itself.
		if (Quantity < 0)
		{
			values.Add(new TM_ResourceData() { ResourceType = ResourceType, IsProduction = IsProdResource }, Quantity);
		}
		
		return values;
	}
	
	public override Dictionary<TM_ResourceData, int> GetResourcesIncome()
	{
		// Always a single entry with the signed Quantity, so a removal appears here as negative
		// income.
		return new Dictionary<TM_ResourceData, int>() { { new TM_ResourceData() { ResourceType = ResourceType, IsProduction = IsProdResource }, Quantity } };
	}
	
	protected override float EvaluateAICostSpecific()
	{
		//Seems weird, but cost is always 0. 
		return 0;
	}
	
	public override float EvaluateAIValueSpecific()
	{
		float value = 0;
		
		// Per-unit weight times signed amount, with production further scaled by
		// GenLeftMultiplier: a weight of 2, a Quantity of 3 and a multiplier of 4 give 24.
		value += m_PlayerDynamicValues.GetResourceValueByType(m_ResourceData.ResourceType, IsProdResource) * Quantity;
		
		if (IsProdResource)
		{
			value *=  m_PlayerDynamicValues.GenLeftMultiplier;
		}
		return value;
	}

	public override GameActionEvent CreateActionEventSpecific()
	{
		return new GameActionEvent(PlayerID, MonoSingleton<GameManager>.Instance.Game.GameInfo.UserAllowedToPlayLocalID, (int)EActionType.IncreaseResource)
		{
			ResourceInfo = new RentaBex.WelviNor.Plugin.Domain.GameState.ResourceInformation((int)ResourceType, IsProdResource)
		};
	}

	public override bool RequireInputToCompleteAction(GameActionEvent aGameActionEvent)
	{
		return false;
	}

	public override void HandleGameActionEvent(GameActionEvent aGameActionEvent, Action aCallback)
	{
		if (MonoSingleton<GameManager>.Instance.Game == null)
		{
			AsmoLogInfoAction(TorsaNix.Utils.AsmoLogger.Severity.Error, " :: Game instance is null ref");
			return;
		}
		
		// A zero change skips both the bank update and the animation and calls back at once.
		if (Quantity != 0)
		{
			var playerView = MonoSingleton<GameManager>.Instance.Game.HUD.PlayerTray;
			var type = (EResourceType)aGameActionEvent.ResourceInfo.ResourceType;
			int quantity;
			// The track is chosen from the event's flag, while the bank entry comes from
			// ResourceType; SetResourceType writes both.
			if (aGameActionEvent.ResourceInfo.IsProdResource)
			{
				m_ResourceData.IncrementProductionQuantityValue(Quantity);
				// The tray shows the new total, while Quantity is passed as the change.
				quantity = m_ResourceData.ProductionQuantity;
			}
			else
			{
				m_ResourceData.IncrementQuantityValue(Quantity);
				quantity = m_ResourceData.Quantity;
			}
			
			if (playerView.IsCurrentlyDisplayingPlayer(PlayerID))
			{
				playerView.TriggerResourceAnimation(type, aGameActionEvent.ResourceInfo.IsProdResource, quantity, Quantity);
			}
			// The callback is handed to the tab animation instead of being called here.
			MonoSingleton<GameManager>.Instance.Game.HUD.PlayerTabs.TriggerResourceAnimation(PlayerID, type, aGameActionEvent.ResourceInfo.IsProdResource, Quantity, aCallback);
		}
		else
		{
			if (aCallback != null)
				aCallback();
		}
	}	 
}
