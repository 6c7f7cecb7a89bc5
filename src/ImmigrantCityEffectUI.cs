/// <summary>
/// Configures the UI for cards that have a <see cref="ImmigrantCityEffect" />.
/// </summary>
public class ImmigrantCityEffectUI : BaseCardEffectUI
{
    public override void ConfigureCardEffectUI(TM_CardEffect cardEffect)
    {}
}
