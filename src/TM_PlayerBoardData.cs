/*
 * Holds one player's board state: normal and prelude cards in hand and in play, the order cards
 * were drawn and played, resources placed on cards, terraforming rating, corporation, and the
 * banks for resources, tags, actions, passive effects and victory points. The main constructor
 * reads AI values, player color and card sorting preferences from the GameManager and
 * ApplicationManager singletons, so the game and its player info must already exist. Methods that
 * move cards keep HandCards in step with PlayerActionBank: adding a hand card registers a
 * CardPlayerAction for it, and removing the card removes that action. Instance events report
 * changes to rating, hand size, played cards and card resources, and a static event reports
 * corporation choices.
 */
using System.Collections.Generic;
using System;
using System.Linq;
using TorsaNix.Utils;
using RentaBex.WelviNor.Plugin.Domain.GameState;
using Eppy;
using LorvaTor;
using UnityEngine;
using TorsaNix.Foundation;

public class TM_PlayerBoardData : BaseData
{
    public List<int> HandPreludeCards = new List<int>();
    public List<int> UsedPreludeCards = new List<int>();
    public List<int> HandCards = new List<int>();
    public List<int> UsedCards = new List<int>();
    /// <summary>
    /// Maps each card ID to its draw position, starting at 0. AddCardToDrawCards fills it.
    /// </summary>
    Dictionary<int, int> m_DrawnCardOrders = new Dictionary<int, int>();
    /// <summary>
    /// Maps each played card ID to its play position, starting at 1, because AddCardToUsedCards
    /// stores UsedCards.Count after the add.
    /// </summary>
    Dictionary<int, int> m_UsedCardOrders = new Dictionary<int, int>();
    /// <summary>
    /// Each project appears at most once, because AddToUsedStandardProjects skips duplicates.
    /// </summary>
    public List<EStandardProject> UsedStandardProjects = new List<EStandardProject>();
    /// <summary>
    /// The resource type is fixed by the first AddResourceToCard call for that card. Later calls
    /// change only the quantity.
    /// </summary>
    Dictionary<int, TupleLH<EResourceType, int>> m_ResourcesOnCards = new Dictionary<int, TupleLH<EResourceType, int>>(); // For the key "cardID", associate a type of resource and a quantity of them

    /// <summary>
    /// Stays null until it is assigned. The property setter logs every non-null assignment.
    /// </summary>
    [SerializeField]
    HashSet<int> m_SelectedDraftCards;

    /// <summary>
    /// Provides the heat-payment flag, standard project discounts and resource protections that the
    /// cost and protection checks below read.
    /// </summary>
    public TM_PassiveValues PassiveValues;
    /// <summary>
    /// The main constructor replaces this with a copy of the values dataset that matches the
    /// agent's AI level.
    /// </summary>
    public AIPlayerDynamicValues PlayerDynamicValues;


    /// <summary>
    /// Generation level at which the rating last changed during the Action or Prelude phase. It
    /// stays 0 for changes made during setup.
    /// </summary>
    public int LastTerraformingRatingGenerationIncrease;

    /// <summary>
    /// Also selects the player color: the color bank is indexed with PlayerLocalID - 1, so local ID
    /// 1 gets the first color.
    /// </summary>
    public int PlayerLocalID { get; private set; }
    public int TerraformingRating { get; private set; }
    /// <summary>
    /// These three lists stay null until their setters are called. Each setter stores the caller's
    /// list itself, so later changes the caller makes to that list show up here.
    /// </summary>
    public List<ECorporationType> AvailableCorporations { get; private set; }
    public List<int> AvailablePreludeCards { get; private set; }
    public List<int> AvailableCards { get; private set; }

    public HashSet<int> SelectedDraftCards
    {
        get
        {
            return m_SelectedDraftCards;
        }
        set
        {
            if (value != null)
            {
                AsmoLogger.Info(nameof(TM_PlayerBoardData), $"SelectedDraftCards set to: [{string.Join(", ", value.Select(cardID => cardID.ToString()).ToArray())}]");
            }
            m_SelectedDraftCards = value;
        }
    }

    /// <summary>
    /// Static, so one subscriber hears every board's corporation choice. The player ID tells which
    /// board raised it.
    /// </summary>
    public static event Action<int, ECorporationType> OnCorporationSet;

