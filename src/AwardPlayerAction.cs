/*
 * Lets a player, human or AI, buy an award. EvaluateCanPlayActionSpecific checks planet progress,
 * open award slots and MegaCredit funds, and the AI value and cost methods score the purchase.
 * HandleGameActionEvent pays for it and records it. The price comes from AwardCosts, indexed by
 * how many awards are already bought, unless m_ForceCostToBuy holds a value other than -1; that
 * value replaces the price and also lifts the planet-progress requirement. Handling takes optional
 * heat first and then MegaCredits, records the purchase, raises OnAchievementPurchased, shifts the
 * AI weights toward the award's theme and runs the callback after any queued tween animations.
 */
using System.Collections.Generic;
using System;
using UnityEngine;
using LorvaTor;
using RentaBex.WelviNor.Game.Domain.GameState.Events;
using DG.Tweening;

public class AwardPlayerAction : PlayerAction
{
	/// <summary>
	/// Set once in the constructor and carried by the event from CreateActionEventSpecific, while
	/// HandleGameActionEvent reads the award back from that event rather than from this property.
	/// </summary>
	public EAwardType	AwardType { get; private set; }

	/// <summary>
	/// -1 means use the board's price table and enforce the planet-progress minimum; any other
	/// value, 0 included, is the price paid and skips that minimum.
	/// </summary>
	private int m_ForceCostToBuy;
	
	/// <summary>
	/// Static, so one subscription hears purchases from every AwardPlayerAction; it receives the
	/// award and the buyer's player ID.
	/// </summary>
	public static Action<EAwardType, int>	OnAchievementPurchased;
	
	public static void TriggerOnAchievementPurchased(EAwardType aType, int aPlayerID)
	{
		// The null check keeps a purchase with no subscribers from throwing.
		if(OnAchievementPurchased != null)
			OnAchievementPurchased(aType, aPlayerID);
	}
	
	public AwardPlayerAction(int aPlayerID, EAwardType aAwardType, int aForceCostToBuy = -1) : base(aPlayerID)
	{
		AwardType = aAwardType;
		m_ForceCostToBuy = aForceCostToBuy;
	}
	
	protected override bool EvaluateCanPlayActionSpecific()
	{
		//Skip if we do not have enough planet advancement
		if (m_ForceCostToBuy == -1 && MonoSingleton<GameManager>.Instance.Game.GameData.GetGlobalParameterCompletionPercentage() < m_PlayerDynamicValues.AwardMinimumGlobalParametersRequirement)
			return false;
		
		// An award already owned by anyone, or no remaining award slots, blocks the purchase
		// whatever the funds.
		if (IsPurchased() || MonoSingleton<GameManager>.Instance.Game.GameData.AwardsData.AvailableNumberOfAchievements() <= 0)
			return false;
		
		// Counts the set bits in the purchase mask to get the number of awards bought so far,
		// which is the price tier: with two bought, the price is AwardCosts[2].
		int purchaseAchievements = BitMaskHelper.GetBinaryValueAmount(MonoSingleton<GameManager>.Instance.Game.GameData.AwardsData.PurchasedAchievements);
		int cost = m_ForceCostToBuy == -1 ? MonoSingleton<GameManager>.Instance.DataSet.GetAchievementsDataInfo(MonoSingleton<GameManager>.Instance.Game.GameData.BoardData.BoardType).AwardCosts[purchaseAchievements] : m_ForceCostToBuy; 
		// Only MegaCredit stock is compared here, so heat that HandleGameActionEvent can accept as
		// part payment does not count toward this check.
		return cost <= m_PlayerBoardData.ResourceBank[EResourceType.MegaCredit].Quantity;
	}

	/// <summary>
	/// True when any non-null entry from GetAchievements has this AwardType as its first item,
	/// whatever its other items hold.
	/// </summary>
	private bool IsPurchased()
	{
		var awards = MonoSingleton<GameManager>.Instance.Game.GameData.AwardsData;
		var purchasedAwards = awards.GetAchievements();
		
		foreach (var award in purchasedAwards)
		{
			if (award != null && award.Item1 == AwardType)
			{
				return true;
			}
		}
		return false;
	}	
	
