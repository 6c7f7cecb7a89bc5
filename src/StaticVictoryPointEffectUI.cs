/*
 * Fills a victory point effect widget with only the effect's Value as the point amount.
 */
using UnityEngine;
using TMPro;

public class StaticVictoryPointEffectUI : BaseVictoryPointEffectUI
{
    [SerializeField]
    private TextMeshProUGUI m_TxtVPAmount = null;

    public override void ConfigureVPEffectUI(IncreaseVictoryPointEffect aCardVPEffect)
    {
        m_TxtVPAmount.text = aCardVPEffect.Value.ToString();
    }
}
