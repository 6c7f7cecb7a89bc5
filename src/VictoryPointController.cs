using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using LorvaTor.Pooling;

/// <summary>
/// Controls inside a card the victory points that a player would get from that card when the game ends.
/// </summary>
public class VictoryPointController : MonoBehaviour
{
    [Header("VP Container")]
    [SerializeField]
    private Transform m_VPContainer = null;

    [Header("Victory Point Effects")]
    [SerializeField]
    private VPEffectUIDataSet m_VPEffectUIDataSet = null;

    private List<GameObject> m_InstantiatedVPEffects = new List<GameObject>();

    /// <summary>
    /// Configures the victory point effects.
    /// </summary>
    /// <param name="aVPEffects">Data of VP effects to be configured.</param>
    public void ConfigureVPEffects(List<IncreaseVictoryPointEffect> aVPEffects)
    {
        for (int i = 0; i < aVPEffects.Count; ++i)
        {
            ConfigureBaseVPEffect(aVPEffects[i]);
        }
    }

    /// <summary>
    /// Configures a default victory point effect.
    /// </summary>
    /// <param name="aVPEffect">Data of the VP effect.</param>
    public void ConfigureBaseVPEffect(IncreaseVictoryPointEffect aVPEffect)
    {
        GameObject victoryPointPrefab = m_VPEffectUIDataSet.GetPrefabByVPEffect(aVPEffect.VPEffect);
        // A missing prefab is logged and skipped, so the remaining effects still display.
        if (null == victoryPointPrefab)
        {
            Debug.LogErrorFormat("No prefab found for the VP effect {0}.", aVPEffect.VPEffect.ToString());
            return;
        }
        // The pool calls this setup on the item before returning it.
        GameObject VPEffect = victoryPointPrefab.PoolInstantiate(m_VPContainer, false, _item =>
        {
            // Configure VPEffect
            _item.GetComponent<BaseVictoryPointEffectUI>().ConfigureVPEffectUI(aVPEffect);
        });
        // Rebuilds the layout at once so the new item is sized correctly within the same frame.
        LayoutRebuilder.ForceRebuildLayoutImmediate(VPEffect.GetComponent<RectTransform>());
        m_InstantiatedVPEffects.Add(VPEffect);
    }

    /// <summary>
    /// Recycle all the gameObjects when switching between card faces.
    /// </summary>
    public void Cleanup()
    {
        for (int i = 0; i < m_InstantiatedVPEffects.Count; i++)
        {
            m_InstantiatedVPEffects[i].PoolRecycle(true);
        }
        m_InstantiatedVPEffects.Clear();
    }
}
