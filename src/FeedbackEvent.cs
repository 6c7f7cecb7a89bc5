/*
 * Exposes two public methods with empty bodies, so calling either has no effect.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.Events;


public class FeedbackEvent : MonoBehaviour
{



    public void FeedbackAnimComplete()
    {

    }



    public void FeedbackAnimTrigger()
    {

    }
}
