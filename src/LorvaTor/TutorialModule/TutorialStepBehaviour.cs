/*
 * Runs the current tutorial step in the scene. On a step change from the tutorial behaviour it
 * exits the old step, takes NextStep as Data and enters it. Entering resets the step's
 * dependencies and enables the component; while enabled, Update checks them each frame and exits
 * once all are satisfied. The enabled flag doubles as "step running" and guards EnterStep and
 * ExitStep against repeated calls.
 */
using LorvaTor.Events;
using UnityEngine;

namespace LorvaTor.TutorialModule
{
    using Object = UnityEngine.Object;
    public class TutorialStepBehaviour : MonoBehaviour
    {
        [Header("Fired Events")]
        public UnitySenderEvent TutorialStepStartEvent;
        public UnitySenderArgsEvent TutorialStepEndEvent;

        public TutorialStep Data { get; private set; } = null;

        void Awake()
        {
            // Starts disabled so Update does not run before there is Data; only EnterStep enables
            // the component.
            enabled = false;
        }

        public void Update()
        {
            if(Data.VerifyDependencies())
            {
                ExitStep();
                return;
            }
        }

        public void EnterStep()
        {
            // Nothing is entered when a step is already running or Data is null, as after the
            // tutorial ends and NextStep is null.
            if(enabled || Data == null)
                return;

            Init();
            CustomEnterStep();

            if(TutorialStepStartEvent != null)
                TutorialStepStartEvent.Invoke(this);
        }

        /// <summary>
        /// Overridable function that allows for custom behaviour on enter should
        /// extend the steps functionality.
        /// </summary>
        protected virtual void CustomEnterStep() { }

        public void ExitStep()
        {
            if(!enabled || Data == null)
                return;

            CustomExitStep();
            Cease();

            if(TutorialStepEndEvent != null)
            {
                TutorialStepEndEventArgs args = ScriptableObject.CreateInstance<TutorialStepEndEventArgs>();
                // Completion is checked again here, after the dependencies have been ceased.
                args.IsStepCompleted = Data.VerifyDependencies();

                TutorialStepEndEvent.Invoke(this, args);

                // The args object lives only for this call, so listeners must not keep a reference
                // to it.
                Destroy(args);
            }
        }

        /// <summary>
        /// Overridable function that allows for custom behaviour on exit, should
        /// extend the steps functionality.
        /// </summary>
        protected virtual void CustomExitStep() { }

        private void Init()
        {
            enabled = true;

            if(Data.Dependencies != null)
                foreach(var dependency in Data.Dependencies)
                    dependency.Init();
        }

        private void Cease()
        {
            if(Data.Dependencies != null)
                foreach(var dependency in Data.Dependencies)
                    dependency.Cease();

            enabled = false;
        }

        public void OnTutorialStepChanged(Object aSender, Object aArgs)
        {
            if(aSender as TutorialBehaviour == null)
                return;

            TutorialStepChangeEventArgs args = aArgs as TutorialStepChangeEventArgs;

            if(args == null)
                return;

            ExitStep();
            Data = args.NextStep;
            EnterStep();
        }
    }
}
