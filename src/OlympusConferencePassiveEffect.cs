/*
 * Each Science tag on a card the owner plays triggers an effect with two states, tied to this
 * card's Science tokens: with no token it adds one, and with a token it removes one and draws a
 * card. Activation builds both sets of actions once, and GetActivatedPlayerActions picks a set
 * from the current token count on the card. For several triggers at once it simulates the token
 * count, switching between the two states. The AI value is the Science tag weight times
 * GenLeftMultiplier.
 */
using Eppy;
using LorvaTor;
using System.Collections.Generic;

public class OlympusConferencePassiveEffect : PlayerPassiveEffect
{
    #region Variables
    private int m_CardID;
    private ETagType m_RequiredTag;
    private AddResourceToCardPlayerAction m_FirstEffectAction;
    private List<PlayerAction> m_SecondEffectPlayerActions;
    #endregion

    public OlympusConferencePassiveEffect(int aPlayerID, int aCardID, TM_CardEffect aEffectData) : base(aPlayerID)
    {
        // The required tag is fixed to Science here instead of being read from the card data.
        m_CardID = aCardID;
        m_RequiredTag = ETagType.Science;
    }

    #region PassiveAction Interactions
    protected override void ActivatePassiveEffect()
    {
        if (GameManager.Instance.Game.GameInfo.GetPlayerWithLocalId(PlayerID).AIAgent.AILevel >= EAILevel.Medium)
        {
            m_PlayerBoardData.PlayerDynamicValues.IncrementTagBonusValue(m_RequiredTag, 1);
        }

        // Both action sets must exist before GetActivatedPlayerActions runs, because it returns
        // them directly. All three actions are also registered through AddPlayerAction.
        CreateFirstEffectPlayerAction();
        CreateSecondEffectPlayerActions();
    }
    #endregion

    #region PlayerAction Creation
    public override List<PlayerAction> GetActivatedPlayerActions()
    {
        TupleLH<EResourceType, int> cardResources = null;
        if (m_PlayerBoardData.ResourcesOnCards.ContainsKey(m_CardID))
        {
            cardResources = m_PlayerBoardData.ResourcesOnCards[m_CardID];
        }
        return GetActivatedPlayerActions(cardResources);
    }

    private List<PlayerAction> GetActivatedPlayerActions(TupleLH<EResourceType, int> aCardResources)
    {
        // A missing entry for the card, or zero tokens, counts as empty and gives the add-token
        // action.
        if (aCardResources != null && aCardResources.Item2 > 0)
            return m_SecondEffectPlayerActions;

        return new List<PlayerAction>() { m_FirstEffectAction };
    }

    public override List<PlayerAction> GetActivatedPlayerActionsForMultipleTriggers()
    {
        // The capacity assumes the two-action set on every trigger, which is enough for any mix of
        // the two states.
        List<PlayerAction> activatedPlayerActions = new List<PlayerAction>(m_SecondEffectPlayerActions.Count * TriggerCount);
        TupleLH<EResourceType, int> totalScienceTokensOnCard = new TupleLH<EResourceType, int>(EResourceType.Science, 0);

        if (m_PlayerBoardData.ResourcesOnCards.ContainsKey(m_CardID))
        {
            totalScienceTokensOnCard.Item2 = m_PlayerBoardData.ResourcesOnCards[m_CardID].Item2;
        }

        for (int i = 0; i < TriggerCount; i++)
        {
            var activatedPlayerActionsPerIteration = GetActivatedPlayerActions(totalScienceTokensOnCard);
            activatedPlayerActions.AddRange(activatedPlayerActionsPerIteration);

            // For example, starting with 1 token and 3 triggers gives remove and draw (token count
            // now 0), then add (count 1), then remove and draw again.
            if (totalScienceTokensOnCard.Item2 > 0)
                totalScienceTokensOnCard.Item2--;
            else
                totalScienceTokensOnCard.Item2++;
        }
        return activatedPlayerActions;
    }
    #endregion

    #region Event Listeners
    private void OnCardPlayed(CardPlayedArgs aArgs)
    {
        if (PlayerID != aArgs.PlayerID)
            return;

        var cardTags = aArgs.CardData.Tags;

        // The effect triggers once per matching tag, so a card with two Science tags triggers it
        // twice.
        for (int i = 0; i < cardTags.Count; i++)
        {
            var tagType = cardTags[i];

            if (m_RequiredTag.Equals(tagType))
            {
                TriggerEffect();
            }
        }
    }
    #endregion

    #region Evaluator
    protected override float GetPassiveEffectCustomValue()
    {
        float newValue = 0;
        newValue += m_PlayerBoardData.PlayerDynamicValues.GetResourceDiscountValueByTagType(m_RequiredTag) * m_PlayerBoardData.PlayerDynamicValues.GenLeftMultiplier;

        return newValue;
    }
    #endregion


    protected override void InitializeData()
    {

    }

    protected override void AttachListeners()
    {
        CardPlayerAction.OnCardPlayed += OnCardPlayed;
    }

    public override void DetachListeners()
    {
        CardPlayerAction.OnCardPlayed -= OnCardPlayed;
    }

    private void CreateFirstEffectPlayerAction()
    {
        //We know we are in the case of the card being empty so we add 1 token.
        m_FirstEffectAction = new AddResourceToCardPlayerAction(PlayerID, m_CardID, EResourceType.Science, ECardResourceTarget.ThisCard, 1, 0, false);
        AddPlayerAction(m_FirstEffectAction);
    }

    private void CreateSecondEffectPlayerActions()
    {
        //We know we are in the case of the card NOT being empty so we remove a token and draw a card.
        var removeToken = new AddResourceToCardPlayerAction(PlayerID, m_CardID, EResourceType.Science, ECardResourceTarget.ThisCard, -1, 0, false);
        AddPlayerAction(removeToken);
        var drawCard = new DrawCardPlayerAction(PlayerID, 1);
        AddPlayerAction(drawCard);
        m_SecondEffectPlayerActions = new List<PlayerAction>(2) { removeToken, drawCard };
    }
}
