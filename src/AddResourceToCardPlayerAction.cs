/*
 * Adds a resource to a card's stored resources, or removes one when the amount is negative, for a
 * human through a card-selection screen or for the AI through card scoring.
 * EvaluateCanPlayActionSpecific reads the board data to decide whether any suitable card exists.
 * AskUserForInput opens a screen whose confirm callback fills the shared action event (resource,
 * card list, target player) and then runs the stored end-of-play callback. EvaluateAIValueSpecific
 * fills the same event from the best-scoring card instead. HandleGameActionEvent applies the
 * event's quantity to the target player's board and, when given a callback, plays a HUD animation
 * before calling it.
 */
using RentaBex.WelviNor.Game.Domain.GameState.Events;
using RentaBex.WelviNor.Plugin.Domain.GameState;
using DG.Tweening;
using Eppy;
using LorvaTor;
using System;
using System.Collections.Generic;
using System.Linq;

public class AddResourceToCardPlayerAction : PlayerAction
{
    /// <summary>
    /// Resource to add or take. EResourceType.None acts as a wildcard that matches whatever type a
    /// card holds. SetTargetCardID overwrites it with a concrete type.
    /// </summary>
    public EResourceType m_ResourceType { get; private set; }
    private ECardResourceTarget m_CardResourceTarget;
    /// <summary>
    /// Signed amount: positive adds and negative takes. Zero counts as an add in
    /// CheckPlayerCardResources (&gt;= 0) but as a take in the AI scoring (&gt; 0).
    /// </summary>
    private int m_Amount;
    /// <summary>
    /// Count a candidate card must already hold. For removals, its absolute value also sets how
    /// much the card must hold.
    /// </summary>
    private int m_MinimumAmountNeeded;
    /// <summary>
    /// Card that owns this action. It is also the card excluded for AnotherOfYourCards and for
    /// removals under AnyCard.
    /// </summary>
    private int m_CardID;

    /// <summary>
    /// Set when the last AskUserForInput confirmed on its own without showing a screen.
    /// </summary>
    private bool m_InputPrevented;

    public AddResourceToCardPlayerAction(int aPlayerID,
        int aCardID,
        EResourceType aResourceType,
        ECardResourceTarget aCardResourceTarget,
        int aAmount,
        int aMinimumAmountNeeded,
        bool aIsBluePlayerAction = false) : base(aPlayerID)
    {
        m_ResourceType = aResourceType;
        m_CardResourceTarget = aCardResourceTarget;
        m_Amount = aAmount;
        m_CardID = aCardID;
        m_MinimumAmountNeeded = aMinimumAmountNeeded;
        // Only positive amounts outside a blue player action become optional. Removals and zero
        // amounts keep whatever mandatory setting the base class gave.
        if (m_Amount > 0 && !aIsBluePlayerAction)
        {
            IsMandatory = false;
        }
    }

    protected override bool EvaluateCanPlayActionSpecific()
    {
        if (m_CardResourceTarget == ECardResourceTarget.ThisCard || m_CardResourceTarget == ECardResourceTarget.AnyOfYourCards)
        {
            // ThisCard restricts the check to the owning card; -1 lets any of the player's cards
            // qualify.
            int cardIdToCheck = m_CardResourceTarget == ECardResourceTarget.ThisCard ? m_CardID : -1;
            return CheckPlayerCardResources(PlayerID, cardIdToCheck);
        }
        else if (m_CardResourceTarget == ECardResourceTarget.AnotherOfYourCards)
        {
            // Playable as soon as another card of this player holds the same resource type. No
            // count or protection check is made here.
            foreach (var cardResources in MonoSingleton<GameManager>.Instance.Game.GameData.GetPlayerBoardData(PlayerID).ResourcesOnCards)
            {
                if (cardResources.Key != m_CardID && cardResources.Value.Item1 == m_ResourceType)
                {
                    return true;
                }
            }
            return false;
        }
       
        else 
        {
            // For the remaining targets, solo games are playable without inspecting any board.
            if (MonoSingleton<GameManager>.Instance.Game.GameInfo.IsSoloModeGame())
            {
                return true;
            }
            // Otherwise playable if any player in the target set has a qualifying card.
            List<int> playerIDs = GetPlayersByTarget();
            for (int i = 0; i < playerIDs.Count; i++)
            {
                if (CheckPlayerCardResources(playerIDs[i]))
                {
                    return true;
                }
            }
            
        }
        return false;
    }

