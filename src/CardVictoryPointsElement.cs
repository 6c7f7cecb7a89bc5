/*
 * Shows a card's victory-point text in the card info UI and opens the tooltip in victory-points
 * mode. Initialize sets up the base element, passes the effect to the victory point controller,
 * then fills the description text.
 */
using TMPro;
using UnityEngine;
using UnityEngine.EventSystems;

public class CardVictoryPointsElement : BaseCardInfoElement
{
    [Header("CardVictoryPointsElement")]
    [SerializeField] private TextMeshProUGUI m_CardVPDescription;
    [SerializeField] private VictoryPointController m_VictoryPointController;

    public void Initialize(int aCardId, int aPlayerId, IncreaseVictoryPointEffect aVPEffect, bool aIsActive, CardInfoTooltipPanel aTooltipPanel)
    {
        base.Initialize(aCardId, aPlayerId, aTooltipPanel, null);
        m_TooltipPanel = aTooltipPanel;
        
        TorsaNix.Utils.AsmoLogger.Debug("UI", "CardVictoryPointElement::Initialize aVPEffect.VPEffect.ToString(): " + aVPEffect.VPEffect.ToString() + ", aIsActive: " + aIsActive, null);
        
        m_CardVPDescription.text = aVPEffect.VPEffect.ToString();
        m_VictoryPointController.ConfigureBaseVPEffect(aVPEffect);

        // Overwrites the text set from the effect a few lines up with the card's localized
        // victory-point description, looked up by card id, so the localized string is what stays
        // on screen.
        m_CardVPDescription.text = GameManager.Instance.DataSet.CardDataSet.GetCardById(aCardId).GetLocalizedVictoryPointDescription();
    }

    protected override CardInfoTooltipPanel.ECardInfoTooltipMode GetCardInfoTooltipMode()
    {
        return CardInfoTooltipPanel.ECardInfoTooltipMode.VictoryPoints;
    }
}