    public event Action<int> OnTerraformingRatingChanged;// Sets proper value to the Terraforming Text;
    public event Action<int, int> OnHandCardsAmountChanged;// Sets proper value to the card counter text
    public event Action<int> OnUsedCardsAmountChanged;// Sets proper value to the played card counter text
    /// <summary>
    /// Carries the requested card, type and amount, not the value that was stored; see
    /// AddResourceToCard.
    /// </summary>
    public event Action<int, EResourceType, int> OnCardResourceChanged;
    public event Action OnCardsSet;

    public ECorporationType Corporation { get; private set; }
    public EPlayerColor PlayerColor { get; private set; }
    /// <summary>
    /// Each entry is also added to PlayerActionBank under ForcedActions by
    /// AddForcedCorporationAction.
    /// </summary>
    public List<PlayerAction> ForcedCorporationActions { get; private set; }
    public HashSet<CardPlayerAction> CardPlayerActionHistory { get; private set; }

    /// <summary>
    /// These properties return the live dictionaries, so any change a caller makes edits this board
    /// directly.
    /// </summary>
    public Dictionary<int, int> DrawnCardOrders => m_DrawnCardOrders;
    public Dictionary<int, int> UsedCardOrders => m_UsedCardOrders;
    public Dictionary<int, TupleLH<EResourceType, int>> ResourcesOnCards => m_ResourcesOnCards;

    public TM_PlayerResourceDataBank ResourceBank { get; private set; }
    public TM_TagDataBank TagBank { get; private set; }
    public PlayerActionBank PlayerActionBank { get; private set; }
    public PlayerPassiveEffectBank PassiveEffectBank { get; private set; }
    public VictoryPointBank VictoryPointBank { get; private set; }

    public static int CardIDOfPsychrophiles = 999;

    // CardSort
    public ESortingMethod CardSortingMethod;
    /// <summary>
    /// Seeded from the user's configuration by the main constructor. Copy does not carry these
    /// over, so a copy has default values.
    /// </summary>
    public ESortingMethod PlayedCardSortingMethod;
    public int CardSortingModifier;
    public int PlayedCardSortingModifier;

    /// <summary>
    /// Leaves the banks, PassiveValues, the Available lists and the action collections null. Copy
    /// uses this constructor and then fills them through its initializer.
    /// </summary>
    public TM_PlayerBoardData()// For Bank creation as BoardData is const on startup
    {
    }

    public TM_PlayerBoardData(int aPlayerLocalId, List<TM_PlayerResourceLimit> aProductionLimits)
    {
        Corporation = ECorporationType.None;
        PlayerLocalID = aPlayerLocalId;

        TagBank = new TM_TagDataBank();
        ResourceBank = new TM_PlayerResourceDataBank(aProductionLimits);

        PassiveValues = new TM_PassiveValues();
        PlayerDynamicValues = new AIPlayerDynamicValues();

        AIValuesDataSet valuesDataSet = null;

        // The player must already be registered under this local ID, because its Agent decides
        // which AI values are loaded.
        TM_Player aiPlayer = MonoSingleton<GameManager>.Instance.Game.GameInfo.GetPlayerWithLocalId(PlayerLocalID);
        // An AI agent uses its own level. A human agent uses the level of the AI agent attached to
        // it. If the agent is neither type, valuesDataSet stays null and the copy below throws.
        if (aiPlayer.Agent is TM_AIAgent)
        {
            TM_AIAgent aiAgent = (TM_AIAgent)aiPlayer.Agent;
            valuesDataSet = MonoSingleton<GameManager>.Instance.DataSet.AIDataSet.GetAIValuesDataSetByAIType(aiAgent.AILevel);
        }
        else if (aiPlayer.Agent is TM_HumanAgent)
        {
            TM_HumanAgent humanAgent = (TM_HumanAgent)aiPlayer.Agent;
            valuesDataSet = MonoSingleton<GameManager>.Instance.DataSet.AIDataSet.GetAIValuesDataSetByAIType(humanAgent.AIAgent.AILevel);
        }
        PlayerDynamicValues = valuesDataSet.Values.Copy<AIPlayerDynamicValues>();

        m_ResourcesOnCards = new Dictionary<int, TupleLH<EResourceType, int>>();
        PlayerActionBank = new PlayerActionBank(PlayerLocalID);
        PassiveEffectBank = new PlayerPassiveEffectBank(PlayerLocalID);
        VictoryPointBank = new VictoryPointBank(PlayerLocalID);

        ForcedCorporationActions = new List<PlayerAction>();
        CardPlayerActionHistory = new HashSet<CardPlayerAction>();
        LastTerraformingRatingGenerationIncrease = 0;

        // Local IDs are 1-based here: ID 2 reads color index 1.
        PlayerColor = MonoSingleton<GameManager>.Instance.DataSet.ColorBank.GetPlayerColorTypeAt(PlayerLocalID - 1);

        // Sorting choices come from saved user data, not from game data.
        CardSortingMethod = MonoSingleton<ApplicationManager>.Instance.Configuration.UserData.CardSortingMethod;
        PlayedCardSortingMethod = MonoSingleton<ApplicationManager>.Instance.Configuration.UserData.PlayedCardSortingMethod;
        CardSortingModifier = MonoSingleton<ApplicationManager>.Instance.Configuration.UserData.CardSortingModifier;
        PlayedCardSortingModifier = MonoSingleton<ApplicationManager>.Instance.Configuration.UserData.PlayedCardSortingModifier;
    }

