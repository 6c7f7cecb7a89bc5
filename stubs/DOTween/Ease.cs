// Stand-in for DOTween's easing (DG.Tweening.Ease): the ease types and their curves, mapping a tween's
// linear progress 0..1 to its eased progress.
using System;

namespace DG.Tweening
{
    public enum Ease
    {
        Unset, Linear,
        InSine, OutSine, InOutSine,
        InQuad, OutQuad, InOutQuad,
        InCubic, OutCubic, InOutCubic,
        InQuart, OutQuart, InOutQuart,
        InQuint, OutQuint, InOutQuint,
        InExpo, OutExpo, InOutExpo,
        InCirc, OutCirc, InOutCirc,
        InElastic, OutElastic, InOutElastic,
        InBack, OutBack, InOutBack,
        /// <summary>
        /// Unlike DOTween's enum, this one has no Flash, InFlash, OutFlash or InOutFlash members.
        /// </summary>
        InBounce, OutBounce, InOutBounce
    }

    internal static class EaseCurves
    {
        /// <summary>Each family is written as its "In" curve; "Out" mirrors it, "InOut" joins both halves.</summary>
        public static float Evaluate(Ease ease, float t)
        {
            // Unset eases linearly in this stub. In DOTween, Unset means the default ease, which
            // is OutQuad unless changed.
            if (ease == Ease.Unset || ease == Ease.Linear) return t;
            int family = ((int)ease - (int)Ease.InSine) / 3;
            int kind = ((int)ease - (int)Ease.InSine) % 3;
            Func<float, float> inCurve = InCurve(family);
            if (kind == 0) return inCurve(t);
            if (kind == 1) return 1f - inCurve(1f - t);
            return t < 0.5f ? inCurve(2f * t) / 2f : 1f - inCurve(2f - 2f * t) / 2f;
        }

        private static Func<float, float> InCurve(int family)
        {
            switch (family)
            {
                case 0: return t => 1f - (float)Math.Cos(t * Math.PI / 2);
                case 1: return t => t * t;
                case 2: return t => t * t * t;
                case 3: return t => t * t * t * t;
                case 4: return t => t * t * t * t * t;
                case 5: return t => t <= 0f ? 0f : (float)Math.Pow(2, 10 * (t - 1));
                case 6: return t => 1f - (float)Math.Sqrt(1 - t * t);
                case 7: return t => t <= 0f || t >= 1f ? t : -(float)(Math.Pow(2, 10 * (t - 1)) * Math.Sin((t - 1.075) * 2 * Math.PI / 0.3));
                case 8: return t => t * t * (2.70158f * t - 1.70158f);
                default: return t => 1f - OutBounce(1f - t);
            }
        }

        private static float OutBounce(float t)
        {
            if (t < 1 / 2.75f) return 7.5625f * t * t;
            if (t < 2 / 2.75f) { t -= 1.5f / 2.75f; return 7.5625f * t * t + 0.75f; }
            if (t < 2.5f / 2.75f) { t -= 2.25f / 2.75f; return 7.5625f * t * t + 0.9375f; }
            t -= 2.625f / 2.75f;
            return 7.5625f * t * t + 0.984375f;
        }
    }
}
