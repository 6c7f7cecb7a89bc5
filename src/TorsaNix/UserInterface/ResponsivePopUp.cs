using System;
using DG.Tweening;
using UnityEngine;

namespace TorsaNix.UserInterface
{
    /// <summary>
    /// Pop-up that fades out before it goes: its canvas group stops taking input and fades to
    /// transparent, then the completion runs.
    /// </summary>
    [RequireComponent(typeof(CanvasGroup))]
    public class ResponsivePopUp : MonoBehaviour
    {
        [SerializeField] private float _fadeDuration = 0.2f;

        public void FadeOut(Action completion)
        {
            CanvasGroup canvasGroup = GetComponent<CanvasGroup>();
            canvasGroup.interactable = false;
            canvasGroup.DOFade(0f, _fadeDuration).OnComplete(() => completion?.Invoke());
        }
    }
}
