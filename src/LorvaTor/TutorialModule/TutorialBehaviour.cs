using LorvaTor.Events;
using UnityEngine;

namespace LorvaTor.TutorialModule
{
    using Object = UnityEngine.Object;
    public class TutorialBehaviour : MonoBehaviour
    {
        [Header("Events")]
        public UnitySenderEvent TutorialStartEvent;
        public UnitySenderArgsEvent TutorialStepChangeEvent;

        [SerializeField]
        private Tutorial m_Data;
        public Tutorial Data {
            get { return m_Data; }
            // Assigning a different tutorial first stops the current one with MoveToStep(-1),
            // which notifies listeners that the old tutorial ended.
            set {
                if(value == m_Data)
                    return;

                // Stop current tutorial
                if(m_Data != null)
                    MoveToStep(-1);

                m_Data = value;
            }
        }

        /// <summary>
        /// Start the tutorial data, can also be used to restart.
        /// Logs a warning if there isn't data.
        /// </summary>
        public void StartTutorial(int aTutorialStartStep = 0)
        {
            if(Data == null)
            {
                Debug.LogWarning("Trying to start a tutorial without data !");
                return;
            }

            // Clearing the flag makes a restart possible after a completed run.
            Data.IsCompleted = false;

            MoveToStep(aTutorialStartStep);

            if(TutorialStartEvent != null)
                TutorialStartEvent.Invoke(this);
        }

        /// <summary>
        /// Move to a step by index, will stop the tutorial if given index is outside of bounds.
        /// </summary>
        /// <param name="aStepIndex"></param>
        public void MoveToStep(int aStepIndex)
        {
            // Builds the step-change args, raises the event and destroys the args afterwards, so
            // listeners must not keep the args object.
            TutorialStepChangeEventArgs args = ScriptableObject.CreateInstance<TutorialStepChangeEventArgs>();

            // Check if the tutorial hit the success ending
            args.PreviousStep = Data.CurrentStep;
            // The previous step counts as complete if its dependencies pass or any of its jumps is
            // satisfied.
            args.IsPreviousStepComplete = (args.PreviousStep != null)
                                          && (args.PreviousStep.VerifyDependencies() || args.PreviousStep.VerifyStepJumps());

            // Move to the next step
            int stepCount = Data.StepList.Count;
            // Any index outside the step list ends the tutorial, with NextStep set to null.
            if(aStepIndex < 0 || aStepIndex >= stepCount)
            {
                args.NextStep = null;

                // If the tutorial finishes, set the data flagged complete
                if(args.IsPreviousStepComplete && Data.CurrentStepIndex == (stepCount - 1))
                    Data.IsCompleted = true;
            }
            else
            {
                args.NextStep = Data.StepList[aStepIndex];
            }

            // Set the new index
            Data.CurrentStepIndex = aStepIndex;

            // Send out event
            if(TutorialStepChangeEvent != null)
                TutorialStepChangeEvent.Invoke(this, args);

            Destroy(args);
        }

        public void OnTutorialStepJumpIsSatisfied(Object aSender, Object aArgs)
        {
            TutorialStepJumpBehaviour stepJumpBehaviour = aSender as TutorialStepJumpBehaviour;
            if(stepJumpBehaviour == null)
                return;

            TutorialStepJump stepJump = aArgs as TutorialStepJump;
            // Ignores jumps that do not belong to the current step, so a leftover jump cannot move
            // the tutorial.
            if(stepJumpBehaviour == null || Data == null || Data.CurrentStep == null || !Data.CurrentStep.StepJumps.Contains(stepJump))
                return;

            MoveToStep(stepJump.TargetJumpToStep);
        }

        public void OnTutorialStepEnd(Object aSender, Object aArgs)
        {
            TutorialStepBehaviour stepBehaviour = aSender as TutorialStepBehaviour;
            if(stepBehaviour == null)
                return;

            if((aArgs as TutorialStepEndEventArgs) == null)
                return;

            // Only the end of the current step advances the tutorial, which keeps late events from
            // skipping steps.
            if(Data == null || Data.CurrentStep != stepBehaviour.Data)
                return;

            MoveToStep(Data.CurrentStepIndex + 1);
        }
    }
}
