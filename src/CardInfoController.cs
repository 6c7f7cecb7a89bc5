/*
 * Fills a card's info panel text from its card data. The title is always set. The action, effect
 * and requirement sections appear only when the card has entries of that kind and the localized
 * text is not empty, while description and flavour depend on the text alone. A hidden section
 * keeps whatever text it showed before.
 */
using UnityEngine;
using TMPro;

// Controls the text UI displayed on the Card Info UI.
public class CardInfoController : MonoBehaviour
{

    // Card Text information. 
    [SerializeField]
    private TextMeshProUGUI m_TxtCardTitle;

    [SerializeField]
    private TextMeshProUGUI m_TxtCardAction;

    [SerializeField]
    private TextMeshProUGUI m_TxtCardEffect;

    [SerializeField]
    private TextMeshProUGUI m_TxtCardRequirements;

    [SerializeField]
    private TextMeshProUGUI m_TxtCardDescription;

    [SerializeField]
    private TextMeshProUGUI m_txtFlavour;

    public void ConfigureText(TM_CardData cardData)
    {
        m_TxtCardTitle.text = cardData.GetLocalizedName(false);
        this.ConfigureActionText(cardData);
        this.ConfigureEffectText(cardData);
        this.ConfigureRequirementText(cardData);
        this.ConfigureDescriptionText(cardData);
        this.ConfigureFlavourText(cardData);
    }

    private void ConfigureActionText(TM_CardData cardData)
    {
        string txt = cardData.GetLocalizedActionUnsafe();
        // The card's action list and the text must both be present; actions with empty text still
        // hide the section.
        bool hasActions = cardData.Actions.Count > 0 && txt != "";
        m_TxtCardAction.gameObject.SetActive(hasActions);
        if (hasActions)
        {
            m_TxtCardAction.text = txt;
        }
    }

    private void ConfigureEffectText(TM_CardData cardData)
    {
        // Same rule as for actions, keyed on passive effects.
        string txt = cardData.GetLocalizedEffectUnsafe();
        bool hasEffect = cardData.PassiveEffects.Count > 0 && txt != "";
        m_TxtCardEffect.gameObject.SetActive(hasEffect);
        if (hasEffect)
        {
            m_TxtCardEffect.text = txt;
        }
    }

    private void ConfigureRequirementText(TM_CardData cardData)
    {
        // Same rule again, keyed on the requirement list.
        string txt = cardData.GetLocalizedRequirementUnsafe();
        bool hasReqs = cardData.Requirements.Count > 0 && txt != "";
        m_TxtCardRequirements.gameObject.SetActive(hasReqs);
        if (hasReqs)
        {
            m_TxtCardRequirements.text = txt;
        }
    }

    private void ConfigureDescriptionText(TM_CardData cardData)
    {
        string txt = cardData.GetLocalizedDescriptionUnsafe();
        // Description has no list check, so any non-empty text shows it.
        bool hasDescription = txt != "";
        m_TxtCardDescription.gameObject.SetActive(hasDescription);
        if (hasDescription)
        {
            m_TxtCardDescription.text = txt;
        }
    }
    
    private void ConfigureFlavourText(TM_CardData cardData)
    {
        // The flavour field is optional; when it is unassigned, the section is skipped entirely
        // rather than hidden.
        if(m_txtFlavour == null) 
        {
            return;
        }
        string txt = cardData.GetLocalizedFlavourUnsafe();
        bool hasFlavour = txt != "";
        m_txtFlavour.gameObject.SetActive(hasFlavour);
        if (hasFlavour)
        {
            m_txtFlavour.text = txt;
        }
    }
}
