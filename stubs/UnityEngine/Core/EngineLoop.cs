// The frame loop of the Unity engine stand-in: the one entry a host calls that the real engine does not
// have. Tick(deltaTime) runs one frame: time, scene loads, Start, FixedUpdate, Update, coroutines,
// the per-frame hooks of the other stand-ins (Updating), LateUpdate, end-of-frame coroutines, destroys.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public static class EngineLoop
    {
        private static float s_FixedTime;

        static EngineLoop() { Application.quitting += () => Broadcast("OnApplicationQuit"); }

        /// <summary>Raised once a frame after Update, for stand-ins that run per frame (tweens, UI).</summary>
        public static event Action Updating;

        /// <summary>Set by the host: creates the objects of the scene of that name while it loads.</summary>
        public static Action<string> BuildScene;

        /// <summary>Set by the host (the assets loader): the asset at a Resources path, of the given type, or null.</summary>
        public static Func<string, Type, Object> LoadAsset;

        public static void Tick(float deltaTime)
        {
            Time.Advance(deltaTime);
            SceneManager.ProcessPending();
            foreach (MonoBehaviour b in Behaviours())
                if (!b.m_Started && !b.m_Destroyed && b.isActiveAndEnabled) b.RunStart();
            for (s_FixedTime += Time.deltaTime; s_FixedTime >= Time.fixedDeltaTime && Time.fixedDeltaTime > 0f; s_FixedTime -= Time.fixedDeltaTime)
                Run("FixedUpdate");
            Run("Update");
            Coroutine.RunAll(false);
            foreach (Action hook in Updating?.GetInvocationList() ?? new Delegate[0])
            {
                try { hook(); }
                catch (Exception e) { Debug.LogException(e); }   // as Unity logs a script's exception and goes on
            }
            Run("LateUpdate");
            Coroutine.RunAll(true);
            Object.ProcessPendingDestroys();
        }

        /// <summary>Sends a message (such as OnApplicationQuit) to every active script that has the method.</summary>
        public static void Broadcast(string message, params object[] args)
        {
            foreach (MonoBehaviour b in Behaviours())
                if (!b.m_Destroyed && b.isActiveAndEnabled) b.Call(message, args);
        }

        /// <summary>Destroys every object, restarts the clocks and clears the input: a fresh engine (for tests).</summary>
        public static void Reset()
        {
            SceneManager.Reset();
            foreach (ScriptableObject so in ScriptableObject.s_Live.ToList()) so.DestroyNow();
            Coroutine.Clear();
            Object.ClearPendingDestroys();
            Time.Reset();
            Input.Reset();
            BuildScene = null;
            s_FixedTime = 0f;
        }

        private static void Run(string message)
        {
            HashSet<Object> dying = Object.DueDestroys();
            foreach (MonoBehaviour b in Behaviours())
                if (b.m_Started && !b.m_Destroyed && b.isActiveAndEnabled && !dying.Contains(b) && !dying.Contains(b.gameObject)) b.Call(message);
        }

        private static List<MonoBehaviour> Behaviours()
        {
            return GameObject.AllLive().SelectMany(g => g.ComponentList.OfType<MonoBehaviour>()).ToList();
        }
    }
}
