/*
 * Base asset for one tutorial step. The step is complete when its dependency list is satisfied,
 * and its step jumps are its alternate exits.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace LorvaTor.TutorialModule
{
    using Object = UnityEngine.Object;
    [System.Serializable]
    public abstract class TutorialStep : ScriptableObject, IDrawableScriptableObject
    {
        [HideInInspector]
        public TutorialDependencyList Dependencies;

        [HideInInspector]
        public TutorialStepJumpList StepJumps;

        [HideInInspector]
        public string Name = "";

        [HideInInspector]
        public bool AllowBacktracking = false;

        public bool VerifyDependencies()
        {
            // No dependency list means there is nothing to wait for, so the step counts as
            // complete.
            if(Dependencies == null)
                return true;

            return Dependencies.List.TrueForAll(dependency => dependency.Verify());
        }

        public bool VerifyStepJumps()
        {
            // No jump list means no jump can fire; otherwise a single satisfied jump is enough.
            if(StepJumps == null)
                return false;

            return StepJumps.List.Any(stepJump => stepJump.VerifyDependencies());
        }
    }
}