	/// <summary>
	/// Scores the purchase for the AI: a base of the first award's score times the victory point
	/// weight, plus urgency that grows with awards already sold, plus this player's lead in the
	/// award's metric times a theme weight.
	/// </summary>
	public override float EvaluateAIValueSpecific()
	{
		float value = MonoSingleton<GameManager>.Instance.DataSet.GetAchievementsDataInfo(MonoSingleton<GameManager>.Instance.Game.GameData.BoardData.BoardType).FirstAwardScoreValue * m_PlayerDynamicValues.VictoryPointValue;

		// Available slots count down from 3, so 3 minus them is the number sold: with 1 left, 2
		// are sold and 2 × AwardsPurchasedUrgency is added.
		int numberOfPurchasedAward = 3 - MonoSingleton<GameManager>.Instance.Game.GameData.AwardsData.AvailableNumberOfAchievements();
		value += numberOfPurchasedAward *  m_PlayerDynamicValues.AwardsPurchasedUrgency;
		
		// Maps each player's local ID to a progress figure for this award; production-based parts
		// are scaled by GenLeftMultiplier and truncated to int.
		Dictionary<int, int> playerPoints = new Dictionary<int, int>();
		List<int> playerLocalIDs = MonoSingleton<GameManager>.Instance.Game.GameInfo.GetPlayersLocalIDs();
		int ownedPoints;
		switch (AwardType)
		{
			case EAwardType.Banker:
				foreach (var id in playerLocalIDs)
				{
					playerPoints[id] = MonoSingleton<GameManager>.Instance.Game.GameData.GetPlayerBoardData(id).ResourceBank[EResourceType.MegaCredit].ProductionQuantity;
				}
				break;
			case EAwardType.Landlord:
				var boardData = MonoSingleton<GameManager>.Instance.Game.GameData.BoardData;
				foreach (var id in playerLocalIDs)
				{
					playerPoints[id] = boardData.GetPlacedTiles(id).Count;
				}
				break;
			case EAwardType.Miner:
				foreach (var id in playerLocalIDs)
				{
					var playerBoard = MonoSingleton<GameManager>.Instance.Game.GameData.GetPlayerBoardData(id);
					var steel = playerBoard.ResourceBank[EResourceType.Steel];
					var titanium = playerBoard.ResourceBank[EResourceType.Titanium];
					// Example: steel 3, titanium 2, steel production 2, titanium production 1 and
					// a multiplier of 1.5 give 3 + 2 + 3 + 1 = 9, because 1.5 truncates to 1.
					playerPoints[id] = steel.Quantity;
					playerPoints[id] += titanium.Quantity;
					playerPoints[id] += (int)(steel.ProductionQuantity * m_PlayerDynamicValues.GenLeftMultiplier);
					playerPoints[id] += (int)(titanium.ProductionQuantity * m_PlayerDynamicValues.GenLeftMultiplier);
				}
				break;
			case EAwardType.Scientist:
				foreach (var id in playerLocalIDs)
				{
					playerPoints[id] = MonoSingleton<GameManager>.Instance.Game.GameData.GetPlayerBoardData(id).TagBank.GetTagQuantity(ETagType.Science);
				}
				break;
			case EAwardType.Thermalist:
				foreach (var id in playerLocalIDs)
				{
					var playerBoard = MonoSingleton<GameManager>.Instance.Game.GameData.GetPlayerBoardData(id);
					var heat = playerBoard.ResourceBank[EResourceType.Heat];
					playerPoints[id] = heat.Quantity;
					playerPoints[id] += (int)(heat.ProductionQuantity * m_PlayerDynamicValues.GenLeftMultiplier);
					playerPoints[id] += (int)(playerBoard.ResourceBank[EResourceType.Energy].ProductionQuantity * m_PlayerDynamicValues.GenLeftMultiplier);
				}
				break;
			case EAwardType.Cultivator:
			case EAwardType.Magnate:
			case EAwardType.SpaceBaron:
			case EAwardType.Excentric:
			case EAwardType.Contractor:
			case EAwardType.Celebrity:
			case EAwardType.Industrialist:
			case EAwardType.DesertSettler:
			case EAwardType.EstateDealer:
			case EAwardType.Benefactor:
				foreach (var id in playerLocalIDs)
				{
					// These awards take the progress value from AchievementHandler, scaled by the
					// same multiplier.
					playerPoints[id] = (int)(AchievementHandler.GetPlayerAwardProgressValue(AwardType, id) * m_PlayerDynamicValues.GenLeftMultiplier);
				}
				break;
			// Unhandled awards give every player 0, so the lead below is 0 and the method returns
			// 0.
			default:
				Debug.Log("Missing AI code for " + AwardType);
				foreach (var id in playerLocalIDs)
				{
					playerPoints[id] = 0;
				}
				break;
		}
		
		ownedPoints = CalculatePlayerLeadAmount(playerPoints);
		
		// A tie or a deficit returns 0 and also drops the base value and urgency added above.
		if (ownedPoints <= 0)
			return 0;
		// Each point of lead is priced with the AI weight closest to the award's theme; Magnate
		// and DesertSettler count each point as 1.
		switch (AwardType)
		{
			case EAwardType.Banker:
				value += ownedPoints * m_PlayerDynamicValues.MegaCreditProdResourceValue;
				break;
			case EAwardType.Landlord:
				value += ownedPoints * (m_PlayerDynamicValues.CityTileBonus + m_PlayerDynamicValues.CityTagBonus);
				break;
			case EAwardType.Miner:
				value += ownedPoints * (m_PlayerDynamicValues.SteelResourceValue + m_PlayerDynamicValues.TitaniumResourceValue);
				break;
			case EAwardType.Scientist:
				value += ownedPoints * m_PlayerDynamicValues.ScienceTagBonus;
				break;
			case EAwardType.Thermalist:
				value += ownedPoints * m_PlayerDynamicValues.HeatResourceValue;
				break;
			case EAwardType.Cultivator:
				value += ownedPoints * m_PlayerDynamicValues.GreeneryTileBonus;
				break;
			case EAwardType.Magnate:
				value += ownedPoints;
				break;
			case EAwardType.SpaceBaron:
				value += ownedPoints * m_PlayerDynamicValues.SpaceTagBonus;
				break;
			case EAwardType.Excentric:
				// Excentric uses the mean of the three card-resource weights.
				value += ownedPoints * ((m_PlayerDynamicValues.FighterResourceValue + m_PlayerDynamicValues.AnimalResourceValue + m_PlayerDynamicValues.MicrobeResourceValue) / 3.0f);
				break;
			case EAwardType.Contractor:
				value += ownedPoints * m_PlayerDynamicValues.BuildingTagBonus;
				break;
			case EAwardType.Celebrity:
				value += ownedPoints * m_PlayerDynamicValues.CardDrawn;
				break;
			case EAwardType.Industrialist:
				value += ownedPoints * (m_PlayerDynamicValues.TitaniumResourceValue + m_PlayerDynamicValues.SteelResourceValue);
				break;
			case EAwardType.DesertSettler:
				value += ownedPoints;
				break;
			case EAwardType.EstateDealer:
				value += ownedPoints * (m_PlayerDynamicValues.MegaCreditResourceValue * 2);
				break;
			case EAwardType.Benefactor:
				value += ownedPoints * m_PlayerDynamicValues.TerraformingRatingValue;
				break;
			default:
				Debug.Log("Missing AI code for " + AwardType);
				value = 0;
				break;
		}
		return value;
	}

