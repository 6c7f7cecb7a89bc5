using UnityEngine;

namespace LorvaTor
{
    /// <summary>
    /// Base for ScriptableObject modules, each initialized under its own parent GameObject named
    /// after TypeName.
    /// </summary>
    [System.Serializable]
    public abstract class BaseModule : ScriptableObject
    {
        /// <summary>
        /// <c>True</c> if this module has been initialized.
        /// </summary>
        public bool HasBeenInitialized { get; private set; }

        /// <summary>
        /// The singleton object of this module (set it via TUIS).
        /// </summary>
        [HideInInspector]
        public GameObject SingletonInstance = null;

        /// <summary>
        /// The name of this module's type (in order to not reference it by name in code).
        /// </summary>
        public string TypeName;

        /// <summary>
        /// Opt-in flag that marks a module as initialized in Editor mode.
        /// </summary>
        public bool IsInEditMode = false;

        /// <summary>
        /// Indicates at edit-time whether a module's data should be serialized to the game files.
        /// </summary>
        public bool NeedToSaveModule;

        /// <summary>
        /// If true, this plugin should only be used for debug builds.
        /// </summary>
        public bool UseInDebugOnly = false;

        /// <summary>
        /// The game object holding the initialized instances managed by this module.
        /// </summary>
        protected GameObject _ParentObject = null;

        /// <summary>
        /// Initializes this specific module.
        /// </summary>
        /// <param name="aParent">The parent transform under which the initialized game object(s) should be placed.</param>
        public void GlobalInit(Transform aParent)
        {
            // The flag is set before Initialize runs, so overrides already see the module as
            // initialized.
            HasBeenInitialized = true;
            _ParentObject = new GameObject(TypeName);
            // The parent object is placed under aParent; it is never created as a root object.
            _ParentObject.transform.SetParent(aParent);

            Initialize();
        }

        /// <summary>
        /// Initializes this specific module.
        /// </summary>
        protected virtual void Initialize()
        {
            // Overrides must call the base method to keep the singleton being instantiated.
            if (null != SingletonInstance)
            {
                GameObject instantiatedSingleton = Instantiate(SingletonInstance) as GameObject;
                // The copy is placed under this module's parent object; the prefab itself is left
                // unchanged.
                instantiatedSingleton.transform.SetParent(_ParentObject.transform);
            }
        }

        /// <summary>
        /// Called when all modules of the 1st level have been initialized.
        /// </summary>
        public virtual void OnInitiationCompleted()
        {
        }

        /// <summary>
        /// Returns a brief description of the module.
        /// </summary>
        public abstract string GetModuleDescription();
    }
}
