/*
 * Module that, on Initialize, clones one input manager prefab, names the clone "InputManager" and
 * parents it under the module's _ParentObject.
 */
using UnityEngine;

namespace LorvaTor.InputModule
{

    [System.Serializable]
    public class InputModule : BaseModule
    {
        #region Editor Values
        public GameObject TouchInputManager;
        public GameObject MouseInputManager;
        public bool UseCombinedMouseTouchInputManager;
        #endregion

        #region Initialization

        /// <summary>
        /// With UseCombinedMouseTouchInputManager set, the inherited SingletonInstance is cloned
        /// and TouchInputManager is ignored; otherwise TouchInputManager is cloned. If the chosen
        /// source is null, nothing is created.
        /// </summary>
        protected override void Initialize()
        {
            GameObject obj = null;
            if (UseCombinedMouseTouchInputManager)
            {
                if (SingletonInstance != null)
                    obj = Instantiate(SingletonInstance);
            }
            else
            {

                if (TouchInputManager != null)
                    obj = Instantiate(TouchInputManager);
            }

            if (obj != null)
            {
                obj.name = "InputManager";
                obj.transform.SetParent(_ParentObject.transform);
            }
        }

        /// <summary>
        /// Provide a description of the Module
        /// </summary>
        public override string GetModuleDescription()
        {
            // Plain text shown as the module's description.
            return "Input Module allows for fast integrations for tools such as the InputTouchManager. " +
                "The InputTouchManager helps parse touch and mouse data, for easier touch input management for mobile devices. ";
        }

        #endregion
    }

}
