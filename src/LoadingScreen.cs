/*
 * Freezes a camera's current view into a render texture shown on a raw image, then fades it out on
 * request. RenderScreenToRawImage renders one frame and shows it with the callout line;
 * FadeScreenOut fires the animator trigger and stores the callback that OnFadeComplete runs after
 * hiding the screen.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using LorvaTor.ScreenModule;

public class LoadingScreen : BaseScreen
{
    [SerializeField]
    private RawImage m_RawImage;
    [SerializeField]
    private Animator m_RawImageAnimator;
    [SerializeField]
    private GameObject m_LoadingCalloutLine;
    private RenderTexture m_Rt;
    private Action m_Callback;

    public void FadeScreenOut(Action aCallback)
    {
        m_RawImageAnimator.SetTrigger("FadeOut");
        m_Callback = aCallback;
    }

    /// <summary>
    /// Hides the screen first, then runs the stored callback; a null callback is skipped.
    /// </summary>
    public void OnFadeComplete()
    {
        ScreenManager.Instance.HideScreen(this);
        if (m_Callback != null) m_Callback();
    }

    private void OnDestroy()
    {
        if (m_Rt != null)
            m_Rt.Release();
        base.OnDestroy();
    }

    public void RenderScreenToRawImage(Camera aCamera)
    {
        m_RawImage.gameObject.SetActive(false);

        int width = Mathf.FloorToInt(aCamera.pixelWidth);
        int height = Mathf.FloorToInt(aCamera.pixelHeight);

        if (m_Rt != null)
            m_Rt.Release();
        // Releases any earlier texture first so repeated captures hold only one; the 24 requests a
        // depth buffer.
        m_Rt = new RenderTexture(width, height, 24);

        aCamera.targetTexture = m_Rt;
        aCamera.Render();
        m_RawImage.texture = m_Rt;
        // Clears the target right after the single render so the camera draws to the screen again.
        aCamera.targetTexture = null;

        m_RawImage.gameObject.SetActive(true);
        m_LoadingCalloutLine.SetActive(true);
    }


}
