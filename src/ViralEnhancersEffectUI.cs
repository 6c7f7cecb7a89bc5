/// <summary>
/// Configures the UI for cards that have a <see cref="ViralEnhancersEffect" />.
/// </summary>
public class ViralEnhancersEffectUI : BaseCardEffectUI
{
    public override void ConfigureCardEffectUI(TM_CardEffect cardEffect)
    {
    }
}
