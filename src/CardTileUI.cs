/*
 * Sets a card's tile image from its grid tile type; the lookup may give null.
 */
using LorvaTor;
using UnityEngine;
using UnityEngine.UI;

public class CardTileUI : MonoBehaviour
{
    [SerializeField]
    private CardResourceDataSet m_CardResourceDataSet;
    [SerializeField]
    private Image m_ImgTile;

    public void SetTile(EGridTileType aGridTileType)
    {
        m_ImgTile.sprite = m_CardResourceDataSet.GetTileSpriteByTileType(aGridTileType);
    }
}
