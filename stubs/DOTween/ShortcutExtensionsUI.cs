// Stand-in for DOTween's UI shortcuts (DG.Tweening, DOTweenModuleUI): fades of a CanvasGroup or an Image
// and a Slider's value, with that component as the tween's target.
using UnityEngine;
using UnityEngine.UI;

namespace DG.Tweening
{
    public static class ShortcutExtensionsUI
    {
        public static Tweener DOFade(this CanvasGroup target, float endValue, float duration)
        {
            return DOTween.Add(new ValueTweener<float>(() => target.alpha, v => target.alpha = v, endValue, duration, Mathf.LerpUnclamped, target));
        }

        public static Tweener DOFade(this Image target, float endValue, float duration)
        {
            return DOTween.Add(new ValueTweener<float>(() => target.color.a, v => { Color c = target.color; c.a = v; target.color = c; }, endValue, duration, Mathf.LerpUnclamped, target));
        }

        public static Tweener DOValue(this Slider target, float endValue, float duration)
        {
            return DOTween.Add(new ValueTweener<float>(() => target.value, v => target.value = v, endValue, duration, Mathf.LerpUnclamped, target));
        }
    }
}
