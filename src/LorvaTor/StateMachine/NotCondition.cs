/*
 * Condition asset that inverts one child condition and forwards Begin and End to it. Condition
 * must be assigned before any of these methods runs.
 */
using System;
using UnityEngine;

namespace LorvaTor.StateMachine
{
    [Serializable]
    [CreateAssetMenu(menuName = "State Machine/NotCondition")]
    public class NotCondition : USerializableCondition
    {
        public USerializableCondition  Condition;
        
        public override void Begin(IServiceProvider aServiceProvider)
        {
            Condition.Begin(aServiceProvider);
        }

        public override void End()
        {
            Condition.End();
        }

        public override bool IsSatisfied()
        {
            return !Condition.IsSatisfied();
        }
    }
}
