/*
 * Shows one corporation card spawned from a pool into a container. Closing by button or by back
 * both hide the screen through the HUD screen manager.
 */
using LorvaTor.Pooling;
using LorvaTor.ScreenModule;
using UnityEngine;

public class ViewCorporationCardScreen : BaseScreen
{
    [SerializeField] private CorporationCard m_CorporationCardPrefab;
    [SerializeField] private GameObject m_CorporationContainer;

    public void Initialize(ECorporationType aCorporationType)
    {
        m_CorporationCardPrefab.PoolInstantiate(m_CorporationContainer.transform, false, (item) =>
        {
            item.Initialize(aCorporationType, null);
        });
    }
    
    /// <summary>
    /// Routes through OnBackButtonClick so both ways of closing behave the same.
    /// </summary>
    public void CloseScreen()
    {
        OnBackButtonClick();
    }

    public override bool OnBackButtonClick()
    {
        GameManager.Instance.Game.HUD.HUDScreenManager.HideScreen(this);
        return true;
    }
}