	/// <summary>
	/// PlayerID must be a key of aPlayerPoints. Returns the first negative gap to another player
	/// that it meets, so any deficit makes the result negative: own 5 against 3 and 7 gives -2.
	/// With no deficit it returns the gap to the last other entry visited, or 0 when this player is
	/// the only entry.
	/// </summary>
	private int CalculatePlayerLeadAmount(Dictionary<int, int> aPlayerPoints)
	{
		int ownedAmount = aPlayerPoints[PlayerID];
		int lead = 0;
		foreach (var item in aPlayerPoints)
		{
			if (item.Key != PlayerID)
			{
				lead = ownedAmount - item.Value;
				if (lead < 0)
					return lead;
			}
		}
		return lead;
	}
	
	/// <summary>
	/// Matches the affordability price: 0 when the award cannot be bought, otherwise the tier price
	/// or forced price times the AI's per-MegaCredit weight. Heat payment is not taken into
	/// account.
	/// </summary>
	protected override float EvaluateAICostSpecific()
	{
		if (IsPurchased() || MonoSingleton<GameManager>.Instance.Game.GameData.AwardsData.AvailableNumberOfAchievements() <= 0)
			return 0;
		
		int purchaseAchievements = BitMaskHelper.GetBinaryValueAmount(MonoSingleton<GameManager>.Instance.Game.GameData.AwardsData.PurchasedAchievements);
		int cost = m_ForceCostToBuy == -1 ? MonoSingleton<GameManager>.Instance.DataSet.GetAchievementsDataInfo(MonoSingleton<GameManager>.Instance.Game.GameData.BoardData.BoardType).AwardCosts[purchaseAchievements] : m_ForceCostToBuy;
		return cost * m_PlayerDynamicValues.GetResourceValueByType(EResourceType.MegaCredit);
	}
	
