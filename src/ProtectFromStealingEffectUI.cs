/*
 * Shows a ProtectFromStealingEffect in one of two forms, chosen by ProtectOnCard. One form is the
 * card-protection container; the other is a resource container filled with one pooled resource
 * icon per protected resource.
 */
using LorvaTor;
using LorvaTor.Pooling;
using UnityEngine;

/// <summary>
/// Configures the UI for cards that have a <see cref="ProtectFromStealingEffect" />.
/// </summary>
public class ProtectFromStealingEffectUI : BaseCardEffectUI
{
    [SerializeField]
    private GameObject m_CardProtectContainer;
    
    [SerializeField]
    private Transform m_ResourceContainer;

    [SerializeField]
    private BaseResourceUI m_ResourcePrefab;

    public override void ConfigureCardEffectUI(TM_CardEffect cardEffect)
    {
        ProtectFromStealingEffect protectFromStealingEffect = cardEffect as ProtectFromStealingEffect;
        if (protectFromStealingEffect == null)
        {
            return;
        }

        bool isProtectOnCard = protectFromStealingEffect.ProtectOnCard;

        // Exactly one of the two containers is active, so the form not chosen is hidden even if it
        // was shown before.
        m_CardProtectContainer.gameObject.SetActive(isProtectOnCard);
        m_ResourceContainer.gameObject.SetActive(!isProtectOnCard);

        if (!isProtectOnCard)
        {
            // An empty Resources list leaves the resource container visible but adds no icons to
            // it.
            for (int i = 0; i < protectFromStealingEffect.Resources.Count; i++)
            {
                m_ResourcePrefab
                    .PoolInstantiate(m_ResourceContainer, false
                        , (item) =>
                        {
                            item.SetResource(protectFromStealingEffect.Resources[i].ResourceType);
                        });
            }
        }
    }
}
