/*
 * Shows a quantity as text, taken either from a player resource record or from a tag count. Both
 * Init overloads set only the label.
 */
using LorvaTor;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class HUD_TabRessource : MonoBehaviour
{
	[SerializeField] private Image RessourceIcon;
	[SerializeField] private TextMeshProUGUI QuantityText;

    public void Init(TM_PlayerResourceData ressourceData)
	{
        QuantityText.text = ressourceData.Quantity.ToString();
	}

	public void Init(ETagType tagType, int tagQuantity)
    {
		QuantityText.text = tagQuantity.ToString();
    }
}
