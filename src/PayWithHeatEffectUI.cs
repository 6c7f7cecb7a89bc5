/// <summary>
/// Configures the UI for cards that have a <see cref="PayWithHeatEffect" />.
/// </summary>
public class PayWithHeatEffectUI : BaseCardEffectUI
{
    /// <summary>
    /// Nothing to fill in; the prefab alone shows this effect.
    /// </summary>
    public override void ConfigureCardEffectUI(TM_CardEffect cardEffect)
    {}
}
