/*
 * Shows a resource being added to a card. It spawns a pooled resource icon under this object and
 * sets the icon's type, amount and red border. It keeps the last spawned icon so its amount text
 * can be changed later.
 */
using LorvaTor;
using LorvaTor.Pooling;
using UnityEngine;

public class AddResourceToCardActionUI : BaseCardActionUI 
{
    [Header("Prefabs")]
    [SerializeField]
    private GameObject m_CardResourcePrefab;
    
    private BaseResourceUI m_ResourceUI;

    public override void ConfigureCardActionUI(TM_CardAction cardAction)
    {
        AddResourceToCardAction addResource = cardAction as AddResourceToCardAction;
        if (addResource == null)
        {
            return;
        }

        ConfigureResourceUI(addResource.ResourceType, false, addResource.Value, addResource.CardResourceTarget);
    }

    public void ConfigureResourceUI(EResourceType resourceType, bool isProduction, int amount, ECardResourceTarget target)
    {
         m_CardResourcePrefab.PoolInstantiate(transform, false, (item) =>
        {
            m_ResourceUI = item.GetComponent<BaseResourceUI>();
            m_ResourceUI.SetResource(resourceType, isProduction, amount);
            // The border shows only for the AnyOpponentCard and AnyCard targets.
            m_ResourceUI.SetRedBorderVisible(target == ECardResourceTarget.AnyOpponentCard || target == ECardResourceTarget.AnyCard);
        });
    }

    /// <summary>
    /// Needs ConfigureResourceUI's spawn callback to have run first; until then m_ResourceUI is
    /// null.
    /// </summary>
    public void SetTextAmount(int amount)
    {
        m_ResourceUI.SetTextAmount(amount);
    }
}
