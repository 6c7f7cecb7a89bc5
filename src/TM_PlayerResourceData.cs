/*
 * Holds one resource type's quantity and raises OnResourceChanged with itself whenever the
 * quantity actually changes; subclasses call the protected trigger for their own values.
 */
using System;
using LorvaTor;

public class TM_PlayerResourceData : BaseData
{
    public event Action<TM_PlayerResourceData> OnResourceChanged;

    public EResourceType ResourceType { get; protected set; }
    public int Quantity { get; protected set; }

    public TM_PlayerResourceData(EResourceType aResourceType)
    {
        ResourceType = aResourceType;
    }

    protected override BaseData Copy()
    {
        return new TM_PlayerResourceData(ResourceType)
        {
            Quantity = Quantity
        };
    }


    public void SetQuantityValue(int aNewQuantityValue)
    {
        // Equal values skip the event, so subscribers are not notified of repeated sets.
        if (Quantity != aNewQuantityValue)
        {
            Quantity = aNewQuantityValue;
            TriggerResourceChangedEvent();
        }
    }

    public void IncrementQuantityValue(int aIncrementAmount)
    {
        // Goes through SetQuantityValue, so an increment of 0 raises no event.
        SetQuantityValue(Quantity + aIncrementAmount);
    }

    protected void TriggerResourceChangedEvent()
    {
        OnResourceChanged?.Invoke(this);
    }
}
