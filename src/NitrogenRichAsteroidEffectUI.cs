/// <summary>
/// Configures the UI for cards that have a <see cref="NitrogenRichAsteroidEffect" />.
/// </summary>
public class NitrogenRichAsteroidEffectUI : BaseCardEffectUI
{

    public override void ConfigureCardEffectUI(TM_CardEffect cardEffect)
    {}
}
