/*
 * Condition asset that is satisfied only when every child condition is satisfied. Begin and End
 * are forwarded to each child in list order, and evaluation stops at the first child that fails.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace LorvaTor.StateMachine
{
    [Serializable]
    [CreateAssetMenu(menuName = "State Machine/AndCondition")]
    public class AndCondition : USerializableCondition
    {
        public List<USerializableCondition> Conditions = new List<USerializableCondition>();

        public override void Begin(IServiceProvider aServiceProvider)
        {
            for (int i = 0; i != Conditions.Count; ++i)
            {
                Conditions[i].Begin(aServiceProvider);
            }
        }

        public override void End()
        {
            for (int i = 0; i != Conditions.Count; ++i)
            {
                Conditions[i].End();
            }
        }

        public override bool IsSatisfied()
        {
            foreach (USerializableCondition condition in Conditions)
            {
                if (!condition.IsSatisfied())
                    return false;
            }

            // An empty list is satisfied.
            return true;
        }
    }
}
