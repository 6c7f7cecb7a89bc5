using UnityEngine;

/// <summary>
/// The base component for displaying requirements on the card.
/// </summary>
public abstract class BaseCardRequirementUI : MonoBehaviour
{
    public abstract void ConfigureCardRequirementUI(TM_CardRequirement cardRequirement);
}
