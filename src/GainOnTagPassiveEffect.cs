/*
 * Rewards playing cards that carry a set of required tags by chaining the card's gained effects
 * once per match. OnCardPlayed and GetResourcesForAction both count how many times the played card
 * has every required tag and keep the minimum. The first triggers the effect that many times, and
 * the second previews the income that would give. Activation queues one player action per gained
 * effect and, for Medium-or-higher AI, records tag bonus weights. GetRequiredTags expands the
 * required tags from flags into a list.
 */
using Eppy;
using LorvaTor;
using System;
using System.Collections.Generic;
using System.Linq;
public class GainOnTagPassiveEffect : PlayerPassiveEffect
{
    private GainOnTagEffect m_EffectData;
    private int m_CardID;

    public GainOnTagPassiveEffect(int aPlayerID, int aCardID, TM_CardEffect aEffectData) : base(aPlayerID)
    {
        // The data must be a GainOnTagEffect, since every method reads m_EffectData.
        m_EffectData = aEffectData as GainOnTagEffect;
        m_CardID = aCardID;
    }

    protected override void ActivatePassiveEffect()
    {
        PlayerActionCreationArgs argsForCreationOfPlayerActions = new PlayerActionCreationArgs()
        {
            PlayerID = PlayerID,
            CardID = m_CardID,
        };

        PlayerAction chainedPlayerAction;
        for (int i = 0; i < m_EffectData.GainedEffects.Count; i++)
        {
            chainedPlayerAction = m_EffectData.GainedEffects[i].CreatePlayerAction(argsForCreationOfPlayerActions);
            AddPlayerAction(chainedPlayerAction);
        }

        // Tag bonus weights are recorded only for AI players at Medium level or higher.
        if (GameManager.Instance.Game.GameInfo.GetPlayerWithLocalId(PlayerID).AIAgent.AILevel >= EAILevel.Medium)
        {
            foreach (GainOnTagEffect.TagBonus tagBonus in m_EffectData.TagBonuses)
            {
                m_PlayerBoardData.PlayerDynamicValues.IncrementTagBonusValue(tagBonus.TagType, tagBonus.BonusValue);
            }
        }
    }
    public override Dictionary<TM_ResourceData, int> GetResourcesForAction(PlayerAction action)
    {
        Dictionary<TM_ResourceData, int> resourcesGained = new Dictionary<TM_ResourceData, int>();

        // Only card plays count. Another player's plays count only when the target is Everyone.
        if ((PlayerID != action.PlayerID && !m_EffectData.Target.Equals(ECardTarget.Everyone)) || !(action is CardPlayerAction))
        {
            return resourcesGained;
        }

        var requiredTags = GetRequiredTags();
        var cardTags = (action as CardPlayerAction).CardData.Tags;
        // Starting from the card's tag count caps the result. With no required tags the loop does
        // nothing, and the count stays at the card's total number of tags.
        var timesRequired = cardTags.Count;

        for (int i = 0; i < requiredTags.Count; i++)
        {
            ETagType requiredTag = requiredTags[i];
            var currentTagTimesRequired = cardTags.Count(cardTag => cardTag == requiredTag);
            if (currentTagTimesRequired < 0)
            {
                return resourcesGained;
            }
            // For example, requiring Science and Space on a card tagged Science, Science, Space
            // gives counts of 2 and 1, so the gain applies once.
            timesRequired = Math.Min(timesRequired, currentTagTimesRequired);
        }

        // Each repetition builds new player actions only to read their income; none of them are
        // queued.
        for (int i = 0; i < timesRequired; i++)
        {
            var args = new PlayerActionCreationArgs()
            {
                PlayerID = PlayerID,
                CardID = m_CardID
            };
            for (int x = 0; x < m_EffectData.GainedEffects.Count; x++)
            {
                var newResources = m_EffectData.GainedEffects[x].CreatePlayerAction(args).GetResourcesIncome();
                foreach (var key in newResources.Keys)
                {
                    // Income from all repetitions and all gained effects is summed per resource
                    // key.
                    if (resourcesGained.ContainsKey(key))
                    {
                        resourcesGained[key] += newResources[key];
                    }
                    else
                    {
                        resourcesGained.Add(key, newResources[key]);
                    }
                }
            }
        }
        return resourcesGained;
    }

    protected override float GetPassiveEffectCustomValue()
    {
        float newValue = 0;
        float tagValue = 0;

        //Adds the ResourceIncreased types to the tag value
        for (int i = 0; i < m_EffectData.GainedEffects.Count; i++)
        {
            switch (m_EffectData.GainedEffects[i].EffectType)
            {
                case ECardEffect.IncreaseResource:
                    IncreaseResourceEffect data = m_EffectData.GainedEffects[i] as IncreaseResourceEffect;
                    tagValue += m_PlayerBoardData.PlayerDynamicValues.GetResourceValueByType(data.ResourceType) * data.Value; ;
                    break;
            }
        }

        //Once tagvalue is generated, add its sum to totalValue for each tag that applies.
        var allTags = Enum.GetValues(typeof(ETagType));
        // Each required tag adds its discount weight times tagValue times GenLeftMultiplier, so
        // requiring two tags counts tagValue twice.
        for (int i = 0; i < allTags.Length; i++)
        {
            var tag = (ETagType)allTags.GetValue(i);
            if (m_EffectData.RequiredTags.HasOffsetFlag(tag))
            {
                newValue += m_PlayerBoardData.PlayerDynamicValues.GetResourceDiscountValueByTagType(tag) * tagValue * m_PlayerBoardData.PlayerDynamicValues.GenLeftMultiplier;
            }
        }
        return newValue;
    }
    protected override void InitializeData() { }
    protected override void AttachListeners()
    {
        CardPlayerAction.OnCardPlayed += OnCardPlayed;
    }
    public override void DetachListeners()
    {
        CardPlayerAction.OnCardPlayed -= OnCardPlayed;
    }

    private void OnCardPlayed(CardPlayedArgs aArgs)
    {
        // Same owner and target filter as GetResourcesForAction, so the preview and the real
        // trigger agree.
        if ((PlayerID != aArgs.PlayerID) && (!m_EffectData.Target.Equals(ECardTarget.Everyone)))
        {
            return;
        }

        var requiredTags = GetRequiredTags();
        var cardTags = aArgs.CardData.Tags;
        var timesRequired = cardTags.Count;

        for (int i = 0; i < requiredTags.Count; i++)
        {
            ETagType requiredTag = requiredTags[i];
            var currentTagTimesRequired = cardTags.Count(cardTag => cardTag == requiredTag);
            if (currentTagTimesRequired < 0)
            {
                return;
            }
            timesRequired = Math.Min(timesRequired, currentTagTimesRequired);
        }

        // The minimum count from the loop is passed as the number of triggers, and it can be 0
        // when a required tag is missing.
        TriggerEffect(timesRequired);
    }

    /// <summary>
    /// Goes through every ETagType value and keeps the ones set in RequiredTags, in enum order.
    /// </summary>
    private List<ETagType> GetRequiredTags()
    {
        var requiredTags = new List<ETagType>();
        var allTags = Enum.GetValues(typeof(ETagType));
        for (int i = 0; i < allTags.Length; i++)
        {
            ETagType tag = (ETagType)allTags.GetValue(i);
            if (m_EffectData.RequiredTags.HasOffsetFlag(tag))
            {
                requiredTags.Add(tag);
            }
        }
        return requiredTags;
    }
}
