using System;
using System.Collections.Generic;
using RentaBex.WelviNor.Game.Domain.GameState.Events;
using RentaBex.WelviNor.Plugin.Domain.GameState;
using LorvaTor;
using UnityEngine;
using LorvaTor.Audio;
using TorsaNix.Utils;
using LorvaTor.Configuration;
using RentaBex.WelviNor.Game.Domain.GameState.Events;
using RentaBex.WelviNor.Plugin.Domain.GameState;

/// <summary>
/// Builds a child action per gained effect; its own event does nothing and the children carry the
/// gain.
/// </summary>
public class GainOnTagPlayerAction : PlayerAction
{
    private readonly ETagType          m_RequiredTags;
    private readonly GainOnTagEffect   m_GainOnTagEffect;

    public GainOnTagPlayerAction(int aPlayerID, GainOnTagEffect aGainOnTagEffect) : base(aPlayerID)
    {
        m_GainOnTagEffect = aGainOnTagEffect;
        m_RequiredTags    = m_GainOnTagEffect.RequiredTags;
        
        foreach (TM_CardEffect gainedEffect in m_GainOnTagEffect.GainedEffects)
        {
            switch (gainedEffect.EffectType)
            {
                case ECardEffect.IncreaseResource:
                {
                    var data = gainedEffect as IncreaseResourceEffect;
                    // With CalculateWithTags the gain scales with the player's tag count;
                    // otherwise it is the effect's fixed value.
                    if (m_GainOnTagEffect.CalculateWithTags)
                    {
                        var incResPlayerAction = new IncreaseResourceByTagPlayerAction(PlayerID,
                            data.ResourceType, data.IsResourceProduction,
                            m_RequiredTags, m_GainOnTagEffect.AmountRequired,
                            m_GainOnTagEffect.Target, m_GainOnTagEffect.EnabledWildTags);
                        AddChildAction(incResPlayerAction);
                    }
                    else
                    {
                        AddChildAction(new IncreaseResourcePlayerAction(PlayerID, data.ResourceType, data.IsResourceProduction, data.Value));
                    }

                    break;
                }

                case ECardEffect.IncreaseTerraformingRating:
                {
                    var data = gainedEffect as IncreaseTerraformingRatingEffect;
                    AddChildAction(new IncreaseTerraformingRatingPlayerAction(PlayerID, m_RequiredTags, m_GainOnTagEffect.Target, data.Value, m_GainOnTagEffect.EnabledWildTags));
                    break;
                }

                // Unsupported effect types are only logged, so the card then grants nothing for
                // them.
                default:
                    Debug.LogError($"Effect of type {gainedEffect.EffectType} has not yet been implemented in GainOnTagPlayerAction.");
                    break;
            }
        }
    }

    /// <summary>
    /// Tag bonuses are added and removed with the same values, so the two methods must stay
    /// symmetric.
    /// </summary>
    protected override void AddDyamicValuesModifiers()
    {
        foreach (GainOnTagEffect.TagBonus tagBonus in m_GainOnTagEffect.TagBonuses)
        {
            m_PlayerDynamicValues.IncrementTagBonusValue(tagBonus.TagType, tagBonus.BonusValue);
        }
    }

    protected override void RemoveDyamicValuesModifiers()
    {
        foreach (GainOnTagEffect.TagBonus tagBonus in m_GainOnTagEffect.TagBonuses)
        {
            m_PlayerDynamicValues.IncrementTagBonusValue(tagBonus.TagType, -tagBonus.BonusValue);
        }
    }

    protected override bool EvaluateCanPlayActionSpecific()
    {
        bool hasMinimumAmountTag = true;

        // Only conditional effects check the player's own tag count, including wild tags when
        // enabled, against AmountRequired; others are always playable.
        if (m_GainOnTagEffect.Conditionnal)
        {
            hasMinimumAmountTag = PlayerActionQuantityCalculator.CalculateQuantityByPlayerTags(m_RequiredTags, 
                new List<int> {PlayerID}, PlayerID, m_GainOnTagEffect.EnabledWildTags) >= m_GainOnTagEffect.AmountRequired;
        }

        return hasMinimumAmountTag;
    }

    public override bool RequireInputToCompleteAction(GameActionEvent aGameActionEvent)
    {
        return false;
    }

    protected override float EvaluateAICostSpecific()
    {
        return 0f;
    }

    public override float EvaluateAIValueSpecific()
    {
        return 0f;
    }

    public override GameActionEvent CreateActionEventSpecific()
    {
        return new GameActionEvent(PlayerID, MonoSingleton<GameManager>.Instance.Game.GameInfo.UserAllowedToPlayLocalID, (int) EActionType.GainOnTag)
        {
            TagType = (int) m_RequiredTags
        };
    }

    public override void HandleGameActionEvent(GameActionEvent aGameActionEvent, Action aCallback)
    {
        aCallback?.Invoke();
    }
}
