/*
 * Each time the object is enabled, fires one of two inspector-configured events depending on
 * whether the tutorial manager reports the tutorial as active, so disabling and re-enabling the
 * object makes the choice again.
 */
using UnityEngine;
using UnityEngine.Events;

namespace LorvaTor.TutorialModule
{
    public class TutorialActiveAction : MonoBehaviour
    {
        [SerializeField] private UnityEvent tutorialActive;
        [SerializeField] private UnityEvent tutorialInactive;

        private void OnEnable()
        {
            if (TM_TutorialManager.Instance.IsTutorialActive())
            {
                tutorialActive.Invoke();
            }
            else
            {
                tutorialInactive.Invoke();
            }
        }
    }
}
