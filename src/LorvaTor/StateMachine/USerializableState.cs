/*
 * Base for state assets, providing Begin, per-frame Update and End hooks to implement.
 */
using System;
using UnityEngine;

namespace LorvaTor.StateMachine
{
    [Serializable]
    public abstract class USerializableState : ScriptableObject, IState
    {
        public abstract void Begin(IServiceProvider aServiceProvider);
        public abstract void Update();
        public abstract void End();
    }
}
