/*
 * Static helpers that test whether a card effect or action object belongs to the class paired with
 * an enum kind. Each test is a type check, so an instance of a subclass also matches, and a null
 * object gives false. The effect and action enums both have IncreaseResource, but they map to
 * different classes.
 */
using LorvaTor;
using UnityEngine;

public class CardUtils
{
    /// <summary>
    /// Kinds not listed in the switch fall to default and return false, whatever the effect's
    /// class.
    /// </summary>
    public static bool IsEffectOfType(TM_CardEffect aEffect, ECardEffect aType)
    {
        switch(aType)
        {
            case ECardEffect.IncreaseResource:
                return aEffect is IncreaseResourceEffect;
            case ECardEffect.AddCard:
                return aEffect is AddCardEffect;
            case ECardEffect.SpendToGain:
                return aEffect is SpendToGainEffect;
            case ECardEffect.ChangeCardRequirement:
                return aEffect is ChangeRequirementEffect;
            case ECardEffect.IncreaseTerraformingRating:
                return aEffect is IncreaseTerraformingRatingEffect;
            case ECardEffect.AddCardWithTag:
                return aEffect is AddCardWithTagEffect;
            default:
                return false;
        }

    }

    /// <summary>
    /// The enum names and class names do not always line up: SpendForAction pairs with
    /// SpendForResourceAction and ConvertAnyResource with ConvertResourceAction. Any unlisted kind
    /// returns false.
    /// </summary>
    public static bool IsActionOfType(TM_CardAction aAction, ECardAction aType)
    {
        switch( aType )
        {
            case ECardAction.SpendForAction:
                return aAction is SpendForResourceAction;
            case ECardAction.IncreaseGlobalParameter:
                return aAction is IncreaseGlobalParameterAction;
            case ECardAction.IncreaseResource:
                return aAction is IncreaseResourceAction;
            case ECardAction.DrawCard:
                return aAction is DrawCardAction;
            case ECardAction.AddTile:
                return aAction is AddTileAction;
            case ECardAction.LookAtCard:
                return aAction is LookAtCardAction;
            case ECardAction.IncreaseTerraforming:
                return aAction is IncreaseTerraformingRatingAction;
            case ECardAction.GainForTilesInPlay:
                return aAction is GainForTilesInPlayAction;
            case ECardAction.AddResourceToCard:
                return aAction is AddResourceToCardAction;
            case ECardAction.ConvertCardResource:
                return aAction is ConvertCardResourceAction;
            case ECardAction.ConvertAnyResource:
                return aAction is ConvertResourceAction; 
            case ECardAction.PeekAndGainOnTagCard:
                return aAction is PeekAndGainOnTagCardAction;
            case ECardAction.IncreaseLowestProduction:
                return aAction is IncreaseLowestProductionAction;
            case ECardAction.FundAward:
                return aAction is FundAwardAction;
            case ECardAction.Psychrophiles:
                return aAction is PsychrophilesAction;
            case ECardAction.SelectAndPlayPreludeCard:
                return aAction is SelectAndPlayPreludeCardAction;
            default:
                return false;
        }
    }

    public static Color GetCardColor(ECardColor aColor)
    {
        switch (aColor)
        {
            case ECardColor.Blue:
                GUI.color = Color.cyan;
                break;
            case ECardColor.Red:
                GUI.color = new Color(1.0f, 0.3f, 0.2f);
                break;
            case ECardColor.Green:
                GUI.color = Color.green;
                break;
            case ECardColor.Pink:
                GUI.color = new Color(0.91f, 0.47f, 0.67f);
                break;
        }

        return Color.white;
    }
}
