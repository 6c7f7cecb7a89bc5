// Stand-in for DOTween's settings and control extensions (DG.Tweening.TweenSettingsExtensions,
// TweenExtensions): ease, delay, callbacks, from, sequence building, play and kill.
namespace DG.Tweening
{
    public static class TweenSettingsExtensions
    {
        public static T SetEase<T>(this T t, Ease ease) where T : Tween
        {
            t.m_Ease = ease;
            return t;
        }

        public static T SetDelay<T>(this T t, float delay) where T : Tween
        {
            t.m_Delay = delay;
            return t;
        }

        public static T OnComplete<T>(this T t, TweenCallback action) where T : Tween
        {
            t.m_OnComplete = action;
            return t;
        }

        public static T From<T>(this T t) where T : Tweener
        {
            t.SetFrom();
            return t;
        }

        public static Sequence Append(this Sequence s, Tween t) { return s.Append(t); }

        public static Sequence Join(this Sequence s, Tween t)
        {
            s.AddJoin(t);
            return s;
        }

        public static Sequence AppendInterval(this Sequence s, float interval)
        {
            s.AddInterval(interval);
            return s;
        }

        public static Sequence PrependInterval(this Sequence s, float interval)
        {
            s.AddPrependInterval(interval);
            return s;
        }

        public static Sequence AppendCallback(this Sequence s, TweenCallback callback) { return s.AppendCallback(callback); }
    }

    public static class TweenExtensions
    {
        public static void Kill(this Tween t, bool complete = false) { DOTween.Kill(t, complete); }

        public static T Play<T>(this T t) where T : Tween
        {
            t.m_Playing = true;
            return t;
        }
    }
}
