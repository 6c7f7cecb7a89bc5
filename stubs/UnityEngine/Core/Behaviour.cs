// Stand-in for UnityEngine.Behaviour (Unity engine): a component that can be enabled; enabling it on an
// active object runs OnEnable/OnDisable.
namespace UnityEngine
{
    public class Behaviour : Component
    {
        private bool m_Enabled = true;

        public bool enabled
        {
            get { return m_Enabled; }
            set
            {
                if (m_Enabled == value) return;
                m_Enabled = value;
                if (this is MonoBehaviour mb && gameObject != null && gameObject.IsLive && gameObject.activeInHierarchy)
                    mb.EnabledChanged(value);
            }
        }

        public bool isActiveAndEnabled { get { return m_Enabled && gameObject != null && gameObject.activeInHierarchy; } }
    }
}
