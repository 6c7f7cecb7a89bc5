/*
 * Base for condition assets: Begin prepares the condition with services, IsSatisfied is polled,
 * and End releases it.
 */
using System;
using UnityEngine;

namespace LorvaTor.StateMachine
{
    [Serializable]
    public abstract class USerializableCondition : ScriptableObject, ICondition
    {
        public abstract void Begin(IServiceProvider aServiceProvider);
        public abstract void End();
        public abstract bool IsSatisfied();
    }
}