    /// <summary>
    /// Creates new lists, sets, dictionaries and bank copies, so changing the copy's collections
    /// leaves this board unchanged. The entries inside them are not cloned, and the copy keeps the
    /// same event subscribers. OnCardsSet and the sorting fields are not set, so they keep their
    /// defaults.
    /// </summary>
    protected override BaseData Copy()
    {
        return new TM_PlayerBoardData
        {
            OnHandCardsAmountChanged = OnHandCardsAmountChanged,
            OnTerraformingRatingChanged = OnTerraformingRatingChanged,
            OnUsedCardsAmountChanged = OnUsedCardsAmountChanged,
            OnCardResourceChanged = OnCardResourceChanged,
            PlayerLocalID = PlayerLocalID,
            TerraformingRating = TerraformingRating,
            AvailableCorporations = AvailableCorporations == null ? new List<ECorporationType>() : new List<ECorporationType>(AvailableCorporations),
            AvailablePreludeCards = AvailablePreludeCards == null ? new List<int>() : new List<int>(AvailablePreludeCards),
            AvailableCards = AvailableCards == null ? new List<int>() : new List<int>(AvailableCards),
            m_SelectedDraftCards = m_SelectedDraftCards == null ? null : new HashSet<int>(m_SelectedDraftCards),
            Corporation = Corporation,
            PlayerColor = PlayerColor,
            ForcedCorporationActions = new List<PlayerAction>(ForcedCorporationActions),
            CardPlayerActionHistory = new HashSet<CardPlayerAction>(CardPlayerActionHistory),
            HandCards = new List<int>(HandCards),
            UsedCards = new List<int>(UsedCards),
            HandPreludeCards = new List<int>(HandPreludeCards),
            UsedPreludeCards = new List<int>(UsedPreludeCards),
            m_DrawnCardOrders = new Dictionary<int, int>(m_DrawnCardOrders),
            m_UsedCardOrders = new Dictionary<int, int>(m_UsedCardOrders),
            UsedStandardProjects = new List<EStandardProject>(UsedStandardProjects),
            m_ResourcesOnCards = new Dictionary<int, TupleLH<EResourceType, int>>(m_ResourcesOnCards),
            ResourceBank = ResourceBank.Copy<TM_PlayerResourceDataBank>(),
            TagBank = TagBank.Copy<TM_TagDataBank>(),
            PassiveValues = PassiveValues.Copy<TM_PassiveValues>(),
            PlayerDynamicValues = PlayerDynamicValues.Copy<AIPlayerDynamicValues>(),
            PlayerActionBank = PlayerActionBank.Copy<PlayerActionBank>(),
            PassiveEffectBank = PassiveEffectBank.Copy<PlayerPassiveEffectBank>(),
            VictoryPointBank = VictoryPointBank.Copy<VictoryPointBank>(),
            LastTerraformingRatingGenerationIncrease = LastTerraformingRatingGenerationIncrease,
        };
    }

    /// <summary>
    /// Adds up quantities across all cards of every resource type. For example, a card holding 3 of
    /// one type and another holding 2 of a different type give 5.
    /// </summary>
    public int GetTotalNumberOfCardResources()
    {
        int totalResources = 0;
        foreach (KeyValuePair<int, TupleLH<EResourceType, int>> pair in ResourcesOnCards)
        {
            totalResources += pair.Value.Item2;
        }

        return totalResources;
    }