    /// <summary>
    /// Retargets the action and takes the resource type from the card's HeldResource, so a None
    /// wildcard becomes concrete.
    /// </summary>
    public void SetTargetCardID(int aCardID)
    {
        m_CardID = aCardID;
        var targetCard = MonoSingleton<GameManager>.Instance.DataSet.CardDataSet.GetCardById(aCardID);
        m_ResourceType = targetCard.HeldResource;
    }

    public void SetQuantity(int aNewQuantity)
    {
        m_Amount = aNewQuantity;
    }

    /// <summary>
    /// Scans one player's card resources for a card that can receive or give the resource; aCardID
    /// -1 accepts any card.
    /// </summary>
    private bool CheckPlayerCardResources(int aPlayerID, int aCardID = -1)
    {
        TM_PlayerBoardData playerBoard = MonoSingleton<GameManager>.Instance.Game.GameData.GetPlayerBoardData(aPlayerID);
        bool foundResource = false;
        bool foundOfRequiredAmount = false;
        bool requiredAmountPositive = false;

        // Adds (including zero) only need a matching card to exist, and ThisCard needs nothing at
        // all.
        if (m_Amount >= 0)      //If a positive amount is required any card is valid
        {
            requiredAmountPositive = true;

            if (m_CardResourceTarget == ECardResourceTarget.ThisCard) //If the target is this card it is always ok as the hand card is a good enough support.
            {
                return true;
            }
        }

        var targetResource = new TM_ResourceData { ResourceType = m_ResourceType };

        foreach (var cardResources in playerBoard.ResourcesOnCards)
        {
            //Substracting from ourselves is a valid case
            if (m_Amount > 0 || cardResources.Key != m_CardID || m_CardResourceTarget != ECardResourceTarget.AnyCard)
            {
                // The card must already hold at least the minimum.
                if (cardResources.Value.Item2 >= m_MinimumAmountNeeded)
                {
                    // Removals skip cards protected from everyone and resources protected against
                    // the acting player. Adds ignore protection.
                    if (m_Amount > 0 || !(playerBoard.IsCardAndRessourceProtectedFromEveryone(cardResources.Key, targetResource) || playerBoard.IsResourceProtected(targetResource, PlayerID)))
                    {
                        TM_CardData tempCardData = MonoSingleton<GameManager>.Instance.DataSet.CardDataSet.GetCardById(cardResources.Key);
                        TM_CardData destCardData = MonoSingleton<GameManager>.Instance.DataSet.CardDataSet.GetCardById(m_CardID);
                        // With a None wildcard, every card's own type matches.
                        var destResourceType = m_ResourceType == EResourceType.None ? cardResources.Value.Item1 : m_ResourceType;
                        if (cardResources.Value.Item1 == destResourceType)
                        {
                            if (aCardID == -1 || cardResources.Key == aCardID)
                            {
                                foundResource = true;
                            
                                //Checking if we can substract to our self or to others
                                if (m_Amount < 0 && cardResources.Value.Item2 >= Math.Abs(m_MinimumAmountNeeded)) 
                                {
                                    foundOfRequiredAmount = true;
                                }
                            }
                        }
                    }
                }
            }
        }

        // && binds before ||. foundOfRequiredAmount can only become true when m_Amount < 0, so
        // adds return foundResource and removals return foundOfRequiredAmount.
        return foundOfRequiredAmount || requiredAmountPositive && foundResource;
    }

    public override bool RequireInputToCompleteAction(GameActionEvent aGameActionEvent)
    {
        // Input is needed only while the event is still empty. Once a confirm callback or the AI
        // evaluation fills cards, resource info or target, the action completes without input.
        return aGameActionEvent.Cards.Count == 0 && aGameActionEvent.ResourceInfo == null && aGameActionEvent.TargetPlayerLocalID == 0;
    }

