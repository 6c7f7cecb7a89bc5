using UnityEngine;

/// <summary>
/// Base for prefabs listed in VPEffectUIDataSet; each subclass shows one kind of VP rule.
/// </summary>
public abstract class BaseVictoryPointEffectUI : MonoBehaviour
{
    /// <summary>
    /// Configures the UI of the victory point effect.
    /// </summary>
    /// <param name="aCardVPEffect">Data regarding how many victory points will be given when the player reaches the end of the game.</param>
    public abstract void ConfigureVPEffectUI(IncreaseVictoryPointEffect aCardVPEffect);
}
