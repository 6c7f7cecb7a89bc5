/*
 * Tints the first material of its Renderer; SetColor only works after Awake has cached it.
 */
using UnityEngine;

public class PlayerMarker : MonoBehaviour
{
    private Material m_Material;

    public void Awake()
    {
        m_Material = GetComponent<Renderer>().materials[0];
    }

    public void SetColor(Color aColorToSet)
    {
        m_Material.color = aColorToSet;
    }

}