    /// <summary>
    /// The resource type comes from the chosen card's HeldResource, not from m_ResourceType. The
    /// target player is set to the acting player.
    /// </summary>
    public void ConfigureActionEvent(int aCardID, int aTargetPlayerID)
    {
        var targetCard = MonoSingleton<GameManager>.Instance.DataSet.CardDataSet.GetCardById(aCardID);

        GameActionEvent gameActionEvent = GetActionEvent();
        gameActionEvent.ResourceInfo = new ResourceInformation((int)targetCard.HeldResource, false, m_Amount);
        gameActionEvent.Cards = new List<int> { aCardID };
        gameActionEvent.TargetPlayerLocalID = PlayerID;
    }

    public override void AskUserForInput(Action aCallback)
    {
        // Stored first so the confirm handlers can consume it, whether confirmation comes from a
        // screen or immediately below.
        SetEndOfPlayCallback(aCallback);

        var game = MonoSingleton<GameManager>.Instance.Game;
        GameFlow gameFlow = game.GameFlow;

        //Ignore this action in replays
        if (m_CardResourceTarget == ECardResourceTarget.ThisCard)
        {
            // In replays, reloads, or when another player's turn involves card ID 172, the action
            // confirms on the owning card without showing a screen.
            if (gameFlow.IsReplay || gameFlow.IsReloadingGame || (PlayerID != game.GameInfo.CurrentPlayer.LocalID && m_CardID == 172))
            {
                m_InputPrevented = true;
                OnConfirmAddResource(m_CardID);
                return;
            }
        }

        m_InputPrevented = false;
        HUDScreenManager screenManager = game.HUD.HUDScreenManager;
        switch (m_CardResourceTarget)
        {
            // Own-card screen locked to the owning card.
            case ECardResourceTarget.ThisCard:
                var screenInfo = new PlayerCardResourceScreenInfo()
                {
                    PlayerID = PlayerID,
                    CardID = m_CardResourceTarget == ECardResourceTarget.ThisCard ? m_CardID : -1,
                    CardIDToIgnore = -1,
                    ResourceToAdd = m_ResourceType,
                    ResourceQuantity = m_Amount,
                    MinimumResourcesNeeded = m_MinimumAmountNeeded,
                    OnConfirmCallback = OnConfirmAddResource
                };
                screenManager.ShowScreen(EScreen.PlayerCardResourceScreen, "", screenInfo);
                return;  
            case ECardResourceTarget.AnotherOfYourCards: //If we request a resource of our own cards it's only ourselves
            case ECardResourceTarget.AnyOfYourCards:
                // The CardID expression is always -1 here. AnotherOfYourCards hides the owning
                // card through CardIDToIgnore.
                var tRscreenInfo = new PlayerCardResourceScreenInfo()
                {
                    PlayerID = PlayerID,
                    CardID = m_CardResourceTarget == ECardResourceTarget.ThisCard ? m_CardID : -1,
                    CardIDToIgnore = m_CardResourceTarget == ECardResourceTarget.AnotherOfYourCards ? m_CardID : -1,
                    ResourceToAdd = m_ResourceType,
                    ResourceQuantity = m_Amount,
                    MinimumResourcesNeeded = m_MinimumAmountNeeded,
                    OnConfirmCallback = OnConfirmAddResource
                };
                screenManager.ShowScreen(EScreen.PlayerCardResourceScreen, "", tRscreenInfo);
                return;
            case ECardResourceTarget.AnyOpponentCard:
            case ECardResourceTarget.AnyCard: //can also remove resources from your own, check should be done when selecting card
                // The player list comes from GetPlayersByTarget. Confirmation goes to
                // OnConfirmRemoveResource, which writes m_Amount whatever its sign.
                var oScreenInfo = new OpponentCardResourceScreenInfo
                {
                    PlayerIDs = GetPlayersByTarget(),
                    ResourceToAdd = m_ResourceType,
                    AmountToAdd = m_Amount,
                    MinimumAmountNeeded = m_MinimumAmountNeeded,
                    OnConfirmCallback = OnConfirmRemoveResource
                };

                screenManager.ShowScreen(EScreen.OpponentCardResourceScreen, "", oScreenInfo);
                return;
        }
    }

