/*
 * Holds a tutorial's steps, its start dependencies and its progress. CurrentStepIndex is the
 * cursor: OnEnable sets it to -1 for "not started", and any index past the last step means ended.
 */
using UnityEngine;

namespace LorvaTor.TutorialModule
{
    public abstract class Tutorial : ScriptableObject, IDrawableScriptableObject
    {
        [HideInInspector]
        public TM_TutorialStepList StepList;

        [HideInInspector]
        public TutorialDependencyList StartTutorialDependencies;

        public string ID {
            get { return name; }
            set { name = value; }
        }
        public int CurrentStepIndex { get; set; }
        public TutorialStep CurrentStep {
            get { return IsOngoing ? StepList[CurrentStepIndex] : null; }
        }
        public TutorialStep NextStep {
            get { return HasNextStep ? StepList[CurrentStepIndex + 1] : null; }
        }
        public bool IsOngoing {
            // With 3 steps, indices 0 to 2 are ongoing, while -1 or 3 are not.
            get { return CurrentStepIndex >= 0 && CurrentStepIndex < StepList.Count; }
        }
        public bool HasNextStep {
            get { return CurrentStepIndex < (StepList.Count - 1); }
        }

        [HideInInspector]
        public bool IsCompleted = false;

        private void OnEnable()
        {
            CurrentStepIndex = -1;
        }
    }
}
