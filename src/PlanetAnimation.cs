/*
 * Starts the menu animator's Start trigger and stores a callback. When the animation reports
 * completion, it shows the loading screen, renders capCam into it and then invokes the stored
 * callback.
 */
using System;
using TorsaNix.Utils;
using DG.Tweening;
using LorvaTor;
using LorvaTor.ScreenModule;
using TMPro;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

public class PlanetAnimation : MonoBehaviour
{
    public Camera capCam;
    public Animator menuAnimator;

    Action m_OnAnimationCompletedCallback = null;

    public void ActivatePlanetAnim(Action aCallback)
    {

        menuAnimator.SetTrigger("Start");
        // Only one callback is held, so a second call before completion replaces the first.
        m_OnAnimationCompletedCallback = aCallback;
    }

    public void OnAnimComplete()
    {
        AsmoLogger.Info("PlanetAnimation", "Bake screen to Show Loading Screen");
        (ScreenManager.Instance.ShowScreen(EScreen.LoadingScreen) as LoadingScreen).RenderScreenToRawImage(capCam);

        if (m_OnAnimationCompletedCallback != null)
        {
            m_OnAnimationCompletedCallback();
        }
    }
}
