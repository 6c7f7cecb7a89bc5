// Stand-in for Unity UI's canvas components (Unity engine / Unity UI): Canvas, CanvasRenderer, CanvasGroup (alpha,
// interactable, blocksRaycasts held as state), CanvasScaler and GraphicRaycaster. Nothing is drawn;
// with no layout a raycast finds nothing under a point.
using System.Collections.Generic;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace UnityEngine
{
    public sealed class Canvas : Behaviour
    {
        /// <summary>Layout and meshes are never built here, so there is nothing to bring up to date.</summary>
        public static void ForceUpdateCanvases() { }
    }

    /// <summary>Holds the mesh a graphic gives it; nothing is drawn.</summary>
    public sealed class CanvasRenderer : Component
    {
        private Mesh m_Mesh;

        public void SetMesh(Mesh mesh) { m_Mesh = mesh; }
    }

    public sealed class CanvasGroup : Behaviour
    {
        [SerializeField] private float m_Alpha = 1f;
        [SerializeField] private bool m_Interactable = true;
        [SerializeField] private bool m_BlocksRaycasts = true;
        [SerializeField] private bool m_IgnoreParentGroups;

        public float alpha { get { return m_Alpha; } set { m_Alpha = Mathf.Clamp01(value); } }
        public bool interactable { get { return m_Interactable; } set { m_Interactable = value; } }
        public bool blocksRaycasts { get { return m_BlocksRaycasts; } set { m_BlocksRaycasts = value; } }
        public bool ignoreParentGroups { get { return m_IgnoreParentGroups; } set { m_IgnoreParentGroups = value; } }
    }
}

namespace UnityEngine.UI
{
    public class CanvasScaler : UIBehaviour
    {
        [SerializeField] private float m_MatchWidthOrHeight;

        public float matchWidthOrHeight { get { return m_MatchWidthOrHeight; } set { m_MatchWidthOrHeight = value; } }
    }

    public class GraphicRaycaster : UIBehaviour
    {
        /// <summary>No graphic is laid out on a screen here, so a point hits none.</summary>
        public void Raycast(PointerEventData eventData, List<RaycastResult> resultAppendList) { }
    }
}
