/*
 * Works out what a card costs in the base currency after the player's discounts. The second
 * overload starts from that discounted price and subtracts the value of the steel, titanium, heat
 * and microbes the player spends. Both results are floored at 0.
 */
using LorvaTor;
using UnityEngine;

public static class ActionCostEvaluator
{
    public static int GetCardBaseCost(int aCardID)
    {
        return MonoSingleton<GameManager>.Instance.DataSet.GetCardById(aCardID).Cost;
    }

    public static int GetCardCost(int aPlayerID, int aCardID)
    {
        TM_CardData cardData = MonoSingleton<GameManager>.Instance .DataSet.CardDataSet.GetCardById(aCardID);
        // Cards not found in the main card set are looked up in the prelude set instead.
        if (cardData == null)
        {
            cardData = MonoSingleton<GameManager>.Instance.DataSet.PreludePhaseCardDataSet.GetCardById(aCardID);
        }

        // With no game running, default passive values are used instead.
        TM_PassiveValues passiveValues = MonoSingleton<GameManager>.Instance.Game != null
            ? MonoSingleton<GameManager>.Instance.Game.GameData.GetPlayerBoardData(aPlayerID).PassiveValues
            : new TM_PassiveValues();

        int cardCost = cardData.Cost;

        cardCost -= passiveValues.CardDiscount;

        // Each tag on the card subtracts its own discount, so a repeated tag counts once per
        // occurrence. For example, cost 20, flat discount 2, a single tag worth 3 and a temporary
        // discount of 1 gives 14.
        foreach (var tag in cardData.Tags)
        {
            cardCost -= passiveValues.CardDiscountOnTag[tag];
        }

        cardCost -= passiveValues.TemporaryCardDiscount;

        // A negative price is clamped to 0, so discounts larger than the cost give a free card.
        return Mathf.Max(0, cardCost);
    }

    public static int GetCardCost(int aPlayerID, int aCardID, int aNumSteelResources, int aNumTitaniumResources,
        int aNumHeatResources, int aNumMicrobeResources)
    {
        // Unlike the first overload, this one reads the running game directly, so it needs a game
        // in progress.
        TM_PassiveValues passiveValues =
            MonoSingleton<GameManager>.Instance.Game.GameData.GetPlayerBoardData(aPlayerID).PassiveValues;

        int cardCost = GetCardCost(aPlayerID, aCardID);
        // Steel and titanium are each worth their conversion rate plus the player's bonus for that
        // resource. Heat and microbes are worth only their rate. For example, a rate of 2 and a
        // bonus of 1 make 3 steel worth 9.
        if (aNumSteelResources > 0)
        {
            cardCost -= aNumSteelResources * (
                            MonoSingleton<GameManager>.Instance.DataSet.ConversionDataSet.SteelToMegaCredit +
                            passiveValues.GetResourceBonusValue(EResourceType.Steel));
        }

        if (aNumTitaniumResources > 0)
        {
            cardCost -= aNumTitaniumResources * (
                            MonoSingleton<GameManager>.Instance.DataSet.ConversionDataSet.TitaniumToMegaCredit +
                            passiveValues.GetResourceBonusValue(EResourceType.Titanium));
        }

        if (aNumHeatResources > 0)
        {
            cardCost -= aNumHeatResources *
                        MonoSingleton<GameManager>.Instance.DataSet.ConversionDataSet.HeatToMegaCredit;
        }

        if (aNumMicrobeResources > 0)
        {
            cardCost -= aNumMicrobeResources *
                        MonoSingleton<GameManager>.Instance.DataSet.ConversionDataSet.MicrobeToMegaCredit;
        }

        return Mathf.Max(0, cardCost);
    }
}
