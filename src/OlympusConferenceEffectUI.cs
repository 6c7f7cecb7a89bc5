/// <summary>
/// Configures the UI for cards that have a <see cref="OlympusConferenceEffect" />.
/// </summary>
public class OlympusConferenceEffectUI : BaseCardEffectUI
{
    public override void ConfigureCardEffectUI(TM_CardEffect cardEffect)
    {}
}