    /// <summary>
    /// Looks up the play position first and falls back to the draw position. It returns -1 if the
    /// card is in neither. For example, a card drawn fourth (order 3) and then played first returns
    /// 1.
    /// </summary>
    public int GetCardOrder(int aCardID)
    {
        int order = GetUsedCardOrder(aCardID);

        if (order == -1)
            order = GetDrawnCardOrder(aCardID);

        return order;
    }

    public int GetUsedCardOrder(int aUsedCardID)
    {
        if (m_UsedCardOrders.ContainsKey(aUsedCardID))
            return m_UsedCardOrders[aUsedCardID];
        else
            return -1;
    }

    public int GetDrawnCardOrder(int aDrawnCardID)
    {
        if (m_DrawnCardOrders.ContainsKey(aDrawnCardID))
            return m_DrawnCardOrders[aDrawnCardID];
        else
            return -1;
    }

    public void AddCardToDrawCards(int aDrawnCardID)
    {
        // The order is the number of keys before the insert. Re-adding a card that is already
        // present moves it to that count, which the next new card also receives. For example,
        // after cards 10 and 11 get 0 and 1, re-adding 10 gives it 2, and a new card 12 also gets
        // 2.
        int nextOrder = m_DrawnCardOrders.Keys.Count;
        if (m_DrawnCardOrders.ContainsKey(aDrawnCardID))
            m_DrawnCardOrders[aDrawnCardID] = nextOrder;
        else
            m_DrawnCardOrders.Add(aDrawnCardID, nextOrder);
    }
    /// <summary>
    /// Answers whether the player could pay without changing anything. The check runs on a copy of
    /// the resource bank with any bonus resources applied to it.
    /// </summary>
    public bool CanPayCost(int aCost, EResourceType aResourceToPay, Dictionary<TM_ResourceData, int> bonusResources = null)
    {
        // A zero cost succeeds without reading the bank.
        if (aCost == 0)
            return true;

        // Working on a copy keeps the bonus resources out of the real bank.
        var tempBank = ResourceBank.Copy<TM_PlayerResourceDataBank>();
        
        if (bonusResources != null)
        {
            List<ResourceInformation> resources = new List<ResourceInformation>();
            foreach (KeyValuePair<TM_ResourceData, int> pair in bonusResources)
            {
                ResourceInformation resourceInformation = new ResourceInformation((int)pair.Key.ResourceType, pair.Key.IsProduction)
                {
                    Quantity = pair.Value
                };
                resources.Add(resourceInformation);
            }
            tempBank.UpdateResources(resources);
        }
        int resourceAmountInBank = tempBank[aResourceToPay].Quantity;

        // Heat counts one for one toward MegaCredit costs. For example, 10 MegaCredit plus 4 heat
        // covers a cost of 13 when heat payment is allowed, and fails when it is not.
        if (aResourceToPay == EResourceType.MegaCredit && PassiveValues.CanPayWithHeat) // we can use heat to pay cards and actions
            resourceAmountInBank += tempBank[EResourceType.Heat].Quantity;

        int resourceAmountAfterPaying = resourceAmountInBank - aCost;

        return resourceAmountAfterPaying >= 0;
    }

    /// <summary>
    /// Sell Patents costs 0. The six listed projects cost their price for the current board type
    /// minus the player's discount. Any other project logs a warning and returns 0.
    /// </summary>
    public int GetStandardProjectCost(EStandardProject eStandardProjectType)
    {
        if (eStandardProjectType == EStandardProject.SellPatents)
            return 0;
        else if (eStandardProjectType == EStandardProject.PowerPlant ||
                 eStandardProjectType == EStandardProject.Asteroid ||
                 eStandardProjectType == EStandardProject.Aquifer ||
                 eStandardProjectType == EStandardProject.City ||
                 eStandardProjectType == EStandardProject.Greenery ||
                 eStandardProjectType == EStandardProject.BufferGas)
        {
            var standardProjects = MonoSingleton<GameManager>.Instance.DataSet.GetStandardProjectDataSet(MonoSingleton<GameManager>.Instance.Game.GameData.BoardData.BoardType);
            // The result is not clamped: a price of 11 with a discount of 3 gives 8, and a
            // discount larger than the price gives a negative cost.
            return standardProjects.GetStandardProjectDataInfoByType(eStandardProjectType).Price - PassiveValues.StandardProjectDiscounts[eStandardProjectType];
        }

        Debug.LogWarningFormat("Asking cost for an unhandled Standard Project: {0}", eStandardProjectType);
        return 0;
    }

