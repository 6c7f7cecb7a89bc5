/*
 * Fades the attached CanvasGroup in or out. It either sets alpha at once or starts a DOTween fade
 * lasting FadeDuration seconds. The group is fetched on the first call and cached.
 */
using DG.Tweening;
using UnityEngine;

public class BasePlayerResult : MonoBehaviour
{
	public float FadeDuration = .35f;
    CanvasGroup m_CanvasGroup;

    public void Show(bool aShow, bool aInstant = false)
    {
        if (m_CanvasGroup == null)
            m_CanvasGroup = GetComponent<CanvasGroup>();

        if (aInstant)
        {
            m_CanvasGroup.alpha = aShow ? 1 : 0;
            return;
        }

        if (aShow)
        {
            // No tween is started when the group is already fully shown, or already fully hidden
            // in the other branch.
            if (m_CanvasGroup.alpha < 1)
                m_CanvasGroup.DOFade(1, FadeDuration);
        }
        else
        {
         	if (m_CanvasGroup.alpha > 0)
                m_CanvasGroup.DOFade(0, FadeDuration);
        }
        
    }
}
