// Stand-in for DOTween's Sequence (DG.Tweening.Sequence): a timeline of nested tweens, intervals and
// callbacks, run in time order as the sequence advances.
using System.Collections.Generic;
using System.Linq;

namespace DG.Tweening
{
    public sealed class Sequence : Tween
    {
        private class Entry
        {
            public float Position;
            public Tween Tween;
            public TweenCallback Callback;
            public bool Called;
        }

        private readonly List<Entry> m_Entries = new List<Entry>();
        private float m_Duration;
        private float m_LastAppendPosition;

        internal Sequence() { m_Ease = Ease.Linear; }

        internal override float InnerDuration { get { return m_Duration; } }

        internal void Insert(float aPosition, Tween aTween)
        {
            DOTween.Nest(aTween);
            m_Entries.Add(new Entry { Position = aPosition, Tween = aTween });
            m_Duration = System.Math.Max(m_Duration, aPosition + aTween.FullDuration);
        }

        /// <summary>Also an instance method: some of the game's files call it without importing DG.Tweening.</summary>
        public Sequence Append(Tween aTween)
        {
            m_LastAppendPosition = m_Duration;
            Insert(m_Duration, aTween);
            return this;
        }

        internal void AddJoin(Tween aTween) { Insert(m_LastAppendPosition, aTween); }

        internal void AddInterval(float aInterval) { m_Duration += aInterval; }

        internal void AddPrependInterval(float aInterval)
        {
            foreach (Entry entry in m_Entries) entry.Position += aInterval;
            m_LastAppendPosition += aInterval;
            m_Duration += aInterval;
        }

        /// <summary>Also an instance method: some of the game's files call it without importing DG.Tweening.</summary>
        public Sequence AppendCallback(TweenCallback aCallback)
        {
            m_Entries.Add(new Entry { Position = m_Duration, Callback = aCallback });
            return this;
        }

        internal override void Render(float aTime)
        {
            foreach (Entry entry in m_Entries.OrderBy(e => e.Position).ToList())
            {
                if (entry.Position > aTime || !m_Active) break;
                if (entry.Tween != null)
                {
                    if (!entry.Tween.m_Completed) entry.Tween.GoTo(aTime - entry.Position);
                }
                else if (!entry.Called)
                {
                    // Called is never reset, so a callback never runs a second time, whereas
                    // DOTween runs a sequence callback again whenever a restart or loop passes its
                    // position.
                    entry.Called = true;
                    entry.Callback?.Invoke();
                }
            }
        }

        internal IEnumerable<Tween> Nested
        {
            get
            {
                foreach (Entry entry in m_Entries)
                {
                    if (entry.Tween == null) continue;
                    yield return entry.Tween;
                    if (entry.Tween is Sequence inner)
                        foreach (Tween tween in inner.Nested) yield return tween;
                }
            }
        }
    }
}
