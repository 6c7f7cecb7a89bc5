/// <summary>
/// Converts between bonus types and resource types in both directions. Steel, Titanium, Plant and
/// Heat map to their same-named counterparts, and Cost pairs with MegaCredit. Any other input
/// returns the target enum's None, so unmatched values never throw.
/// </summary>
public static class BonusTypeHelper
{
    public static EResourceType GetCorrespondingResourceType(EBonusType aBonusType)
    {
        switch(aBonusType)
        {
            case EBonusType.Steel:
                return EResourceType.Steel;
            case EBonusType.Titanium:
                return EResourceType.Titanium;
            case EBonusType.Plant:
                return EResourceType.Plant;
            case EBonusType.Heat:
                return EResourceType.Heat;
            // Cost is the only bonus whose resource has a different name, and the reverse method
            // maps MegaCredit back to Cost.
            case EBonusType.Cost:
                return EResourceType.MegaCredit;
            default:
                return EResourceType.None;
        }
    }

    public static EBonusType GetCorrespondingBonusType(EResourceType aResourceType)
    {
        switch (aResourceType)
        {
            case EResourceType.Steel:
                return EBonusType.Steel;
            case EResourceType.Titanium:
                return EBonusType.Titanium;
            case EResourceType.Plant:
                return EBonusType.Plant;
            case EResourceType.Heat:
                return EBonusType.Heat;
            case EResourceType.MegaCredit:
                return EBonusType.Cost;
            default:
                return EBonusType.None;
        }
    }
}