    /// <summary>
    /// Same branches as GetStandardProjectCost, but returns the dataset price without the player's
    /// discount.
    /// </summary>
    public int GetStandardProjectBaseCost(EStandardProject eStandardProjectType)
    {
        if (eStandardProjectType == EStandardProject.SellPatents)
            return 0;
        else if (eStandardProjectType == EStandardProject.PowerPlant ||
                 eStandardProjectType == EStandardProject.Asteroid ||
                 eStandardProjectType == EStandardProject.Aquifer ||
                 eStandardProjectType == EStandardProject.City ||
                 eStandardProjectType == EStandardProject.Greenery ||
                 eStandardProjectType == EStandardProject.BufferGas)
        {
            var standardProjects = MonoSingleton<GameManager>.Instance.DataSet.GetStandardProjectDataSet(MonoSingleton<GameManager>.Instance.Game.GameData.BoardData.BoardType);
            return standardProjects.GetStandardProjectDataInfoByType(eStandardProjectType).Price;
        }

        Debug.LogWarningFormat("Asking cost for an unhandled Standard Project: {0}", eStandardProjectType);
        return 0;
    }

    /// <summary>
    /// A player is never protected from taking their own resources. For anyone else, the resource
    /// is protected if both its type and its production flag match an entry in ProtectedResources.
    /// </summary>
    public bool IsResourceProtected(TM_ResourceData aProtectedResource, int aStealerPlayerID)
    {
        if (aStealerPlayerID == PlayerLocalID)
            return false;

        return PassiveValues.ProtectedResources.Any(protectedResource => protectedResource.ResourceType == aProtectedResource.ResourceType && protectedResource.IsProduction == aProtectedResource.IsProduction);
    }

    /// <summary>
    /// Skips the check on who is taking the resource and only matches the type and production flag.
    /// </summary>
    public bool IsResourceProtected(EResourceType resourceType, bool isProduction)
    {
        return PassiveValues.ProtectedResources.Any(protectedResource => protectedResource.ResourceType == resourceType && protectedResource.IsProduction == isProduction);
    }

    /// <summary>
    /// True only if the card has an entry in ProtectedFromEveryoneCards whose resource list holds
    /// the same type with the same production flag. isProduction defaults to false.
    /// </summary>
    public bool IsCardAndRessourceProtectedFromEveryone(int aCardId, EResourceType ressourceType, bool isProduction = false)
    {
        return PassiveValues.ProtectedFromEveryoneCards.Any(protectedCard => protectedCard.Key == aCardId && protectedCard.Value.Exists(resource => resource.ResourceType == ressourceType && resource.IsProduction == isProduction));
    }

    public bool IsCardAndRessourceProtectedFromEveryone(int aCardId, TM_ResourceData ressourceData)
    {
        return IsCardAndRessourceProtectedFromEveryone(aCardId, ressourceData.ResourceType, ressourceData.IsProduction);
    }

    /// <summary>
    /// Counts played cards whose data reports requirements. IDs missing from the dataset are logged
    /// and not counted.
    /// </summary>
    public int GetPlayedCardWithRequirementsAmount()
    {
        int total = 0;
        foreach (int cardID in UsedCards)
        {
            var cardData = MonoSingleton<GameManager>.Instance.DataSet.GetCardById(cardID);
            if (cardData != null)
            {
                total = (cardData.HasRequirements() ? total + 1 : total);
            }
            else
            {
                AsmoLogger.Warning("RequirementCount", $"Card with id {cardID} not found.");
            }
        }
        return total;
    }

