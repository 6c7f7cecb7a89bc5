/*
 * Gives invisible UI areas that still catch pointer input: a Graphic whose mesh is always cleared,
 * and a Button that requires one on the same object.
 */
using UnityEngine;
using UnityEngine.UI;

namespace UI
{
    [AddComponentMenu("UI/Raycast Blocker")]
    public class RaycastBlocker : Graphic
    {
        public RaycastBlocker() { }

        protected override void OnPopulateMesh(VertexHelper vh)
        {
            vh.Clear();
        }
    }

    [RequireComponent(typeof(RaycastBlocker))]
    [AddComponentMenu("UI/Raycast Trigger (invisible Button)")]
    public class RaycastTrigger : Button
    {
        public RaycastTrigger() { }
    }
}
