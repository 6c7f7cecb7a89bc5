// Stand-in for UnityEngine.Animator (Unity engine): holds its parameters (triggers, bools, floats,
// integers), speed and controller; no animation is played. With no controller (no animator asset is
// shipped) it stays in no state and never in a transition.
using System.Collections.Generic;

namespace UnityEngine
{
    public class Animator : Behaviour
    {
        internal static readonly List<Animator> s_All = new List<Animator>();
        internal bool m_Entered;   // its controller's entry state has started since it became active
        private readonly Dictionary<string, object> m_Parameters = new Dictionary<string, object>();

        public Animator() { s_All.Add(this); }
        private string m_State = "";

        public float speed { get; set; } = 1f;
        [SerializeField] private RuntimeAnimatorController m_Controller;
        public RuntimeAnimatorController runtimeAnimatorController { get { return m_Controller; } set { m_Controller = value; } }

        public void SetTrigger(string name) { if (m_Controller == null || !m_Controller.Trigger(this, name)) m_Parameters[name] = true; }
        public void ResetTrigger(string name) { m_Parameters.Remove(name); }
        public void SetBool(string name, bool value) { m_Parameters[name] = value; }
        public bool GetBool(string name) { return m_Parameters.TryGetValue(name, out object v) && v is bool b && b; }
        public void SetFloat(string name, float value) { m_Parameters[name] = value; }
        public void SetInteger(string name, int value) { m_Parameters[name] = value; }

        public bool IsInTransition(int layerIndex) { return false; }
        public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layerIndex) { return new AnimatorStateInfo(m_State); }
    }

    public struct AnimatorStateInfo
    {
        private readonly string m_Name;
        internal AnimatorStateInfo(string aName) { m_Name = aName; }
        public bool IsName(string name) { return m_Name == name; }
    }

    public class RuntimeAnimatorController : Object
    {
        /// <summary>Starts the state that the trigger leads to, if this controller has one (see AnimatorController).</summary>
        internal virtual bool Trigger(Animator aAnimator, string aTrigger) { return false; }
    }
}
