/*
 * Shows a corporation's tray icon on a reserved tile. The icon is looked up by corporation type,
 * then the sprite is flipped vertically and its world rotation is reset.
 */
using UnityEngine;

using TM_CorporationDataSets = TM_CorporationDataSet;

public class ReservedTileController : MonoBehaviour {

    [SerializeField] private SpriteRenderer m_CorporationSprite;
    [SerializeField] private TM_CorporationDataSets m_CorporationDataSet;

    public void SetCorporationSprite(ECorporationType aCorporationType) {
        m_CorporationSprite.sprite = m_CorporationDataSet.GetDataInfoByCorporationType(aCorporationType).PlayerTrayIcon;

        m_CorporationSprite.flipX = false;
        m_CorporationSprite.flipY = true;
        // This is a world-space reset, so it cancels any rotation inherited from the spawned
        // prefab's parents.
        m_CorporationSprite.transform.rotation = Quaternion.identity;
    }
}
