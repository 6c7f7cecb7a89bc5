/*
 * Full-screen transition layer. TriggerTransition sets an Animator parameter named after the
 * transition value and, given a callback, waits in a coroutine for the animator to reach its end
 * state before calling it. RenderScreenToSprite captures a camera's view into a render texture
 * shown on ScreenSprite, and the texture is released when replaced or when the screen is
 * destroyed. Back button clicks return false.
 */
using System.Collections;
using LorvaTor;
using LorvaTor.Localization;
using UnityEngine;
using UnityEngine.UI;

public class TransitionScreen : LorvaTor.ScreenModule.BaseScreen
{
	[SerializeField]
	private Animator Animator;

	public RawImage ScreenSprite;

	private RenderTexture m_Rt;

	private Coroutine m_CheckEndAnimCoroutine;

	// Update is called once per frame
	public void Update()
	{
	}


	private void OnDestroy()
	{
		if (m_Rt != null)
		{
			m_Rt.Release();
		}
		base.OnDestroy();
	}

    /// <summary>
    /// The parameter name is the enum value's name; Bool, Int and Float read parameters[0], which
    /// must hold that exact type or the unboxing cast throws, and do nothing when parameters is
    /// null or empty.
    /// </summary>
    public void TriggerTransition(EScreenTransition aTransition, EScreenTransitionType aTransitionType = EScreenTransitionType.Trigger, System.Action aCallback = null, object[] parameters = null)
    {
        switch (aTransitionType)
        {
            case EScreenTransitionType.Trigger:
                Animator.SetTrigger(aTransition.ToString());
                break;
            case EScreenTransitionType.Bool:
                if (parameters != null && parameters.Length > 0)
                {
                    Animator.SetBool(aTransition.ToString(), ((bool)parameters[0]));
                }
                break;
            case EScreenTransitionType.Int:
                if (parameters != null && parameters.Length > 0)
                {
                    Animator.SetInteger(aTransition.ToString(), ((int)parameters[0]));
                }
                break;
            case EScreenTransitionType.Float:
                if (parameters != null && parameters.Length > 0)
                {
                    Animator.SetFloat(aTransition.ToString(), ((float)parameters[0]));
                }
                break;
            default:
                break;
        }

        if (aCallback != null)
        {
            // Only one wait runs at a time: a new transition stops the previous wait, and its
            // callback is never called.
            if (m_CheckEndAnimCoroutine != null)
            {
                StopCoroutine(m_CheckEndAnimCoroutine);
            }
            m_CheckEndAnimCoroutine = StartCoroutine(EndOfAnimation_Coroutine(aCallback));
        }
	}

    public IEnumerator EndOfAnimation_Coroutine(System.Action aCallback)
    {
        ScreenSprite.gameObject.SetActive(false);
        // Without an animator controller the callback runs at once.
        if (Animator.runtimeAnimatorController == null)
        {
            if (aCallback != null)
            {
                aCallback();
            }
            yield break;
        }

        // One frame is skipped so the new parameter has been applied before the state is checked.
        yield return null;
        // Waits until layer 0 is out of any transition and in the Base Layer.EndTransitionState
        // state.
        while (Animator.IsInTransition(0) || !Animator.GetCurrentAnimatorStateInfo(0).IsName("Base Layer.EndTransitionState"))
        {
            yield return null;
        }

        if (aCallback != null)
        {
            aCallback();
        }

        m_CheckEndAnimCoroutine = null;
    }

    public void RenderScreenToSprite(Camera TargetCam)
	{
		ScreenSprite.gameObject.SetActive(false);

		// The texture matches the camera's pixel size, with a 24-bit depth buffer.
		int rtWidth = Mathf.FloorToInt(TargetCam.pixelWidth);
		int rtHeight = Mathf.FloorToInt(TargetCam.pixelHeight);

		if (m_Rt != null)
		{
			m_Rt.Release();
		}
		m_Rt = new RenderTexture(rtWidth, rtHeight, 24);

		TargetCam.targetTexture = m_Rt;
		TargetCam.Render();

		ScreenSprite.texture = m_Rt;

		// Resetting the target makes the camera render to the screen again after the capture.
		TargetCam.targetTexture = null;
	}


	public override bool OnBackButtonClick()
	{
		return false;
	}
}