    /// <summary>
    /// Builds a new list on each call, so callers such as the AI evaluation may remove entries.
    /// Example with players 1, 2 and 3 and PlayerID 2: AnyOpponentCard gives [1,3] and AnyCard
    /// gives [1,2,3].
    /// </summary>
    private List<int> GetPlayersByTarget()
    {
        List<int> validPlayers = new List<int>();
        List<int> playerIDs = MonoSingleton<GameManager>.Instance.Game.GameInfo.GetPlayersLocalIDs();

        switch (m_CardResourceTarget)
        {
            case ECardResourceTarget.ThisCard:
            case ECardResourceTarget.AnyOfYourCards:
            case ECardResourceTarget.AnotherOfYourCards: 
                validPlayers.Add(PlayerID);
                break;
            case ECardResourceTarget.AnyCard:
                validPlayers.AddRange(playerIDs);
                break;
            case ECardResourceTarget.AnyOpponentCard:
                for (int i = 0; i < playerIDs.Count; i++)
                {
                    if (playerIDs[i] != PlayerID)
                    {
                        validPlayers.Add(playerIDs[i]);
                    }
                }
                break;
        }

        return validPlayers;
    }

    private void OnConfirmAddResource(int aCardID)
    {
        ConfigureActionEvent(aCardID, PlayerID);
        ConsumeEndOfPlayCallback();
    }

    private void OnConfirmRemoveResource(int aPlayerID, int aCardID)
    {
        GameActionEvent gameActionEvent = GetActionEvent();

        if(aPlayerID == -1)
        {
            // With aPlayerID -1, the type falls back to m_ResourceType, and the -1 target makes
            // HandleGameActionEvent skip the board change.
            gameActionEvent.ResourceInfo = new ResourceInformation((int)m_ResourceType, false, m_Amount);
        }
        else
        {
            var targetCard = MonoSingleton<GameManager>.Instance.DataSet.CardDataSet.GetCardById(aCardID);
            gameActionEvent.ResourceInfo = new ResourceInformation((int)targetCard.HeldResource, false, m_Amount);
        }

        gameActionEvent.Cards = new List<int> { aCardID }; //take resource from aCardID by this amount
        //Do not take resource from you, take it from the targeted player ID
        gameActionEvent.TargetPlayerLocalID = aPlayerID;
        ConsumeEndOfPlayCallback();
    }

    protected override float EvaluateAICostSpecific()
    {
        return 0;
    }

    /// <summary>
    /// Besides returning a score, this writes the chosen card, resource info and target player into
    /// the action event.
    /// </summary>
    public override float EvaluateAIValueSpecific()
    {
        float retVal = 0;
        GameActionEvent gameActionEvent = GetActionEvent();
        List<int> playerIDs = GetPlayersByTarget();
        int targetCardID = 0;
        switch (m_CardResourceTarget)
        {
            case ECardResourceTarget.ThisCard:
                targetCardID = m_CardID;
                // The owning card may have no resource entry yet, so it is scored as holding zero.
                TupleLH<EResourceType, int> cardResources = new TupleLH<EResourceType, int>(m_ResourceType, 0);
                if (m_PlayerBoardData.ResourcesOnCards.ContainsKey(m_CardID))
                {
                    cardResources = m_PlayerBoardData.ResourcesOnCards[m_CardID];
                }
                retVal = EvaluateCardValue(m_CardID, cardResources, true, m_PlayerBoardData);
                gameActionEvent.TargetPlayerLocalID = PlayerID;
                break;
            case ECardResourceTarget.AnyCard:
                // AnyCard tries opponents first and falls back to the player's own cards only when
                // no opponent card scored (best ID 0).
                playerIDs.Remove(PlayerID);
                targetCardID = EvaluateBestCard(playerIDs, out retVal);
                if(targetCardID <= 0)
                {
                    targetCardID = EvaluateBestCard(new List<int>() { PlayerID }, out retVal);
                }
                break;
            case ECardResourceTarget.AnyOfYourCards:
            case ECardResourceTarget.AnyOpponentCard:
            case ECardResourceTarget.AnotherOfYourCards:
                targetCardID = EvaluateBestCard(playerIDs, out retVal);
                break;
        }

        // The event is filled only when a card was chosen. Otherwise retVal may be float.MinValue.
        if (targetCardID > 0)
        {
            EResourceType targetResourceType = MonoSingleton<GameManager>.Instance.DataSet.CardDataSet.GetCardById(targetCardID).HeldResource;
            gameActionEvent.Cards = new List<int> { targetCardID };
            gameActionEvent.ResourceInfo = new ResourceInformation((int)targetResourceType, false, m_Amount);
        }
        
        return retVal;
    }

