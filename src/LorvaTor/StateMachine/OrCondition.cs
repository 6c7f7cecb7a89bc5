/*
 * Condition asset that is satisfied when at least one child condition is satisfied. Begin and End
 * go to each child in list order, and evaluation stops at the first child that succeeds.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace LorvaTor.StateMachine
{
    [Serializable]
    [CreateAssetMenu(menuName = "State Machine/OrCondition")]
    public class OrCondition : USerializableCondition
    {
        public List<USerializableCondition>  Conditions = new List<USerializableCondition>();
        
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
                if (condition.IsSatisfied())
                    return true;
            }

            // An empty list is never satisfied.
            return false;
        }
    }
}
