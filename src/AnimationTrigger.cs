/*
 * Fires the named trigger on targetAnimator when both the animator and the name are set. With
 * disallowOnFirstGameLaunch on, firing depends on one more flag check.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.Events;


public class AnimationTrigger : MonoBehaviour
{
    public Animator targetAnimator;
    public string triggerName;
    public bool disallowOnFirstGameLaunch = false;



    public void TriggerAnimation()
    {
        bool disallowTriggerBasedOnFTUE = false;

        if (targetAnimator != null && triggerName != null)
        {


            if (!disallowOnFirstGameLaunch)
            {
                targetAnimator.SetTrigger(triggerName);
                return;
            }

            if(!disallowTriggerBasedOnFTUE)
            {
                targetAnimator.SetTrigger(triggerName);
            }


        }


    }
}