    /// <summary>
    /// Returns the highest-scoring card across the listed players, keeping the first card on ties,
    /// and records its owner as the event target. Returns 0 with float.MinValue when nothing scores
    /// above float.MinValue.
    /// </summary>
    private int EvaluateBestCard(List<int> playerIDs, out float value)
    {
        int bestCardId = 0;
        float maxCardScore = float.MinValue;
        TM_PlayerBoardData playerBoard;

        for (int i = 0; i < playerIDs.Count; i++)
        {
            playerBoard = MonoSingleton<GameManager>.Instance.Game.GameData.GetPlayerBoardData(playerIDs[i]);
            foreach (var cardResources in playerBoard.ResourcesOnCards)
            {
                var cardId = cardResources.Key;
                if (!((cardId == m_CardID) && m_CardResourceTarget == ECardResourceTarget.AnotherOfYourCards))
                {
                    float score = EvaluateCardValue(cardId, cardResources.Value, playerIDs[i] == PlayerID, playerBoard);
                    if (maxCardScore < score)
                    {
                        maxCardScore = score;
                        bestCardId = cardId;
                        GameActionEvent gameActionEvent = GetActionEvent();
                        gameActionEvent.TargetPlayerLocalID = playerIDs[i];
                    }
                }
            }
        }

        value = maxCardScore;
        return bestCardId;
    }

