/*
 * Plays a card from a player's hand and scores it for the AI. The constructor turns the card's
 * data into child actions, blue actions, passive effects and deferred victory-point effects. The
 * AI uses EvaluateCanPlayActionSpecific, EvaluateAICostSpecific and EvaluateAIPoints to judge the
 * card, and the cost step also fills the action event's ResourcesToSpend. When the card is played,
 * HandleGameActionEvent may first show the card on screen. HandleGameActionEventAfterCardShown
 * then pays for it, registers its tags, actions and passives, and raises the static card-played
 * events. The caller's callback runs at the end of a DOTween sequence, after the payment and
 * victory-point animations.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using RentaBex.WelviNor.Game.Domain;
using RentaBex.WelviNor.Game.Domain.GameState.Events;
using TorsaNix.Utils;
using DG.Tweening;
using LorvaTor;
using LorvaTor.AchievementModule;
using LorvaTor.Localization;
using UnityEngine;

public class CardPlayerAction : PlayerAction
{
	//--------------------------------------------------
	// Events
	//--------------------------------------------------
	public static Action<int, int> OnEventCardPlayed;
	/// <summary>
	/// Raised for every card that reaches the end of a successful play, after it has been
	/// registered on the player board.
	/// </summary>
	public static event Action<CardPlayedArgs> OnCardPlayed;
	public static GameActionEvent CurrentGameActionEvent;
	/// <summary>
	/// Invokes OnEventCardPlayed only when it has a subscriber, so a play with no listeners does
	/// nothing here.
	/// </summary>
	private static void TriggerOnEventCardPlayed(int aPlayerID, int aCardID)
	{
		if (OnEventCardPlayed != null)
		{
			OnEventCardPlayed(aPlayerID, aCardID);
		}
	}

	/// <summary>
	/// Invokes OnCardPlayed, returning early when no handler is attached.
	/// </summary>
	private static void TriggerOnCardPlayed(CardPlayedArgs aArgs)
	{
		if (OnCardPlayed == null)
		{
			return;
		}
		OnCardPlayed(aArgs);
	}

	/// <summary>
	/// The blue player actions possessed by the card.
	/// </summary>
	public List<BlueCardPlayerAction> BluePlayerActions
	{
		get { return m_BluePlayerActions; }
	}

	/// <summary>
	/// Passive effects built from the card; filled only for blue cards, and added to the player's
	/// passive bank when the card is played.
	/// </summary>
	public List<PlayerPassiveEffect> PassiveEffects
	{
		get { return m_PassiveEffects; }
	}

	/// <summary>
	/// Set once in the constructor, from the prelude data set or the regular card data set.
	/// </summary>
	public TM_CardData CardData { get; private set; }

	private List<BlueCardPlayerAction> m_BluePlayerActions = new List<BlueCardPlayerAction>();
	private List<PlayerPassiveEffect> m_PassiveEffects = new List<PlayerPassiveEffect>();
	/// <summary>
	/// Victory-point effects whose kind is not Static; they are not children and are used only by
	/// EvaluateAIPoints for scoring.
	/// </summary>
	private List<IncreaseVictoryPointEffect> m_VPEffects = new List<IncreaseVictoryPointEffect>();

	/// <summary>
	/// aIsPreludeCard picks which data set the card ID is looked up in, so the same ID can mean
	/// different cards in the two sets.
	/// </summary>
	public CardPlayerAction(int aPlayerID, int aCardID, bool aIsPreludeCard = false) : base(aPlayerID)
	{
		if (aIsPreludeCard)
		{
			CardData = MonoSingleton<GameManager>.Instance.DataSet.PreludePhaseCardDataSet.GetCardById(aCardID);
		}
		else
		{
			CardData = MonoSingleton<GameManager>.Instance.DataSet.CardDataSet.GetCardById(aCardID);
		}
		PlayerActionCreationArgs playerActionCreationArgs = new PlayerActionCreationArgs
		{
			PlayerID = aPlayerID,
			CardID = aCardID
		};
		// Only non-blue card actions become children here, each keeping its data priority; blue
		// actions are wrapped separately by CreateBluePlayerActionsAndPassives. A factory result
		// of null is skipped.
		foreach (TM_CardAction tm_CardAction in CardData.Actions)
		{
			if (!tm_CardAction.IsBluePlayerAction)
			{
				PlayerAction playerAction = tm_CardAction.CreatePlayerAction(playerActionCreationArgs);
				if (playerAction != null)
				{
					playerAction.ActionPriority = tm_CardAction.ActionPriority;
					AddChildAction(playerAction);
				}
			}
		}
		// Immediate effects become children the same way, so one card can have both actions and
		// effects as children.
		using (List<TM_CardEffect>.Enumerator enumerator2 = CardData.ImmediateEffects.GetEnumerator())
		{
			while (enumerator2.MoveNext())
			{
				TM_CardEffect tm_CardEffect = enumerator2.Current;
				PlayerAction playerAction2 = tm_CardEffect.CreatePlayerAction(playerActionCreationArgs);
				if (playerAction2 != null)
				{
					playerAction2.ActionPriority = tm_CardEffect.ActionPriority;
					AddChildAction(playerAction2);
				}
			}
		}
		// Runs after all children are added, so every mandatory ocean placement from either list
		// becomes optional and cannot block play in EvaluateCanPlayActionSpecific.
		SetChildOceanPlacementNonMandatory();
		if (CardData.VictoryPointEffect != null)
		{
			// A Static victory-point effect becomes a child action; every other kind is kept in
			// m_VPEffects for AI scoring.
			if (CardData.VictoryPointEffect.VPEffect == ECardVPEffect.Static)
			{
				PlayerAction playerAction3 = CardData.VictoryPointEffect.CreatePlayerAction(playerActionCreationArgs);
				AddChildAction(playerAction3);
			}
			else
			{
				m_VPEffects.Add(CardData.VictoryPointEffect);
			}
		}
		if (CardData.OverridingRequirements != null)
		{
			OverridingRequirements = CardData.OverridingRequirements;
		}
		CreateBluePlayerActionsAndPassives();
	}

	/// <summary>
	/// Does nothing for non-blue cards. One BlueCardPlayerAction covers all of the card's blue
	/// actions, and it is created only if at least one exists. Every passive effect is created with
	/// the same player and card IDs.
	/// </summary>
	private void CreateBluePlayerActionsAndPassives()
	{
		if (CardData.Color == ECardColor.Blue)
		{
			if (CardData.Actions.Exists((TM_CardAction ca) => ca.IsBluePlayerAction))
			{
				m_BluePlayerActions.Add(new BlueCardPlayerAction(PlayerID, CardData.CardId));
			}
			PlayerActionCreationArgs playerActionCreationArgs = new PlayerActionCreationArgs
			{
				PlayerID = PlayerID,
				CardID = CardData.CardId
			};
			using (List<TM_CardEffect>.Enumerator enumerator = CardData.PassiveEffects.GetEnumerator())
			{
				while (enumerator.MoveNext())
				{
					TM_CardEffect tm_CardEffect = enumerator.Current;
					m_PassiveEffects.Add(tm_CardEffect.CreatePassiveEffect(playerActionCreationArgs));
				}
			}
		}
	}

	/// <summary>
	/// Builds the log text as the localized card name followed by a colour label in parentheses,
	/// for example "Name (label)". Colours not handled by the switch give empty parentheses.
	/// </summary>
	public override string GetPlayerLogString(GameActionEvent aActionEvent)
	{
		string text = "";
		switch (CardData.Color)
		{
			case ECardColor.Red:
				text += LocalizationInterface.GetLocalizedText("Log/RedCard");
				break;
			case ECardColor.Blue:
				text += LocalizationInterface.GetLocalizedText("Log/BlueCard");
				break;
			case ECardColor.Green:
				text += LocalizationInterface.GetLocalizedText("Log/GreenCard");
				break;
			case ECardColor.Pink:
				text += LocalizationInterface.GetLocalizedText("Log/PinkCard");
				break;
		}
		return LocalizationInterface.GetLocalizedText(CardData.GetLocalizedName(false)) + " (" + text + ")";
	}

	/// <summary>
	/// The score starts as value per unit of cost. Max(1, cost) keeps a free or negative-cost card
	/// from dividing by zero or a negative. For example, value 16 with cost 8 gives 2, and value 16
	/// with cost 0 gives 16. Blue actions, passives and deferred victory points are added on top.
	/// </summary>
	protected override float EvaluateAIPoints()
	{
		float num = GetAIValue() / Mathf.Max(1f, GetAICost());
		foreach (BlueCardPlayerAction blueCardPlayerAction in m_BluePlayerActions)
		{
			// Blue action points are weighted by GenLeftMultiplier, as the deferred victory points
			// are below.
			num += blueCardPlayerAction.GetAIPoints() * m_PlayerDynamicValues.GenLeftMultiplier;
		}
		foreach (PlayerPassiveEffect playerPassiveEffect in m_PassiveEffects)
		{
			num += playerPassiveEffect.GetPassiveEffectPointsValue();
		}
		foreach (IncreaseVictoryPointEffect increaseVictoryPointEffect in m_VPEffects)
		{
			switch (increaseVictoryPointEffect.VPEffect)
			{
				// Points per tag are scaled by VictoryPointValue and GenLeftMultiplier, the same
				// way as the tile and card-resource cases.
				case ECardVPEffect.ByTag:
					num += m_PlayerDynamicValues.VictoryPointValue * (increaseVictoryPointEffect.Value / increaseVictoryPointEffect.TagAmount) * m_PlayerDynamicValues.GenLeftMultiplier;
					break;
				case ECardVPEffect.ByTileType:
					num += m_PlayerDynamicValues.VictoryPointValue * (increaseVictoryPointEffect.Value / increaseVictoryPointEffect.TileAmount) * m_PlayerDynamicValues.GenLeftMultiplier;
					break;
				// Points from resources on the card count only if the card's own blue conversion
				// action can be played. flag stays true when no blue conversion adds the matching
				// resource type.
				case ECardVPEffect.ByCardResource:
					{
						bool flag = true;
						foreach (BlueCardPlayerAction blueCardPlayerAction2 in m_BluePlayerActions)
						{
							foreach (PlayerAction playerAction in blueCardPlayerAction2.ChildActions.Where((PlayerAction x) => x is ConvertResourcePlayerAction))
							{
								foreach (PlayerAction playerAction2 in playerAction.ChildActions.Where((PlayerAction x) => x is AddResourceToCardPlayerAction))
								{
									if ((playerAction2 as AddResourceToCardPlayerAction).m_ResourceType == increaseVictoryPointEffect.ResourceType)
									{
										flag = playerAction.CanPlayAction(false);
									}
								}
							}
						}
						if (flag)
						{
							num += m_PlayerDynamicValues.VictoryPointValue * (increaseVictoryPointEffect.Value / increaseVictoryPointEffect.CardResourceAmount) * m_PlayerDynamicValues.GenLeftMultiplier;
						}
						break;
					}
				// Capital and commercial-district effects use Value directly, with no divisor.
				case ECardVPEffect.ByCapital:
				case ECardVPEffect.ByCommercialDistrict:
					num += m_PlayerDynamicValues.VictoryPointValue * increaseVictoryPointEffect.Value * m_PlayerDynamicValues.GenLeftMultiplier;
					break;
			}
		}
		// Any card whose victory-point effect has a positive Value gets an extra bonus, expressed
		// in megacredit terms through the dynamic values.
		if (CardData.VictoryPointEffect != null && CardData.VictoryPointEffect.Value > 0)
		{
			num += m_PlayerDynamicValues.NonNegativeVictoryPointsIcon * m_PlayerDynamicValues.NonNegativeVictoryPointIconGainInMC * m_PlayerDynamicValues.MegaCreditResourceValue;
		}
		return num;
	}

	/// <summary>
	/// Checks run in this order: prelude cards pass at once, AI agents are barred from two specific
	/// card IDs, then any mandatory child that cannot be played blocks the card, and finally cost
	/// and requirements are checked.
	/// </summary>
	protected override bool EvaluateCanPlayActionSpecific()
	{
		if (CardData.IsPreludeCard)
		{
			return true;
		}
		if (MonoSingleton<GameManager>.Instance.Game.GameInfo.GetPlayerWithLocalId(PlayerID).Agent is TM_AIAgent && (CardData.CardId == 185 || CardData.CardId == 73))
		{
			return false;
		}
		foreach (PlayerAction playerAction in ChildActions)
		{
			if (!playerAction.CanPlayAction(false) && playerAction.IsMandatory)
			{
				return false;
			}
		}
		return IsPlayerAbleToPurchaseCard() && AreCardsRequirementsMet();
	}

	/// <summary>
	/// Prelude cards cost nothing. For other cards, each alternative payment lowers the megacredit
	/// cost and is recorded in the action event, so the same split is spent later by PayForAction.
	/// The order is titanium, then steel, then microbes, then heat; each step works from the cost
	/// left after the earlier ones.
	/// </summary>
	protected override float EvaluateAICostSpecific()
	{
		if (CardData.IsPreludeCard)
		{
			return 0f;
		}
		TM_Game game = MonoSingleton<GameManager>.Instance.Game;
		GameActionEvent actionEvent = GetActionEvent();
		int num = ActionCostEvaluator.GetCardCost(PlayerID, CardData.CardId);
		int num2 = 0;
		if (CardData.Tags.Contains(ETagType.Space))
		{
			// Example: with cost 20 and a titanium rate of 3, the AI wants 20 / 3 = 6, capped at
			// the amount it may spend, say 4. The cost then drops by whatever
			// GetPlayerResourceToMegaCreditValue gives for 4 titanium.
			num2 = GetAIConvertedResourceAmount(EResourceType.Titanium, num);
			num -= game.GetPlayerResourceToMegaCreditValue(PlayerID, EResourceType.Titanium, num2);
			if (num2 != 0)
			{
				// The recorded amount is what PayForAction reads through GetResourceToSpend when
				// the card is actually paid for.
				actionEvent.ResourcesToSpend.AddOrUpdate(EResourceType.Titanium, false, num2);
			}
		}
		if (CardData.Tags.Contains(ETagType.Building))
		{
			num2 = GetAIConvertedResourceAmount(EResourceType.Steel, num);
			num -= game.GetPlayerResourceToMegaCreditValue(PlayerID, EResourceType.Steel, num2);
			if (num2 != 0)
			{
				actionEvent.ResourcesToSpend.AddOrUpdate(EResourceType.Steel, false, num2);
			}
		}
		if (CardData.Tags.Contains(ETagType.Plant))
		{
			num2 = GetAIConvertedResourceAmount(EResourceType.Microbe, num);
			num -= game.GetPlayerResourceToMegaCreditValue(PlayerID, EResourceType.Microbe, num2);
			if (num2 != 0)
			{
				actionEvent.ResourcesToSpend.AddOrUpdate(EResourceType.Microbe, false, num2);
			}
		}
		if (m_PlayerBoardData.PassiveValues.CanPayWithHeat)
		{
			num2 = GetAIConvertedResourceAmount(EResourceType.Heat, num);
			num -= game.GetPlayerResourceToMegaCreditValue(PlayerID, EResourceType.Heat, num2);
			if (num2 != 0)
			{
				actionEvent.ResourcesToSpend.AddOrUpdate(EResourceType.Heat, false, num2);
			}
		}
		return num;
	}

	/// <summary>
	/// The amount spent is the smaller of what the player may spend and what the AI considers
	/// optimal.
	/// </summary>
	private int GetAIConvertedResourceAmount(EResourceType aResourceType, int aCost)
	{
		int maximumAllowedAmount = GetMaximumAllowedAmount(aResourceType);
		int aiOptimalAmountToSpendForReduction = GetAIOptimalAmountToSpendForReduction(aCost, aResourceType);
		return Math.Min(maximumAllowedAmount, aiOptimalAmountToSpendForReduction);
	}

	/// <summary>
	/// The rate is the base megacredit conversion plus the player's passive bonus for that
	/// resource. Integer division means cost 20 at rate 3 gives 6 units, so the cost is not
	/// overshot. AI levels other than Easy, Mid and Hard spend none of the resource.
	/// </summary>
	private int GetAIOptimalAmountToSpendForReduction(int aCardCost, EResourceType aResourceType)
	{
		int num = MonoSingleton<GameManager>.Instance.DataSet.ConversionDataSet.GetMegaCreditConversionByResourceType(aResourceType);
		num += m_PlayerPassiveValues.GetResourceBonusValue(aResourceType);
		EAILevel aiLevel = (MonoSingleton<GameManager>.Instance.Game.GameInfo.GetPlayerWithLocalId(PlayerID).PlayingAgent as TM_AIAgent).AILevel;
		if (aiLevel == EAILevel.Easy || aiLevel == EAILevel.Mid || aiLevel == EAILevel.Hard)
		{
			return aCardCost / num;
		}
		return 0;
	}

	/// <summary>
	/// Value is the sum of the player's dynamic bonus for each tag on the card, so a card with a
	/// repeated tag counts that tag's bonus twice.
	/// </summary>
	public override float EvaluateAIValueSpecific()
	{
		float num = 0f;
		foreach (ETagType aTag in CardData.Tags)
		{
			num += m_PlayerDynamicValues.GetBonusByTagType(aTag);
		}
		return num;
	}

	/// <summary>
	/// Wild tags are refilled before the checks, so each evaluation starts from the full temporary
	/// wild-tag count. Otherwise a previous evaluation could leave fewer for these requirements.
	/// The first failing requirement returns false, and a card with no requirements passes.
	/// </summary>
	private bool AreCardsRequirementsMet()
	{
		m_PlayerBoardData.TagBank.RefillTemporaryNumberOfWildTagsRemaining();
		foreach (TM_CardRequirement tm_CardRequirement in CardData.Requirements)
		{
			if (!tm_CardRequirement.IsValid())
			{
				return false;
			}
		}
		return true;
	}

	/// <summary>
	/// Subtracts held megacredits from the cost, then any allowed steel, titanium, heat and microbe
	/// value in that order. The card is affordable when nothing is left. For example, cost 15 with
	/// 10 megacredits leaves 5 for a building card's steel to cover. Heat is applied whenever the
	/// player can pay with it, whether or not a shortfall is left at that point.
	/// </summary>
	private bool IsPlayerAbleToPurchaseCard()
	{
		int num = ActionCostEvaluator.GetCardCost(PlayerID, CardData.CardId);
		TM_PlayerProductionResourceData tm_PlayerProductionResourceData = m_PlayerBoardData.ResourceBank[EResourceType.MegaCredit];
		num -= tm_PlayerProductionResourceData.Quantity;
		if (num > 0)
		{
			TM_Game game = MonoSingleton<GameManager>.Instance.Game;
			int num2 = 0;
			if (CardData.Tags.Contains(ETagType.Building))
			{
				num2 = GetMaximumAllowedAmount(EResourceType.Steel);
				num -= game.GetPlayerResourceToMegaCreditValue(PlayerID, EResourceType.Steel, num2);
			}
			if (num > 0 && CardData.Tags.Contains(ETagType.Space))
			{
				num2 = GetMaximumAllowedAmount(EResourceType.Titanium);
				num -= game.GetPlayerResourceToMegaCreditValue(PlayerID, EResourceType.Titanium, num2);
			}
			if (m_PlayerBoardData.PassiveValues.CanPayWithHeat)
			{
				num2 = GetMaximumAllowedAmount(EResourceType.Heat);
				num -= game.GetPlayerResourceToMegaCreditValue(PlayerID, EResourceType.Heat, num2);
			}
			if (num > 0 && CardData.Tags.Contains(ETagType.Plant))
			{
				num2 = GetMaximumAllowedAmount(EResourceType.Microbe);
				num -= game.GetPlayerResourceToMegaCreditValue(PlayerID, EResourceType.Microbe, num2);
			}
		}
		return num <= 0;
	}

	/// <summary>
	/// Microbes can be spent only from those stored on the card with ID CardIDOfPsychrophiles
	/// (Item2 of its entry), and none if the player has no such entry. Other resources use an entry
	/// in ExtraResourcesAllowedToSpend for the non-production resource if one exists, and otherwise
	/// the full bank quantity.
	/// </summary>
	private int GetMaximumAllowedAmount(EResourceType aResourceType)
	{
		if (aResourceType == EResourceType.Microbe)
		{
			if (m_PlayerBoardData.ResourcesOnCards.ContainsKey(TM_PlayerBoardData.CardIDOfPsychrophiles))
			{
				return m_PlayerBoardData.ResourcesOnCards[TM_PlayerBoardData.CardIDOfPsychrophiles].Item2;
			}
			return 0;
		}
		KeyValuePair<TM_ResourceData, int> keyValuePair = ExtraResourcesAllowedToSpend.SingleOrDefault((KeyValuePair<TM_ResourceData, int> r) => r.Key.ResourceType == aResourceType && !r.Key.IsProduction);
		// SingleOrDefault gives a default pair with a null Key when nothing matches, which is what
		// this check detects.
		if (keyValuePair.Key != null)
		{
			return ExtraResourcesAllowedToSpend[keyValuePair.Key];
		}
		return m_PlayerBoardData.ResourceBank[aResourceType].Quantity;
	}

	/// <summary>
	/// Cost and income both come from the player's passive effect bank for this action, so passive
	/// effects decide both values.
	/// </summary>
	protected override Dictionary<TM_ResourceData, int> EvaluateResourcesCost()
	{
		return MonoSingleton<GameManager>.Instance.Game.GameData.GetPlayerBoardData(PlayerID).PassiveEffectBank.GetResourcesForAction(this);
	}

	public override Dictionary<TM_ResourceData, int> GetResourcesIncome()
	{
		return MonoSingleton<GameManager>.Instance.Game.GameData.GetPlayerBoardData(PlayerID).PassiveEffectBank.GetResourcesForAction(this);
	}

	/// <summary>
	/// The event records the played card in Cards. It is created for the player now allowed to
	/// play.
	/// </summary>
	public override GameActionEvent CreateActionEventSpecific()
	{
		return new GameActionEvent(PlayerID, MonoSingleton<GameManager>.Instance.Game.GameInfo.UserAllowedToPlayLocalID, 5)
		{
			Cards = new List<int>
			{
				CardData.CardId
			}
		};
	}

	/// <summary>
	/// Playing the card itself needs no further user input.
	/// </summary>
	public override bool RequireInputToCompleteAction(GameActionEvent aGameActionEvent)
	{
		return false;
	}

	/// <summary>
	/// The card may be shown on screen before it resolves, so the rest of the play runs as a
	/// callback once that display finishes.
	/// </summary>
	public override void HandleGameActionEvent(GameActionEvent aGameActionEvent, Action aCallback)
	{
		AsmoLogInfoAction(AsmoLogger.Severity.Info, $"Player {aGameActionEvent.PlayerLocalID} plays the card {CardData.CardId}");
		TM_PlayerBoardData playerBoard = MonoSingleton<GameManager>.Instance.Game.GameData.GetPlayerBoardData(aGameActionEvent.PlayerLocalID);
		Action callback = delegate
			{
				HandleGameActionEventAfterCardShown(aGameActionEvent, aCallback);
			};
		ShowPlayerCardOnScreen(playerBoard, CardData, callback);
	}

	/// <summary>
	/// Order matters here. The card is removed from hand before payment, and payment happens before
	/// temporary discounts are reset, so those discounts apply only to this card. Blue actions and
	/// passives are registered before the card-played events fire, so listeners see the updated
	/// board.
	/// </summary>
	private void HandleGameActionEventAfterCardShown(GameActionEvent aGameActionEvent, Action aCallback)
	{
		TM_Game game = MonoSingleton<GameManager>.Instance.Game;
		TM_PlayerBoardData playerBoard = game.GameData.GetPlayerBoardData(aGameActionEvent.PlayerLocalID);
		Sequence aSequence = DOTween.Sequence();
		// A card that can hold resources gets an entry starting at 0, which lets the AI and
		// payment code find it later.
		if (CardData.CanHoldResource)
		{
			playerBoard.AddResourceToCard(CardData.CardId, CardData.HeldResource, 0);
		}
		// A negative result means the card was not in hand. The action stops without paying but
		// still calls the callback, so the game flow continues.
		if ((CardData.IsPreludeCard ? playerBoard.RemovePreludeCardFromHand(CardData.CardId) : playerBoard.RemoveCardFromHand(CardData.CardId)) < 0)
		{
			AsmoLogInfoAction(AsmoLogger.Severity.Info, "Card could not be removed: " + CardData.CardId + ", skipping action");
			if (aCallback != null)
			{
				aCallback();
			}
			return;
		}
		HUDScreen hud = game.HUD;
		TM_Player playerWithLocalId = game.GameInfo.GetPlayerWithLocalId(PlayerID);
		// Prelude cards are played without paying.
		if (!CardData.IsPreludeCard)
		{
			PayForAction(aGameActionEvent, CardData.CardId, playerBoard.ResourceBank, aSequence, hud.PlayerTray, hud.PlayerTabs, playerWithLocalId);
		}
		// A card already used by any player is only logged as an error, and play continues.
		foreach (KeyValuePair<int, TM_PlayerBoardData> keyValuePair in game.GameData.PlayerBoardData)
		{
			if (keyValuePair.Value.UsedCards.Contains(CardData.CardId))
			{
				TorsaNix.Utils.AsmoLogger.Error("PlayCardAction", "Card seems to have already been played", null);
			}
		}
		playerBoard.AddCardToUsedCards(CardData.CardId);
		playerBoard.TagBank.AddTagsBasedOnCard(CardData);
		foreach (BlueCardPlayerAction blueCardPlayerAction in m_BluePlayerActions)
		{
			playerBoard.PlayerActionBank.AddAction(blueCardPlayerAction, PlayerActionBank.EPlayerActionCategory.AvailableActions);
		}
		// Each passive effect is added to the bank first and then initialized.
		foreach (PlayerPassiveEffect playerPassiveEffect in m_PassiveEffects)
		{
			playerBoard.PassiveEffectBank.AddPassiveEffect(playerPassiveEffect);
			playerPassiveEffect.Initialize();
		}
		playerBoard.CardPlayerActionHistory.Add(this);
		hud.PlayerTabs.UpdatePlayer(aGameActionEvent.PlayerLocalID);
		if (CardData.Tags.Exists((ETagType t) => t == ETagType.Event))
		{
			TriggerOnEventCardPlayed(aGameActionEvent.PlayerLocalID, CardData.CardId);
		}
		TriggerOnCardPlayed(new CardPlayedArgs
		{
			PlayerID = PlayerID,
			CardData = CardData
		});
		playerBoard.PassiveValues.ResetTemporaryCardDiscount();
		playerBoard.PassiveValues.ResetTemporaryGlobalParameterDiscount();
		playerBoard.PassiveValues.ResetTemporaryIgnoringGlobalParameterRequirements();
		// The effect is stored on the victory-point bank, and the victory-point change is animated
		// only when the tray shows this player. isAI is passed negated to CalculateVictoryPoints.
		if (CardData.VictoryPointEffect != null)
		{
			bool positive = CardData.VictoryPointEffect.Value > 0;
			m_PlayerBoardData.VictoryPointBank.AddVictoryPointEffect(CardData.VictoryPointEffect, CardData.CardId);
			bool isAI = game.GameInfo.GetPlayerWithLocalId(aGameActionEvent.PlayerLocalID).PlayingAgent is TM_AIAgent;
			if (MonoSingleton<GameManager>.Instance.Game.HUD.PlayerTray.IsCurrentlyDisplayingPlayer(PlayerID))
			{
				aSequence.Append(hud.PlayerTray.GetVictoryPointsAnimationSequence(playerBoard.VictoryPointBank.CalculateVictoryPoints(!isAI), positive));
			}
		}
		// The callback is appended last, so it runs only after every queued payment and
		// victory-point animation has finished.
		aSequence.AppendCallback(delegate
		{
			if (aCallback != null)
			{
				aCallback();
			}
		});
	}

	/// <summary>
	/// GetCardCost, given the steel, titanium, heat and microbe amounts chosen for spending, yields
	/// the megacredits still owed. That value is negated so it can be added to the bank; for
	/// example, 5 owed becomes -5.
	/// </summary>
	private static void PayForAction(GameActionEvent aGameActionEvent, int aCardID, TM_PlayerResourceDataBank aPlayerResourceBank, Sequence aSequence, HUD_PlayerTray aPlayerTray, HUD_PlayerTabs playerTabs, TM_Player aPlayer)
	{
		int resourceToSpend = aGameActionEvent.GetResourceToSpend(EResourceType.Steel, false);
		int resourceToSpend2 = aGameActionEvent.GetResourceToSpend(EResourceType.Titanium, false);
		int resourceToSpend3 = aGameActionEvent.GetResourceToSpend(EResourceType.Heat, false);
		int resourceToSpend4 = aGameActionEvent.GetResourceToSpend(EResourceType.Microbe, false);
		int num = -ActionCostEvaluator.GetCardCost(aGameActionEvent.PlayerLocalID, aCardID, resourceToSpend, resourceToSpend2, resourceToSpend3, resourceToSpend4);
		resourceToSpend = -resourceToSpend;
		resourceToSpend2 = -resourceToSpend2;
		resourceToSpend3 = -resourceToSpend3;
		resourceToSpend4 = -resourceToSpend4;
		aPlayerResourceBank[EResourceType.MegaCredit].IncrementQuantityValue(num);
		aPlayerResourceBank[EResourceType.Steel].IncrementQuantityValue(resourceToSpend);
		aPlayerResourceBank[EResourceType.Titanium].IncrementQuantityValue(resourceToSpend2);
		aPlayerResourceBank[EResourceType.Heat].IncrementQuantityValue(resourceToSpend3);
		// Microbes are not taken from the resource bank. They are removed from the Psychrophiles
		// card, and only if it is among the player's used cards.
		TM_PlayerBoardData playerBoardData = MonoSingleton<GameManager>.Instance.Game.GameData.GetPlayerBoardData(aGameActionEvent.PlayerLocalID);
		if (resourceToSpend4 != 0 && playerBoardData.UsedCards.Contains(TM_PlayerBoardData.CardIDOfPsychrophiles))
		{
			playerBoardData.AddResourceToCard(TM_PlayerBoardData.CardIDOfPsychrophiles, EResourceType.Microbe, resourceToSpend4);
		}
		// Each non-zero change is animated on the player tabs. The tray animation is joined to it
		// only when the tray currently shows this player.
		bool flag = aPlayerTray.IsCurrentlyDisplayingPlayer(aPlayer.LocalID);
		if (num != 0)
		{
			aSequence.Append(playerTabs.GetResourceQuantityChangeSequence(aPlayer.LocalID, EResourceType.MegaCredit, false, num));
			if (flag)
			{
				aSequence.Join(aPlayerTray.GetResourceAnimationSequence(EResourceType.MegaCredit, false, aPlayerResourceBank[EResourceType.MegaCredit].Quantity, num));
			}
		}
		if (resourceToSpend != 0)
		{
			aSequence.Append(playerTabs.GetResourceQuantityChangeSequence(aPlayer.LocalID, EResourceType.Steel, false, resourceToSpend));
			if (flag)
			{
				aSequence.Join(aPlayerTray.GetResourceAnimationSequence(EResourceType.Steel, false, aPlayerResourceBank[EResourceType.Steel].Quantity, resourceToSpend));
			}
		}
		if (resourceToSpend2 != 0)
		{
			aSequence.Append(playerTabs.GetResourceQuantityChangeSequence(aPlayer.LocalID, EResourceType.Titanium, false, resourceToSpend2));
			if (flag)
			{
				aSequence.Join(aPlayerTray.GetResourceAnimationSequence(EResourceType.Titanium, false, aPlayerResourceBank[EResourceType.Titanium].Quantity, resourceToSpend2));
			}
		}
		if (resourceToSpend3 != 0)
		{
			aSequence.Append(playerTabs.GetResourceQuantityChangeSequence(aPlayer.LocalID, EResourceType.Heat, false, resourceToSpend3));
			if (flag)
			{
				aSequence.Join(aPlayerTray.GetResourceAnimationSequence(EResourceType.Heat, false, aPlayerResourceBank[EResourceType.Heat].Quantity, resourceToSpend3));
			}
		}
		if (resourceToSpend4 != 0)
		{
			aSequence.Append(playerTabs.GetResourceQuantityChangeSequence(aPlayer.LocalID, EResourceType.Microbe, false, resourceToSpend4));
		}
		// The achievement is granted when no megacredits were owed, outside the tutorial, and only
		// for a player who is not an opponent.
		if (num == 0 && !TM_TutorialManager.Instance.IsTutorialActive() && !aPlayer.IsOpponent())
		{
			LorvaTor.MonoSingleton<AchievementManager>.Instance.ActivateAchievement(EAchievementList.ItsASteal);
		}
	}

	/// <summary>
	/// The card screen is shown only for an opponent's play or a replay, and only when not
	/// reloading and when animations are not skipped. That screen takes over aCallback; in every
	/// other case aCallback runs at once.
	/// </summary>
	private void ShowPlayerCardOnScreen(TM_PlayerBoardData playerBoard, TM_CardData cardData, Action aCallback)
	{
		TM_Game game = MonoSingleton<GameManager>.Instance.Game;
		TM_Player playerWithLocalId = game.GameInfo.GetPlayerWithLocalId(playerBoard.PlayerLocalID);
		GameFlow gameFlow = game.GameFlow;
		if (cardData != null && !gameFlow.IsReloadingGame && !MonoSingleton<ApplicationManager>.Instance.Configuration.Settings.ShouldSkipAnimation(playerWithLocalId.IsOpponent()) && (playerWithLocalId.IsOpponent() || gameFlow.IsReplay))
		{
			ShowOpponentCardInitInfo initInfo = new ShowOpponentCardInitInfo(PlayerID, cardData.CardId, false, "", aCallback);
			MonoSingleton<GameManager>.Instance.Game.HUD.HUDScreenManager.ShowScreen(EScreen.ShowOpponentCardScreen, "", initInfo, null);
			return;
		}
		if (aCallback != null)
		{
			aCallback();
		}
	}

	public override string GetActionNameInfo()
	{
		return LocalizationInterface.GetLocalizedText("Log/Card") + ": " + CardData.GetLocalizedName(true);
	}

	/// <summary>
	/// Only mandatory children are changed, and only those that are ocean placements.
	/// </summary>
	private void SetChildOceanPlacementNonMandatory()
	{
		using (IEnumerator<PlaceOceanTilePlayerAction> enumerator = (from childAction in ChildActions
			where childAction.IsMandatory
			select childAction).OfType<PlaceOceanTilePlayerAction>().GetEnumerator())
		{
			while (enumerator.MoveNext())
			{
				PlaceOceanTilePlayerAction placeOceanTilePlayerAction = enumerator.Current;
				placeOceanTilePlayerAction.IsMandatory = false;
			}
		}
	}
}
