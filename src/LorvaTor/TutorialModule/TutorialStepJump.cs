/*
 * Describes an alternate exit from a step: once every dependency in its list verifies,
 * TutorialBehaviour moves to step TargetJumpToStep, and an index outside the step list stops the
 * tutorial.
 */
using LorvaTor.Events;
using Newtonsoft.Json;
using System.Collections.Generic;
using UnityEngine;

namespace LorvaTor.TutorialModule
{
    using Object = UnityEngine.Object;
    public class TutorialStepJump : ScriptableObject, IDrawableScriptableObject
    {
        [SerializeField]
        [JsonProperty]
        public int TargetJumpToStep;

        public TutorialDependencyList Dependencies;

        public bool VerifyDependencies()
        {
            if(Dependencies == null)
                return true;

            return Dependencies.List.TrueForAll(dependency => dependency.Verify());
        }
    }
}