    /// <summary>
    /// Looks each played card up in the main card set, then in the prelude card set. Cards found in
    /// neither are logged and skipped. An empty color list gives 0.
    /// </summary>
    public int GetPlayedCardAmountByColor(List<ECardColor> colors)
    {
        int total = 0;
        foreach (int cardID in UsedCards)
        {
            TM_CardData data = MonoSingleton<GameManager>.Instance.DataSet.CardDataSet.GetCardById(cardID);
            if (data == null)
                data = MonoSingleton<GameManager>.Instance.DataSet.PreludePhaseCardDataSet.GetCardById(cardID);

            if (data == null)
            {
                AsmoLogger.Info("BoardDatas", $"Failed to find card with ID {cardID} in datasets, maybe it's corrupted, maybe we shouldn't be here.");
                continue;
            }
            total = (colors.Contains(data.Color) ? total + 1 : total);
        }
        return total;
    }

    #region SetPlayerData

    /// <summary>
    /// Setting the current value returns at once, so it raises no event and records no generation.
    /// </summary>
    public void SetTerraformingRating(int aTRNewValue)
    {
        if (TerraformingRating == aTRNewValue)
            return;

        AsmoLogger.Info(nameof(TM_PlayerBoardData),
            $"Set terraforming rating at {TerraformingRating} with new value {aTRNewValue}");
        TerraformingRating = aTRNewValue;

        GameFlow gameFlow = MonoSingleton<GameManager>.Instance.Game.GameFlow;
        // Setup phases change the rating without moving the generation marker.
        if (gameFlow.CurrentPhase == EStateMachine.Action || gameFlow.CurrentPhase == EStateMachine.Prelude)
        {
            // If we are currently in generation (not in game setup), update the value that keeps track of TR increase
            LastTerraformingRatingGenerationIncrease = MonoSingleton<GameManager>.Instance.Game.GameData.GenerationLevel;
        }

        if (OnTerraformingRatingChanged != null)
            OnTerraformingRatingChanged(TerraformingRating);

    }

    /// <summary>
    /// Adds the action to both the list and the bank, so each stays in step with the other.
    /// </summary>
    public void AddForcedCorporationAction(PlayerAction aForcedAction)
    {
        ForcedCorporationActions.Add(aForcedAction);
        PlayerActionBank.AddAction(aForcedAction, PlayerActionBank.EPlayerActionCategory.ForcedActions);
    }

    public void SetPlayerColor(EPlayerColor aPlayerColor)
    {
        PlayerColor = aPlayerColor;
    }

    /// <summary>
    /// Goes through SetTerraformingRating so the event and generation tracking apply. A negative
    /// amount lowers the rating.
    /// </summary>
    public void IncreaseTerraformingRating(int aIncreaseAmount)
    {
        SetTerraformingRating(TerraformingRating + aIncreaseAmount);
    }

    public void SetAvailableCorporations(List<ECorporationType> aCorporations)
    {
        AsmoLogger.Info("BoardData", "SetAvailableCorporations(" + aCorporations + ")");
        AvailableCorporations = aCorporations;
    }

    public void SetAvailablePreludeCards(List<int> aPreludeCards)
    {
        AsmoLogger.Info("BoardData", "SetAvailablePreludeCards(" + aPreludeCards + ")");
        AvailablePreludeCards = aPreludeCards;
    }

    /// <summary>
    /// Only this setter raises OnCardsSet; the corporation and prelude setters raise nothing.
    /// </summary>
    public void SetAvailableCards(List<int> aCards)
    {
        AsmoLogger.Info("BoardData", "SetAvailableCards(" + aCards + ")");
        AvailableCards = aCards;

        if (OnCardsSet != null)
            OnCardsSet();
    }

    /// <summary>
    /// Raises the static event on every call, even when the corporation is unchanged.
    /// </summary>
    public void SetCorporationType(ECorporationType aCorporation)
    {
        Corporation = aCorporation;

        if (OnCorporationSet != null)
            OnCorporationSet(PlayerLocalID, aCorporation);
    }

    /// <summary>
    /// Replaces the prelude hand, and a null list leaves it empty. No actions are created here;
    /// CreateActionsFromPreludeCardsInHand must be called afterward for the cards to become
    /// playable actions.
    /// </summary>
    public void SetPreludeCardsToHand(List<int> aPreludeCardsToAdd)
    {
        HandPreludeCards.Clear();
        if (aPreludeCardsToAdd != null)
        {
            HandPreludeCards.AddRange(aPreludeCardsToAdd);
        }
    }

    public void CreateActionsFromPreludeCardsInHand()
    {
        foreach (int cardID in HandPreludeCards)
        {
            CreateActionFromPreludeCard(cardID);
        }
    }

