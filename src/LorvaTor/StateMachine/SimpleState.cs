/*
 * State asset whose Begin, Update and End do nothing, usable wherever a state is needed that has
 * no behaviour of its own.
 */
using System;
using UnityEngine;

namespace LorvaTor.StateMachine
{
    [Serializable]
    [CreateAssetMenu(menuName = "State Machine/SimpleState")]
    public class SimpleState : USerializableState
    {
        public override void Begin(IServiceProvider aServiceProvider)
        {
        }

        public override void Update()
        {
        }

        public override void End()
        {
        }
    }
}
