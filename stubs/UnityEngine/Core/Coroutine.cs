// Stand-in for UnityEngine.Coroutine (Unity engine): a running coroutine of a MonoBehaviour. Runs to its
// first yield at once, then on later frames as its yields allow (null, WaitForSeconds, WaitForEndOfFrame,
// WaitUntil and other nested IEnumerators, another Coroutine, AsyncOperation).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public sealed class Coroutine : YieldInstruction
    {
        private static readonly List<Coroutine> s_Running = new List<Coroutine>();
        internal MonoBehaviour m_Owner;
        internal string m_MethodName;
        private readonly Stack<IEnumerator> m_Stack = new Stack<IEnumerator>();
        private int m_ResumeFrame;
        private float m_ResumeTime;
        private bool m_AtEndOfFrame;
        private object m_WaitingOn;   // a Coroutine or AsyncOperation
        internal bool m_Done;

        private Coroutine() { }

        internal static Coroutine Start(MonoBehaviour owner, IEnumerator routine)
        {
            var c = new Coroutine { m_Owner = owner, m_MethodName = MethodNameOf(routine) };
            c.m_Stack.Push(routine);
            s_Running.Add(c);
            c.Step();
            return c;
        }

        // The compiler names an iterator's class "<Method>d__N".
        private static string MethodNameOf(IEnumerator routine)
        {
            string n = routine.GetType().Name;
            return n.StartsWith("<") && n.Contains(">") ? n.Substring(1, n.IndexOf('>') - 1) : null;
        }

        internal static void Stop(Predicate<Coroutine> match)
        {
            foreach (Coroutine c in s_Running.Where(c => match(c)).ToList()) c.Finish();
        }

        private void Finish() { m_Done = true; s_Running.Remove(this); }

        // A coroutine that yielded this one goes on at once, in the same frame.
        private void ResumeWaiters()
        {
            foreach (Coroutine c in s_Running.Where(c => c.m_WaitingOn == this).ToList())
                if (!c.m_Done && Time.frameCount >= c.m_ResumeFrame) c.Step();
        }

        private bool Ready(bool endOfFrame)
        {
            if (m_AtEndOfFrame) return endOfFrame;
            if (endOfFrame || Time.frameCount < m_ResumeFrame || Time.time < m_ResumeTime) return false;
            if (m_WaitingOn is Coroutine other) return other.m_Done;
            if (m_WaitingOn is AsyncOperation op) return op.isDone;
            return true;
        }

        /// <summary>Resumes the coroutines whose yield is over; the frame loop calls it after Update and at
        /// the end of the frame.</summary>
        internal static void RunAll(bool endOfFrame)
        {
            foreach (Coroutine c in s_Running.ToList())
                if (!c.m_Done && c.Ready(endOfFrame)) c.Step();
        }

        internal static void Clear() { s_Running.Clear(); }

        private void Step()
        {
            m_AtEndOfFrame = false; m_WaitingOn = null; m_ResumeTime = 0f;
            m_ResumeFrame = Time.frameCount + 1;
            while (!m_Done)
            {
                if (m_Owner == null) { Finish(); return; }
                IEnumerator top = m_Stack.Peek();
                bool more;
                try { more = top.MoveNext(); }
                catch (Exception e) { Debug.LogException(e); Finish(); return; }
                if (!more)
                {
                    m_Stack.Pop();
                    if (m_Stack.Count == 0) { Finish(); ResumeWaiters(); return; }
                    continue;
                }
                switch (top.Current)
                {
                    case IEnumerator nested: m_Stack.Push(nested); continue;
                    case Coroutine other: if (other.m_Done) continue; m_WaitingOn = other; return;
                    case AsyncOperation op: if (op.isDone) continue; m_WaitingOn = op; return;
                    case WaitForSeconds w: m_ResumeTime = Time.time + w.m_Seconds; return;
                    case WaitForEndOfFrame _: m_AtEndOfFrame = true; return;
                    default: return;
                }
            }
        }
    }
}
