using System;
using UnityEngine;

namespace LorvaTor.TutorialModule
{
    [Serializable]
    public abstract class TutorialDependency : ScriptableObject, IDrawableScriptableObject
    {
        /// <summary>
        /// A satisfied dependency stays true until Init resets it.
        /// </summary>
        public delegate void OnDependencySatisfied();

        public bool IsSatisfied { get; protected set; } = false;

        public virtual bool Verify()
        {
            return IsSatisfied;
        }

        /// <summary>
        /// Verbose function to reset the dependency, sets IsSatisfied to false and calls the overridable Initialize function
        /// </summary>
        public void Init()
        {
            // Cleared before Initialize so a subclass may mark itself satisfied right away.
            IsSatisfied = false;

            Initialize();
        }

        protected virtual void Initialize() { }

        public abstract void Cease();
    }
}
