/*
 * Watches the jumps of the current step. On step start it takes the step, initializes each jump's
 * dependencies and enables itself. Update then checks the jumps in list order each frame and
 * raises the satisfied event with the first jump whose dependencies all verify. On step end it
 * disables itself, ceases the jumps' dependencies and clears Data.
 */
using LorvaTor.Events;
using UnityEngine;

namespace LorvaTor.TutorialModule
{
    using Object = UnityEngine.Object;
    public class TutorialStepJumpBehaviour : MonoBehaviour
    {
        public UnitySenderArgsEvent TutorialStepJumpSatisfiedEvent;

        public TutorialStep Data { get; private set; } = null;

        private void Awake()
        {
            enabled = false;
        }

        private void Update()
        {
            // Stops at the first satisfied jump, so earlier entries in StepJumps win when several
            // are met in the same frame.
            foreach(var stepJump in Data.StepJumps)
                if(TryJump(stepJump))
                    return;
        }

        private bool TryJump(TutorialStepJump aStepJump)
        {
            bool verificationResult = aStepJump.VerifyDependencies();
            // A satisfied jump returns true even with no listener, which still ends this frame's
            // scan.
            if(verificationResult && TutorialStepJumpSatisfiedEvent != null)
                TutorialStepJumpSatisfiedEvent.Invoke(this, aStepJump);
            return verificationResult;
        }

        public void Init(TutorialStepJump aStepJump)
        {
            if(aStepJump == null || aStepJump.Dependencies == null)
                return;

            foreach(var dependency in aStepJump.Dependencies)
                dependency.Init();
        }

        public void Cease(TutorialStepJump aStepJump)
        {
            if(aStepJump == null || aStepJump.Dependencies == null)
                return;

            foreach(var dependency in aStepJump.Dependencies)
                dependency.Cease();
        }

        public void OnTutorialStepStart(Object aSender)
        {
            TutorialStep step = aSender as TutorialStep;
            if(step == null)
                return;

            Data = step;
            Data.StepJumps.List.ForEach((TutorialStepJump stepJump) => Init(stepJump));

            enabled = true;
        }

        public void OnTutorialStepEnd(Object aSender, Object aArgs)
        {
            TutorialStep step = aSender as TutorialStep;
            // End notices for any step other than the watched one are ignored.
            if(step == null || step != Data)
                return;

            if((aArgs as TutorialStepEndEventArgs) == null)
                return;

            enabled = false;

            Data.StepJumps.List.ForEach((TutorialStepJump stepJump) => Cease(stepJump));
            Data = null;
        }
    }
}
