// Stand-in for the Unity engine's animator controller assets and the animation events of their clips: a
// stand-in that keeps of each state only what the game's code reacts to: the trigger that starts it, its
// length and the events its clip sends (a method name at a time). A triggered state plays as frames pass
// (at the animator's speed) and calls each event's method on the scripts of the animator's object, as Unity
// does; nothing is drawn. A state with no trigger is the entry state: it plays whenever its animator becomes
// active, as Unity's animators enter their default state. Loaded by the assets loader like any other asset.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    [Serializable]
    public class AnimationEventData
    {
        public float time;
        public string functionName;
    }

    [Serializable]
    public class AnimatorStateData
    {
        public string name;
        public string trigger;
        public float length;
        public List<AnimationEventData> events = new List<AnimationEventData>();
    }

    public class AnimatorController : RuntimeAnimatorController
    {
        public List<AnimatorStateData> states = new List<AnimatorStateData>();

        private static readonly List<(Animator animator, AnimatorStateData state, float time)> s_Playing = new List<(Animator, AnimatorStateData, float)>();

        static AnimatorController() { EngineLoop.Updating += Advance; }

        internal override bool Trigger(Animator aAnimator, string aTrigger)
        {
            AnimatorStateData state = states.Find(s => s.trigger == aTrigger);
            if (state == null) return false;
            s_Playing.RemoveAll(p => ReferenceEquals(p.animator, aAnimator));
            s_Playing.Add((aAnimator, state, -1f));
            return true;
        }

        private static void Advance()
        {
            foreach (Animator animator in Animator.s_All.ToList())
            {
                if (animator == null) { Animator.s_All.Remove(animator); continue; }
                if (!animator.gameObject.IsLive || !animator.isActiveAndEnabled) { animator.m_Entered = false; continue; }
                if (animator.m_Entered) continue;
                animator.m_Entered = true;
                AnimatorStateData entry = (animator.runtimeAnimatorController as AnimatorController)?.states.Find(s => string.IsNullOrEmpty(s.trigger));
                if (entry != null && !s_Playing.Any(p => ReferenceEquals(p.animator, animator))) s_Playing.Add((animator, entry, -1f));
            }
            foreach (var playing in s_Playing.ToList())
            {
                s_Playing.Remove(playing);
                Animator animator = playing.animator;
                if (animator == null) continue;
                if (!animator.isActiveAndEnabled) { s_Playing.Add(playing); continue; }
                float from = playing.time, to = Mathf.Max(0f, from) + Time.deltaTime * animator.speed;
                if (to < playing.state.length) s_Playing.Add((animator, playing.state, to));
                foreach (AnimationEventData e in playing.state.events.Where(e => e.time > from && e.time <= to))
                    foreach (MonoBehaviour script in animator.gameObject.ComponentList.OfType<MonoBehaviour>().ToList())
                        script.Call(e.functionName);
            }
        }
    }
}
