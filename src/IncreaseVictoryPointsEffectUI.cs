using UnityEngine;

/// <summary>
/// Configures the UI for cards that have a <see cref="IncreaseVictoryPointEffect" />.
/// </summary>
public class IncreaseVictoryPointsEffectUI : BaseCardEffectUI
{
    [SerializeField]
    private TMPro.TextMeshProUGUI m_TxtVictoryPoints;

    public override void ConfigureCardEffectUI(TM_CardEffect cardEffect)
    {
        IncreaseVictoryPointEffect vpEffect = cardEffect as IncreaseVictoryPointEffect;
        if (vpEffect == null)
        {
            return;
        }

        // Shows the raw Value, so a negative value keeps its minus sign.
        m_TxtVictoryPoints.text = vpEffect.Value.ToString();
    }
}
