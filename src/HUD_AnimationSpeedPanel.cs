/*
 * Exposes the serialized animation speed variable read-only through AnimationSpeedConfig.
 */
using UnityEngine;

using LorvaTor.Variables;

public class HUD_AnimationSpeedPanel : MonoBehaviour
{
    [SerializeField]
    private AnimationSpeedVariable m_AnimationSpeedFactor;

    public AnimationSpeedVariable AnimationSpeedConfig { get { return m_AnimationSpeedFactor; } }
}
