/*
 * Looks up a card by id in the game manager's card data set and shows its image, localized name
 * and localized action text; an unknown id logs an error and leaves the three UI fields as they
 * were.
 */
using LorvaTor;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class BlueCardPreview : MonoBehaviour
{
    [Header("BlueCardPreview")]
    public TextMeshProUGUI m_TitleText;
    public TextMeshProUGUI m_DescriptionText;
    public Image m_CardImage;
    private int _cardId;
    private TM_CardData _cardData;

    public void Initialize(int aPlayerID, int aCardId)
    {
        _cardId = aCardId;
        _cardData = MonoSingleton<GameManager>.Instance.DataSet.CardDataSet.GetCardById(_cardId);

        if (_cardData == null)
        {
            Debug.LogError("Invalid card: " + aCardId);
            return;
        }

        m_CardImage.sprite = _cardData.Image;
        m_TitleText.text = _cardData.GetLocalizedName(false);
        m_DescriptionText.text = _cardData.GetLocalizedAction();
    }
}
