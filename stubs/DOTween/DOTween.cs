// Stand-in for DOTween's manager (DG.Tweening.DOTween): creates sequences and value tweens, keeps the
// playing tweens and advances them each frame by the frame's time step; a finished tween is killed.
using System.Collections.Generic;
using DG.Tweening.Core;

namespace DG.Tweening.Core
{
    public delegate T DOGetter<out T>();
    public delegate void DOSetter<in T>(T pNewValue);
}

namespace DG.Tweening
{
    public static class DOTween
    {
        private static readonly List<Tween> s_Tweens = new List<Tween>();

        static DOTween() { UnityEngine.EngineLoop.Updating += () => Update(UnityEngine.Time.deltaTime); }

        public static Sequence Sequence() { return Add(new Sequence()); }

        public static Tweener To(DOSetter<float> setter, float startValue, float endValue, float duration)
        {
            return Add(new ValueTweener<float>(() => startValue, v => setter(v), endValue, duration, (a, b, t) => a + (b - a) * t, null).StartingAt(startValue));
        }

        public static Tweener To(DOGetter<int> getter, DOSetter<int> setter, int endValue, float duration)
        {
            return Add(new ValueTweener<int>(() => getter(), v => setter(v), endValue, duration, (a, b, t) => (int)System.Math.Round(a + (b - a) * t), null));
        }

        /// <summary>Kills the tweens that are targetOrId or whose target it is.</summary>
        public static int Kill(object targetOrId, bool complete = false)
        {
            List<Tween> found = new List<Tween>();
            foreach (Tween tween in All())
                if (tween == targetOrId || (tween.m_Target != null && tween.m_Target.Equals(targetOrId)))
                    found.Add(tween);
            foreach (Tween tween in found) Kill(tween, complete);
            return found.Count;
        }

        public static int KillAll(bool complete = false)
        {
            Tween[] all = s_Tweens.ToArray();
            foreach (Tween tween in all) Kill(tween, complete);
            return all.Length;
        }

        internal static T Add<T>(T aTween) where T : Tween
        {
            s_Tweens.Add(aTween);
            return aTween;
        }

        internal static void Nest(Tween aTween)
        {
            aTween.m_Nested = true;
            s_Tweens.Remove(aTween);
        }

        internal static void Kill(Tween aTween, bool aComplete)
        {
            if (!aTween.m_Active) return;
            if (aComplete) aTween.GoTo(aTween.FullDuration);
            aTween.m_Active = false;
            s_Tweens.Remove(aTween);
            if (aTween is Sequence sequence)
                foreach (Tween nested in sequence.Nested) nested.m_Active = false;
        }

        /// <summary>The frame's step: every playing top-level tween moves on by aDeltaTime.</summary>
        internal static void Update(float aDeltaTime)
        {
            foreach (Tween tween in s_Tweens.ToArray())
            {
                if (!tween.m_Active || !tween.m_Playing) continue;
                // As DOTween's safe mode: a tween whose target object was destroyed is killed.
                if (tween.m_Target is UnityEngine.Object target && target == null)
                {
                    Kill(tween, false);
                    continue;
                }
                // As DOTween's safe mode too: a tween whose callback throws is killed, the error logged as a warning (its default)
                // and the other tweens go on
                try { tween.GoTo(tween.m_Position + aDeltaTime); }
                catch (System.Exception e) { Kill(tween, false); UnityEngine.Debug.LogWarning("An error inside a tween callback was taken care of: " + e); }
                if (tween.m_Completed) Kill(tween, false);
            }
        }

        private static IEnumerable<Tween> All()
        {
            foreach (Tween tween in s_Tweens.ToArray())
            {
                yield return tween;
                if (tween is Sequence sequence)
                    foreach (Tween nested in sequence.Nested)
                        if (nested.m_Active) yield return nested;
            }
        }
    }
}
