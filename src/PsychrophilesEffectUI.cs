/// <summary>
/// Configures the UI for cards that have a <see cref="PsychrophilesEffect" />.
/// </summary>
public class PsychrophilesEffectUI : BaseCardEffectUI
{
    public override void ConfigureCardEffectUI(TM_CardEffect cardEffect)
    {}
}