	public override GameActionEvent CreateActionEventSpecific()
	{
		var actionEvent = new GameActionEvent(PlayerID, MonoSingleton<GameManager>.Instance.Game.GameInfo.UserAllowedToPlayLocalID, (int)EActionType.Award);
		// Encodes the award as the Award category plus the award type as int;
		// HandleGameActionEvent casts it back to EAwardType.
		actionEvent.Achievement = new RentaBex.WelviNor.Plugin.Domain.GameState.AchievementEventParam((int)EAchievementCategory.Award, (int)AwardType);
		return actionEvent;
	}

	/// <summary>
	/// No further player input is requested; any heat payment is read from the event's
	/// ResourcesToSpend.
	/// </summary>
	public override bool RequireInputToCompleteAction(GameActionEvent aGameActionEvent)
	{
		return false;
	}
	
	public override void HandleGameActionEvent(GameActionEvent aGameActionEvent, Action aCallback)
	{
		AsmoLogInfoAction(TorsaNix.Utils.AsmoLogger.Severity.Info, "Unlock award");
		
		TM_Game game = MonoSingleton<GameManager>.Instance.Game;
		
		// The tier must be read before PurchaseAchievement below adds this award to the mask;
		// reading it afterwards would charge the next tier's price.
		int purchaseAchievements = BitMaskHelper.GetBinaryValueAmount(game.GameData.AwardsData.PurchasedAchievements);
		int cost = m_ForceCostToBuy == -1 ? MonoSingleton<GameManager>.Instance.DataSet.GetAchievementsDataInfo(MonoSingleton<GameManager>.Instance.Game.GameData.BoardData.BoardType).AwardCosts[purchaseAchievements] : m_ForceCostToBuy;
		Sequence actionSequence = null;
		// No sequence is created while reloading, so the bank changes still happen but no
		// animation is queued and the callback runs at once.
		if (!game.GameFlow.IsReloadingGame)
			actionSequence = DOTween.Sequence();
		
		TM_PlayerBoardData playerData = game.GameData.GetPlayerBoardData(aGameActionEvent.PlayerLocalID);

		if (aGameActionEvent.ResourcesToSpend.Count > 0)
		{
			int heatSpend = aGameActionEvent.GetResourceToSpend(EResourceType.Heat);
			
			// Each heat unit takes HeatToMegaCredit off the MegaCredit price: with a cost of 8, 2
			// heat and a rate of 2, 4 MegaCredits remain to pay.
			if (heatSpend > 0)
				cost -= heatSpend * MonoSingleton<GameManager>.Instance.DataSet.ConversionDataSet.HeatToMegaCredit;	
			
			var heat = playerData.ResourceBank[EResourceType.Heat];
			// Runs even when heatSpend is 0, which leaves the bank unchanged.
			heat.IncrementQuantityValue(-heatSpend);
			
			if(actionSequence != null && heatSpend > 0)
			{
				// The tray animation plays only while the tray shows this player; the tab
				// animation plays in either case.
				if (MonoSingleton<GameManager>.Instance.Game.HUD.PlayerTray.IsCurrentlyDisplayingPlayer(PlayerID))
				{
					actionSequence.Append(game.HUD.PlayerTray.GetResourceAnimationSequence(EResourceType.Heat, false, heat.Quantity, -heatSpend));
				}						
				actionSequence.Append(MonoSingleton<GameManager>.Instance.Game.HUD.PlayerTabs.GetResourceQuantityChangeSequence(PlayerID, EResourceType.Heat, false, -heatSpend));						
			}
		}
			

		var megaCredit = playerData.ResourceBank[EResourceType.MegaCredit];
		// Deducted after the heat reduction, so the MegaCredit animation below shows the reduced
		// amount.
		megaCredit.IncrementQuantityValue(-cost);
		
		// Only apply animation if needed (we might substract '0' when it costs nothing
		if (cost != 0 || (m_ForceCostToBuy != -1 && m_ForceCostToBuy != 0))
		{
			if(actionSequence != null)
			{
				if (MonoSingleton<GameManager>.Instance.Game.HUD.PlayerTray.IsCurrentlyDisplayingPlayer(PlayerID))
				{
					actionSequence.Append(game.HUD.PlayerTray.GetResourceAnimationSequenceLong(EResourceType.MegaCredit, false, megaCredit.Quantity, -cost));
				}						
				actionSequence.Append(MonoSingleton<GameManager>.Instance.Game.HUD.PlayerTabs.GetResourceQuantityChangeSequence(PlayerID, EResourceType.MegaCredit, false, -cost));						
			}
		}
		
		// Recorded under the award type and player carried by the event, after payment, so the
		// tier index above still used the old count.
		game.GameData.AwardsData.PurchaseAchievement((EAwardType)aGameActionEvent.Achievement.AchievementType, aGameActionEvent.PlayerLocalID);

		// Raised after PurchaseAchievement, once the award is recorded.
		TriggerOnAchievementPurchased((EAwardType)aGameActionEvent.Achievement.AchievementType, aGameActionEvent.PlayerLocalID);
		
		// After a purchase, AI weights shift by +2 toward the award's theme so later choices push
		// the lead further. Agents at no AI level (None) are left unchanged.
		if (game.GameInfo.GetPlayerWithLocalId(PlayerID).AIAgent.AILevel != EAILevel.None)
		{
			// The bonuses go into m_PlayerDynamicValues, which the evaluation methods read, so the
			// shift outlasts this call.
			switch ((EAwardType)aGameActionEvent.Achievement.AchievementType)
			{
				case EAwardType.Banker:
					m_PlayerDynamicValues.MegaCreditProdResourceValue += 2;
					break;
				case EAwardType.Landlord:
				case EAwardType.DesertSettler:
				case EAwardType.EstateDealer:
					m_PlayerDynamicValues.CityTileBonus += 2;
					m_PlayerDynamicValues.GreeneryTileBonus += 2;
					m_PlayerDynamicValues.IndustrialCenterTileBonus += 2;
					m_PlayerDynamicValues.EcologicalZoneTileBonus += 2;
					m_PlayerDynamicValues.LavaFlowsTileBonus += 2;
					m_PlayerDynamicValues.MiningAreaTileBonus += 2;
					m_PlayerDynamicValues.MoholeAreaTileBonus += 2;
					m_PlayerDynamicValues.NaturalPreserveTileBonus += 2;
					m_PlayerDynamicValues.NuclearZoneTileBonus += 2;
					m_PlayerDynamicValues.CapitalTileBonus += 2;
					m_PlayerDynamicValues.CommercialDistrictTileBonus += 2;
				
					// Landlord only raises tile bonuses; DesertSettler and EstateDealer also lower
					// DiscountSpaceEventTag by 2.
					if ((EAwardType)aGameActionEvent.Achievement.AchievementType != EAwardType.Landlord)
						m_PlayerDynamicValues.DiscountSpaceEventTag -= 2;
					break;
				case EAwardType.Miner:
					m_PlayerDynamicValues.SteelResourceValue += 2;
					m_PlayerDynamicValues.TitaniumResourceValue += 2;
					m_PlayerDynamicValues.SteelProdResourceValue += 2;
					m_PlayerDynamicValues.TitaniumProdResourceValue += 2;
					break;
				case EAwardType.Scientist:
					m_PlayerDynamicValues.ScienceTagBonus += 2;
					break;
				case EAwardType.Thermalist:
					m_PlayerDynamicValues.HeatResourceValue += 2;
					m_PlayerDynamicValues.HeatProdResourceValue += 2;
					m_PlayerDynamicValues.EnergyProdResourceValue += 2;
					break;
				case EAwardType.Cultivator:
					m_PlayerDynamicValues.GreeneryTileBonus += 2;
					m_PlayerDynamicValues.PlantResourceValue += 2;
					break;
				case EAwardType.Magnate:
					m_PlayerDynamicValues.CardDrawn += 2;
					m_PlayerDynamicValues.FreeCardValue += 2;
					break;
				case EAwardType.SpaceBaron:
					m_PlayerDynamicValues.DiscountSpaceTag += 2;
					m_PlayerDynamicValues.SpaceTagBonus += 2;
					m_PlayerDynamicValues.DiscountSpaceEventTag -= 2;
					break;
				case EAwardType.Excentric:
					m_PlayerDynamicValues.MicrobeResourceValue += 2;
					m_PlayerDynamicValues.FighterResourceValue += 2;
					m_PlayerDynamicValues.AnimalResourceValue += 2;
					break;
				case EAwardType.Contractor:
					m_PlayerDynamicValues.BuildingTagBonus += 2;
					m_PlayerDynamicValues.DiscountBuildingTag += 2;
					break;
				case EAwardType.Celebrity:
					m_PlayerDynamicValues.DiscountAllCards += 2;
					m_PlayerDynamicValues.DiscountSpaceEventTag -= 2;
					break;
				case EAwardType.Industrialist:
					m_PlayerDynamicValues.SteelResourceValue += 2;
					m_PlayerDynamicValues.EnergyResourceValue += 2;
					m_PlayerDynamicValues.SteelProdResourceValue += 2;
					m_PlayerDynamicValues.EnergyProdResourceValue += 2;
					break;
				case EAwardType.Benefactor:
					m_PlayerDynamicValues.IncreaseOxygenBonus += 2;
					m_PlayerDynamicValues.IncreaseOceanLevelBonus += 2;
					m_PlayerDynamicValues.IncreaseTemperatureBonus += 2;
					break;
				default:
					// Unlisted awards leave the weights unchanged and are only logged.
					Debug.Log("Missing AI code for " + AwardType);
					break;
			}
		}
		
		// The callback is appended to the end of the sequence, so the caller resumes only after
		// the heat and MegaCredit animations finish.
		if (actionSequence != null)
			actionSequence.AppendCallback(() =>
			{
				if (aCallback != null)
					aCallback();
			});
		else
			if (aCallback != null)
				aCallback();
	}
	
	public override string GetPlayerLogString(GameActionEvent aActionEvent)
	{
		// Uses the award type from the event, not AwardType, so the log names the award recorded
		// by the purchase.
		return AchievementUtility.GetAwardLocalizedName((EAwardType)aActionEvent.Achievement.AchievementType) + " (" + AchievementUtility.GetAwardLogLocalizedName() + ")";
	}
	
	public override string GetActionNameInfo()
	{
		return "(" + ActionID +") Award Action: " + AwardType.ToString();
	}
}
