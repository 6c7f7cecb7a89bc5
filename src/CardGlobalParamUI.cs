/*
 * Shows the sprite that the resource data set holds for a global parameter; when none is found,
 * the image keeps its previous sprite.
 */
using UnityEngine;
using UnityEngine.UI;

public class CardGlobalParamUI : MonoBehaviour
{
    [SerializeField]
    private CardResourceDataSet m_CardResourceDataSet;

    [SerializeField]
    private Image m_ImgGlobalParam;

    public void SetGlobalParamImage(EGlobalParameter aGlobalParameter)
    {
        Sprite temp = m_CardResourceDataSet.GetGlobalParamSpriteByGlobalParamType(aGlobalParameter);
        if (temp != null)
        {
            m_ImgGlobalParam.sprite = temp;
        }
    }
}
