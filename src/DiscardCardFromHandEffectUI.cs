/// <summary>
/// Configures the UI for cards that have a <see cref="DiscardCardFromHandEffect" />.
/// </summary>
public class DiscardCardFromHandEffectUI : BaseCardEffectUI
{
    /// <summary>
    /// Nothing to fill in; the prefab alone shows this effect.
    /// </summary>
    public override void ConfigureCardEffectUI(TM_CardEffect cardEffect)
    {
    }
}