    public void CreateActionFromPreludeCard(int aPreludeCardId)
    {
        PlayerActionBank.AddAction(new CardPlayerAction(PlayerLocalID, aPreludeCardId, aIsPreludeCard: true), PlayerActionBank.EPlayerActionCategory.AvailableActions);
    }

    /// <summary>
    /// Pass a card ID to keep that one card; the default -1 removes every prelude card.
    /// </summary>
    public void RemoveAllPreludeCardsFromHand(int aButPreludeCardId = -1)
    {
        // Goes backward because each removal shrinks HandPreludeCards while the loop is running.
        for (var i = HandPreludeCards.Count - 1; i >= 0; i--)
        {
            if (HandPreludeCards[i] != aButPreludeCardId)
            {
                RemovePreludeCardFromHand(HandPreludeCards[i]);
            }
        }
    }

    /// <summary>
    /// Removes the card from the prelude hand and also removes its action from the bank, then
    /// returns the ID it was given.
    /// </summary>
    public int RemovePreludeCardFromHand(int aPreludeCardIdToRemove)
    {
        AsmoLogger.Info("PreludePhase", "Removing prelude card id aPreludeCardIdToRemove");
        RemovePreludeCardOnlyFromHand(aPreludeCardIdToRemove);
        RemovePreludeCardAction(aPreludeCardIdToRemove);
        return aPreludeCardIdToRemove;
    }

    /// <summary>
    /// A missing card only logs a warning. The ID is returned either way, and the action bank is
    /// not touched.
    /// </summary>
    public int RemovePreludeCardOnlyFromHand(int aPreludeCardIdToRemove)
    {
        if (HandPreludeCards.Contains(aPreludeCardIdToRemove))
            HandPreludeCards.Remove(aPreludeCardIdToRemove);
        else
            AsmoLogger.Warning("Prelude Phase", "The prelude card (cardID:" + aPreludeCardIdToRemove + ") does not exist in the player hand (playerID:" + PlayerLocalID + ")");
        return aPreludeCardIdToRemove;
    }

    /// <summary>
    /// Finds the action by card ID, so it depends on CreateActionFromPreludeCard having registered
    /// one.
    /// </summary>
    public int RemovePreludeCardAction(int aPreludeCardIdToRemove)
    {
        PlayerAction playerAction = PlayerActionBank.GetCardPlayerAction(aPreludeCardIdToRemove);
        PlayerActionBank.RemoveAction(playerAction);

        return aPreludeCardIdToRemove;
    }

    /// <summary>
    /// Dictionary.Add throws if the same card is played twice, so each card ID can enter play only
    /// once.
    /// </summary>
    public void AddCardToUsedCards(int aCardToAdd)
    {
        UsedCards.Add(aCardToAdd);
        // Positions start at 1: the first played card gets 1, and that count is also passed to the
        // event.
        int usedOrder = UsedCards.Count;
        m_UsedCardOrders.Add(aCardToAdd, usedOrder);
        if (OnUsedCardsAmountChanged != null)
            OnUsedCardsAmountChanged(usedOrder);
    }

    public void AddToUsedStandardProjects(EStandardProject aStandardProject)
    {
        if (!UsedStandardProjects.Contains(aStandardProject))// This will look ugly in analytics, let's filter it here
            UsedStandardProjects.Add(aStandardProject);
    }

    /// <summary>
    /// For a card that already holds resources, aResourceType is ignored and the stored type is
    /// kept. A removal larger than the stored amount sets it to 0. A card with no entry yet stores
    /// the amount as given.
    /// </summary>
    public void AddResourceToCard(int aCardID, EResourceType aResourceType, int aAmount)
    {
        TupleLH<EResourceType, int> resourceInCard;
        if (m_ResourcesOnCards.ContainsKey(aCardID))
        {
            resourceInCard = m_ResourcesOnCards[aCardID];
            // For example, with 2 on the card, -5 stores 0 and not -3.
            if (aAmount < 0 && resourceInCard.Item2 < Math.Abs(aAmount))
            {
                m_ResourcesOnCards[aCardID] = TupleLH.Create<EResourceType, int>(resourceInCard.Item1, 0);
            }
            else
            {
                m_ResourcesOnCards[aCardID] = TupleLH.Create<EResourceType, int>(resourceInCard.Item1, resourceInCard.Item2 + aAmount);
            }
        }
        else
        {
            resourceInCard = TupleLH.Create<EResourceType, int>(aResourceType, aAmount);
            m_ResourcesOnCards.Add(aCardID, resourceInCard);
        }

        // Reports the requested amount, so removing 5 from 2 stores 0 but the event receives -5.
        if (OnCardResourceChanged != null)
            OnCardResourceChanged(aCardID, aResourceType, aAmount);
    }

