/*
 * Fills the description area of a card's effect and action section. Passive effects and actions
 * each write localized text from the card data set into one shared text field and hand their lists
 * to the matching controller. When a card has both, the action text is appended to the effect
 * text, so ConfigurePassiveEffects must run before ConfigureActions is called with
 * hasPassiveEffect set.
 */
using System.Collections.Generic;
using UnityEngine;
using TMPro;
using LorvaTor;

public class BlueCardContainerUI : MonoBehaviour
{
    // Components
    [SerializeField]
    TextMeshProUGUI m_TxtDescription;
    [SerializeField]
    CardEffectController m_CardEffectController;
    [SerializeField]
    CardActionController m_CardActionController;

    // Methods
    public void ConfigurePassiveEffects(int cardID, List<TM_CardEffect> passiveEffects)
    {
        ConfigureEffectDescriptionText(cardID);
        m_CardEffectController.ConfigureEffects(passiveEffects);

    }

    public void ConfigureActions(int cardID, List<TM_CardAction> cardActions, bool hasPassiveEffect = false)
    {
        // True when any action is a look-at-card or peek-and-gain action; the text field is then
        // hidden and no action text is written.
        var hasNoVisibleActions = cardActions.Exists((TM_CardAction x) => { return (x.ActionType == ECardAction.LookAtCard || x.ActionType == ECardAction.PeekAndGainOnTagCard); });
        
        if (hasNoVisibleActions)
        {
            m_TxtDescription.gameObject.SetActive(false);
        }
        else
        {
            ConfigureActionDescriptionText(cardID, hasPassiveEffect);
        }

        m_CardActionController.ConfigureActions(cardActions);

    }

    private void ConfigureEffectDescriptionText(int cardID)
    {
        string localizedText = GameManager.Instance.DataSet.CardDataSet.GetCardById(cardID)
                .GetLocalizedEffectUnsafe();
        ConfigureDescriptionText(localizedText);
    }

    private void ConfigureActionDescriptionText(int cardID, bool hasPassiveEffect = false)
    {
        string localizedText = GameManager.Instance.DataSet.CardDataSet.GetCardById(cardID)
            .GetLocalizedActionUnsafe();
        ConfigureDescriptionText(localizedText, hasPassiveEffect);
    }

    private void ConfigureDescriptionText(string localizedText, bool merge = false)
    {
        if (merge)
        {
            // Effect text "A" and action text "B" merge into "A\n\nB"; a null action text adds no
            // separator.
            localizedText = m_TxtDescription.text + (localizedText == null ? "" : "\n\n") + localizedText;
        }

        // An empty result hides the field and leaves its old text in place.
        m_TxtDescription.gameObject.SetActive(localizedText != "");
        if (m_TxtDescription.gameObject.activeSelf)
        {
            m_TxtDescription.text = localizedText;
        }
    }
}
