// Stand-in for DOTween's tweens (DG.Tweening.Tween, Tweener): a tween waits its delay, then runs over
// its duration as frames pass (DOTween advances it), sets its value through a setter along its ease,
// ends on its end value and calls OnComplete; Kill and Complete work.
using System;

namespace DG.Tweening
{
    public delegate void TweenCallback();

    public abstract class Tween
    {
        internal object m_Target;
        internal float m_Delay;
        internal Ease m_Ease = Ease.OutQuad;
        internal TweenCallback m_OnComplete;
        internal bool m_Active = true;
        internal bool m_Playing = true;
        internal bool m_Nested;
        internal bool m_Completed;
        internal float m_Position;

        internal abstract float InnerDuration { get; }

        internal float FullDuration { get { return m_Delay + InnerDuration; } }

        /// <summary>Moves the tween to aTime (delay included), renders it there and calls what was passed.</summary>
        internal void GoTo(float aTime)
        {
            if (!m_Active) return;
            m_Position = Math.Min(Math.Max(aTime, 0f), FullDuration);
            if (m_Position >= m_Delay) Render(m_Position - m_Delay);
            if (m_Position >= FullDuration && !m_Completed)
            {
                m_Completed = true;
                m_OnComplete?.Invoke();
            }
        }

        /// <summary>Renders the tween at aTime after its delay.</summary>
        internal abstract void Render(float aTime);
    }

    public abstract class Tweener : Tween
    {
        internal abstract void SetFrom();
    }

    /// <summary>A value tween: reads its start through the getter when it starts, unless given one.</summary>
    internal sealed class ValueTweener<T> : Tweener
    {
        private readonly Func<T> m_Getter;
        private readonly Action<T> m_Setter;
        private readonly Func<T, T, float, T> m_Lerp;
        private readonly float m_Duration;
        private T m_Start;
        private T m_End;
        private bool m_HasStart;

        internal ValueTweener(Func<T> aGetter, Action<T> aSetter, T aEnd, float aDuration, Func<T, T, float, T> aLerp, object aTarget)
        {
            m_Getter = aGetter;
            m_Setter = aSetter;
            m_End = aEnd;
            m_Duration = aDuration;
            m_Lerp = aLerp;
            m_Target = aTarget;
        }

        internal ValueTweener<T> StartingAt(T aStart)
        {
            m_Start = aStart;
            m_HasStart = true;
            return this;
        }

        internal override float InnerDuration { get { return m_Duration; } }

        internal override void Render(float aTime)
        {
            if (!m_HasStart) StartingAt(m_Getter());
            float progress = m_Duration <= 0f ? 1f : Math.Min(aTime / m_Duration, 1f);
            m_Setter(progress >= 1f ? m_End : m_Lerp(m_Start, m_End, EaseCurves.Evaluate(m_Ease, progress)));
        }

        /// <summary>The end value becomes the start, set at once; the current value becomes the end.</summary>
        internal override void SetFrom()
        {
            T current = m_Getter();
            StartingAt(m_End);
            m_End = current;
            m_Setter(m_Start);
        }
    }
}
