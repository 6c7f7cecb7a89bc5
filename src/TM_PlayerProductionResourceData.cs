/*
 * Extends a player resource with a production amount and a minimum; production changes raise the
 * same change event as quantity changes, and a round of production can be added into the stored
 * quantity.
 */
using LorvaTor;
using UnityEngine;

public class TM_PlayerProductionResourceData : TM_PlayerResourceData
{
    public int ProductionQuantity { get; private set; }
    public int MinimumProduction { get; private set; }

    /// <summary>
    /// aMinProduction defaults to 0.
    /// </summary>
    public TM_PlayerProductionResourceData(EResourceType aResourceType, int aMinProduction = default) : base(aResourceType)
    {
        MinimumProduction = aMinProduction;
    }

    protected override BaseData Copy()
    {
        // The minimum is set through the initializer rather than the constructor; the new object
        // starts with no OnResourceChanged subscribers.
        return new TM_PlayerProductionResourceData(ResourceType)
        {
            ProductionQuantity = ProductionQuantity,
            Quantity = Quantity,
            MinimumProduction = MinimumProduction,
        };
    }

    public bool CanChangeProductionQuantityByAmount(int aIncreaseAmount)
    {
        // Only checks the result against the minimum without changing anything; e.g. minimum -5,
        // production 0, amount -6 gives -6, below -5, so false.
        return MinimumProduction <= ProductionQuantity + aIncreaseAmount;
    }

    public void SetProductionQuantityValue(int aProdQuantityValue)
    {
        // Setting the current value again raises no event.
        if (ProductionQuantity != aProdQuantityValue)
        {
            ProductionQuantity = aProdQuantityValue;
            TriggerResourceChangedEvent();
        }
    }

    public void IncrementProductionQuantityValue(int aAmount)
    {
        SetProductionQuantityValue(ProductionQuantity + aAmount);
    }

    public void IncrementQuantityByProductionQuantity()
    {
        // Adds one round of production to the stock through SetQuantityValue, so the event fires
        // only if the quantity changes.
        SetQuantityValue(Quantity + ProductionQuantity);
    }
}
