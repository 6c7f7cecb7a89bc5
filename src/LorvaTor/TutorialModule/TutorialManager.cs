/*
 * Tracks which entry of the available tutorial list is selected and hands it to a single
 * TutorialBehaviour. Selecting by ID or by index sets CurrentTutorialIndex, whose setter pushes
 * the tutorial into the behaviour, and the behaviour's Data setter stops the previous one.
 * StartTutorial asks the behaviour to begin unless a tutorial is already ongoing. An index of -1
 * means nothing is selected.
 */
using System;
using LorvaTor.Events;
using UnityEngine;

namespace LorvaTor.TutorialModule
{
    public class TutorialManager : MonoSingleton<TutorialManager>
    {
        [HideInInspector]
        public TutorialList AvailableTutorialList;
        public TutorialBehaviour TutorialBehaviour;

        private int m_CurrentTutorialIndex = -1;
        public int CurrentTutorialIndex {
            get { return m_CurrentTutorialIndex; }
            protected set {
                // Reselecting the same index returns early, so the behaviour's data is not reset
                // and a running tutorial keeps going.
                if(value == m_CurrentTutorialIndex)
                    return;

                m_CurrentTutorialIndex = value;
                TutorialBehaviour.Data = CurrentTutorial;
            }
        }

        [HideInInspector]
        public Tutorial CurrentTutorial {
            get {
                // Returns null for -1, for a missing list, or for an index at or beyond the list's
                // count.
                if(CurrentTutorialIndex < 0 || AvailableTutorialList == null || CurrentTutorialIndex >= AvailableTutorialList.Count)
                    return null;
                return AvailableTutorialList[CurrentTutorialIndex];
            }
        }

        /// <summary>
        /// Check if we have a tutorial underway.
        /// </summary>
        /// <returns></returns>
        public bool IsTutorialActive()
        {
            return CurrentTutorial != null && CurrentTutorial.IsOngoing;
        }

        public bool IsTutorialActive(string aTutorialID)
        {
            return IsTutorialActive() && CurrentTutorial.ID == aTutorialID;
        }

        /// <summary>
        /// Start the selected tutorial.
        /// </summary>
        public virtual void StartTutorial()
        {
            if(IsTutorialActive())
                return;

            TutorialBehaviour.StartTutorial();
        }

        public void SelectTutorial(string aTutorialID)
        {
            // Matches on ID, which is the asset name. The first match wins, and an unknown ID
            // clears the selection.
            Tutorial foundTutorial = AvailableTutorialList.List.Find((Tutorial tuto) => tuto.ID == aTutorialID);
            if(foundTutorial == null)
            {
                CurrentTutorialIndex = -1;
                return;
            }

            CurrentTutorialIndex = AvailableTutorialList.IndexOf(foundTutorial);
        }

        public void SelectTutorial(int aTutorialIndex)
        {
            if(aTutorialIndex < 0 || aTutorialIndex >= AvailableTutorialList.Count)
            {
                CurrentTutorialIndex = -1;
                return;
            }

            CurrentTutorialIndex = aTutorialIndex;
        }
    }
}
