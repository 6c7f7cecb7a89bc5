using System.Reflection;
using UnityEngine;

namespace LorvaTor
{
    public class GenericListElement : MonoBehaviour
    {
        /// <summary>
        /// These flags let the named method be public or non-public, and instance or static.
        /// </summary>
        const BindingFlags BINDING_FLAGS = BindingFlags.InvokeMethod | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Public | BindingFlags.Static;

        // Instance of the class containing the method you want to call
        private object m_Instance;

        // Method name
        private string m_Method;

        // Parameters to pass
        private object[] m_Params;

        // Method to call when an element is created
        public void SetInfo(object aInstance, string aMethod, object[] aParams)
        {
            // Must be called before OnClick, which uses these fields without null checks.
            m_Instance = aInstance;
            m_Method = aMethod;
            m_Params = aParams;
        }

        // Method to call when an element is clicked
        public virtual void OnClick()
        {
            // The method is looked up by name on every click, so renaming the target method fails
            // only when clicked.
            m_Instance.GetType().InvokeMember(m_Method, BINDING_FLAGS, null, m_Instance, m_Params);
        }

        // Select or deselect that element
        public virtual void SetSelected(bool aSelected)
        {
        }

        public object GetParam(int aIndex)
        {
            // aIndex must be within the parameters passed to SetInfo.
            return m_Params[aIndex];
        }
    }
}