    /// <summary>
    /// Adds the card to the hand, registers a playable action for it and records its draw order,
    /// then reports the new hand size.
    /// </summary>
    public void AddCardToHand(int aCardToAdd)
    {
        HandCards.Add(aCardToAdd);
        PlayerActionBank.AddAction(new CardPlayerAction(PlayerLocalID, aCardToAdd, aIsPreludeCard: false), PlayerActionBank.EPlayerActionCategory.AvailableActions);
        AddCardToDrawCards(aCardToAdd);
        if (MonoSingleton<GameManager>.Instance.Game.GameInfo.IsOnline)
        {
            AsmoLogger.Info("BoardData", $"Player {PlayerLocalID} draw card {aCardToAdd}");
        }

        if (OnHandCardsAmountChanged != null)
            OnHandCardsAmountChanged(PlayerLocalID, HandCards.Count);
    }
    /// <summary>
    /// Batch form of AddCardToHand that raises the hand-size event once, after all the cards are
    /// added.
    /// </summary>
    public void AddCardsToHand(List<int> aCardsToAdd)
    {
        foreach (int card in aCardsToAdd)
        {
            HandCards.Add(card);
            PlayerActionBank.AddAction(new CardPlayerAction(PlayerLocalID, card, aIsPreludeCard: false), PlayerActionBank.EPlayerActionCategory.AvailableActions);
            AddCardToDrawCards(card);
        }
        if (MonoSingleton<GameManager>.Instance.Game.GameInfo.IsOnline)
        {
            AsmoLogger.Info("BoardData", $"Player {PlayerLocalID} draws cards {aCardsToAdd.Print(true)}");
        }

        if (OnHandCardsAmountChanged != null)
            OnHandCardsAmountChanged(PlayerLocalID, HandCards.Count);
    }

    /// <summary>
    /// Removes only the first copy of the ID together with its action, and returns the ID. If the
    /// card is not in the hand, it returns -1 and raises no event.
    /// </summary>
    public int RemoveCardFromHand(int aCardToRemove)
    {
        AsmoLogger.Info("BoardData", "Removing card id aCardToRemove");

        int jndex = HandCards.IndexOf(aCardToRemove);
        if (jndex < 0)
            return -1;

        int res = HandCards[jndex];
        HandCards.RemoveAt(jndex);

        PlayerAction playerAction = PlayerActionBank.GetCardPlayerAction(aCardToRemove);
        PlayerActionBank.RemoveAction(playerAction);

        if (OnHandCardsAmountChanged != null)
            OnHandCardsAmountChanged(PlayerLocalID, HandCards.Count);

        return res;
    }

    /// <summary>
    /// Each ID is removed on its own, and IDs that are not in the hand are skipped quietly.
    /// </summary>
    public void RemoveCardsFromHand(List<int> aCardToRemove)
    {
        for (int cardIndex = 0; cardIndex < aCardToRemove.Count; cardIndex++)
            RemoveCardFromHand(aCardToRemove[cardIndex]);
    }

    /// <summary>
    /// Goes backward because RemoveCardFromHand shrinks HandCards on each pass. Each removal also
    /// drops the card's action and raises the hand-size event.
    /// </summary>
    public void ClearCardsFromHand()
    {
        for (var i = HandCards.Count - 1; i >= 0; i--)
        {
            RemoveCardFromHand(HandCards[i]);
        }
    }

    /// <summary>
    /// Clears resource and tag quantities and sets every production to the given starting amount.
    /// Cards, rating and actions are left unchanged.
    /// </summary>
    public void ResetDataBanks(int aStartingProductionAmount = 0)
    {
        ResourceBank.ResetAllQuantityValues();
        ResourceBank.SetAllStartingProductionResourceValue(aStartingProductionAmount);
        TagBank.ResetAllTagQuantities();
    }

    #endregion
}