    /// <summary>
    /// Scores one card as a source or destination. Rejected cards get float.MinValue, which
    /// EvaluateBestCard never picks.
    /// </summary>
    private float EvaluateCardValue(int aCardID, TupleLH<EResourceType, int> aCardResources, bool aPlayerCard, TM_PlayerBoardData aPlayerBoardData)
    {
        TM_CardData cardData = MonoSingleton<GameManager>.Instance.DataSet.CardDataSet.GetCardById(aCardID);
        var targetResourceType = m_ResourceType == EResourceType.None ? aCardResources.Item1 : m_ResourceType;
        TM_ResourceData resourceData = new TM_ResourceData { ResourceType = targetResourceType };
        bool takeResource = m_Amount < 0;

        //Card resources check
        if(aCardResources.Item1 != targetResourceType || 
            (takeResource && aCardResources.Item2 == 0) ||
            (m_CardResourceTarget == ECardResourceTarget.AnyCard && aPlayerCard && m_CardID == aCardID) ||
            (takeResource && aPlayerBoardData.IsCardAndRessourceProtectedFromEveryone(cardData.CardId, resourceData)) ||
            (takeResource && !aPlayerCard && aPlayerBoardData.IsResourceProtected(resourceData, PlayerID)))
        {
            return float.MinValue;
        }

        //Compute real amount (we may not be able to remove all the desired resources)
        int realAmount = m_Amount;
        // Caps a removal at what the card holds. Example: amount -3 on a card holding 2 gives
        // realAmount 2.
        if (takeResource && aCardResources.Item2 < Math.Abs(m_Amount))
        {
            realAmount = aCardResources.Item2;
        }

        float victoryDeltaFromVpIncrease = 0;
        // Applies only when this card earns victory points per held resource of the target type.
        if(cardData.VictoryPointEffect != null && cardData.VictoryPointEffect.VPEffect == ECardVPEffect.ByCardResource && cardData.HeldResource == targetResourceType)
        {
            TM_CardData handCardData = MonoSingleton<GameManager>.Instance.DataSet.CardDataSet.GetCardById(m_CardID);
            // Taking from an own card is compared with the owning card's VP per resource. A zero
            // or negative difference (for example equal ratios) is returned at once as the score.
            if (aPlayerCard && takeResource)
            {
                float currentVpPerResource = handCardData.VictoryPointEffect != null ? handCardData.VictoryPointEffect.Value / handCardData.VictoryPointEffect.CardResourceAmount : 0;
                float newVpPerResource = cardData.VictoryPointEffect != null ? cardData.VictoryPointEffect.Value / cardData.VictoryPointEffect.CardResourceAmount : 0;
                float deltaVp = (currentVpPerResource - newVpPerResource) * m_PlayerDynamicValues.VictoryPointValue;
                if(deltaVp <= 0)
                {
                    return deltaVp;
                }
            }
            victoryDeltaFromVpIncrease = m_PlayerDynamicValues.VictoryPointValue;
        }
        
        float retVal = 0;
        // Adds score amount times resource value, plus the VP bonus on own cards only.
        if (m_Amount > 0)
        {
            retVal += m_Amount * m_PlayerDynamicValues.GetResourceValueByType(targetResourceType);
            if (aPlayerCard)
            {
                retVal += victoryDeltaFromVpIncrease; 
            }
        }
        else
        {
            // Removals from opponents get an extra half resource value. Example: value 4,
            // realAmount 2, no VP bonus: opponent card 2*(4+2)=12, own card 2*4=8.
            float resourceBonus = !aPlayerCard ? m_PlayerDynamicValues.GetResourceValueByType(targetResourceType) / 2 : 0;
            retVal += Math.Abs(realAmount * (m_PlayerDynamicValues.GetResourceValueByType(targetResourceType) + resourceBonus + victoryDeltaFromVpIncrease));
        }
        
        return retVal;
    }

    public override GameActionEvent CreateActionEventSpecific()
    {
        // Only the acting player, the allowed player and the action type are set here. Cards,
        // resource info and target are filled later.
        return new GameActionEvent(PlayerID, 
            MonoSingleton<GameManager>.Instance.Game.GameInfo.UserAllowedToPlayLocalID, 
            (int)EActionType.AddResourceToCard);
    }

    public override void HandleGameActionEvent(GameActionEvent aGameActionEvent, Action aCallback)
    {
        // Uses only the first card, so the event must carry at least one.
        int cardID = aGameActionEvent.Cards[0];
        ResourceInformation resourceInfo = aGameActionEvent.ResourceInfo;
        int playerID = aGameActionEvent.TargetPlayerLocalID;

        // A -1 target leaves every board unchanged.
        if (playerID != -1)
        {
            TM_Game game = MonoSingleton<GameManager>.Instance.Game;
            game.GameData.GetPlayerBoardData(playerID).AddResourceToCard(cardID, (EResourceType)resourceInfo.ResourceType, resourceInfo.Quantity);
        }

        // Without a callback, only the board change above happens. With one, the quantity
        // animation plays, then the HUD returns to the local player before the callback runs.
        if (aCallback != null)
        {
            DOTween.Sequence()
                .Append(MonoSingleton<GameManager>.Instance.Game.HUD.PlayerTabs.GetResourceQuantityChangeSequence(playerID, (EResourceType)resourceInfo.ResourceType, false, resourceInfo.Quantity))
                .AppendCallback(() =>
                {
                    TM_Game currentGame = MonoSingleton<GameManager>.Instance.Game;
                    currentGame.HUD.ChangePlayer(currentGame.GameInfo.GetMyPlayerLocalId());
                    aCallback();
                });
        }
    }

    public override void AsmoLogInfoAction(TorsaNix.Utils.AsmoLogger.Severity severity, string message)
    {
        // Only forwards to the base logger.
        base.AsmoLogInfoAction(severity, message);
    }

}
