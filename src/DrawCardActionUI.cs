/*
 * Shows a card-draw action with a count label only when more than one card is drawn.
 */
using TMPro;
using UnityEngine;

public class DrawCardActionUI : BaseCardActionUI
{
    [SerializeField]
    private TextMeshProUGUI m_TxtCardAmount;

    public override void ConfigureCardActionUI(TM_CardAction cardAction)
    {
        DrawCardAction drawCard = cardAction as DrawCardAction;

        if (drawCard == null)
        {
            return;
        }

        // A value of 1 hides the number; a value of 3 shows "3".
        bool displayValue = drawCard.Value > 1;
        m_TxtCardAmount.gameObject.SetActive(displayValue);

        if (displayValue)
        {
            m_TxtCardAmount.text = drawCard.Value.ToString();
        }
    }
}
