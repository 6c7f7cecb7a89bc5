// Stand-in for UnityEngine.SceneManagement (Unity engine): scenes as lists of root objects. Loading or
// unloading a scene happens on the next frame and then completes its AsyncOperation; a Single load
// destroys the objects of the other scenes, but for those kept by DontDestroyOnLoad. What a scene holds
// comes from EngineLoop.BuildScene (scenes themselves are not shipped).
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine.SceneManagement
{
    public enum LoadSceneMode { Single = 0, Additive = 1 }

    internal sealed class SceneData
    {
        internal readonly List<GameObject> m_Roots = new List<GameObject>();
        internal string m_Name;
    }

    public struct Scene
    {
        private readonly SceneData m_Data;
        internal Scene(SceneData aData) { m_Data = aData; }

        public string name { get { return m_Data?.m_Name; } }
    }

    public static class SceneManager
    {
        private static readonly List<SceneData> s_Loaded = new List<SceneData>();
        private static readonly List<(string name, LoadSceneMode? mode, AsyncOperation op)> s_Pending = new List<(string, LoadSceneMode?, AsyncOperation)>();
        private static SceneData s_Active, s_DontDestroyOnLoad, s_Building;

        /// <summary>The scene that new objects go to: the one being built, else the active one.</summary>
        internal static SceneData ActiveSceneData
        {
            get
            {
                if (s_Building != null) return s_Building;
                if (s_Active == null) s_Loaded.Add(s_Active = new SceneData { m_Name = "" });
                return s_Active;
            }
        }

        internal static SceneData DontDestroyOnLoadScene
        {
            get { return s_DontDestroyOnLoad ?? (s_DontDestroyOnLoad = new SceneData { m_Name = "DontDestroyOnLoad" }); }
        }

        internal static IEnumerable<SceneData> Scenes
        {
            get { return s_DontDestroyOnLoad == null ? s_Loaded.ToList() : s_Loaded.Append(s_DontDestroyOnLoad).ToList(); }
        }

        public static Scene GetActiveScene() { return new Scene(ActiveSceneData); }

        public static AsyncOperation LoadSceneAsync(string sceneName, LoadSceneMode mode)
        {
            var op = new AsyncOperation();
            s_Pending.Add((sceneName, mode, op));
            return op;
        }

        public static AsyncOperation UnloadSceneAsync(string sceneName)
        {
            var op = new AsyncOperation();
            s_Pending.Add((sceneName, null, op));
            return op;
        }

        /// <summary>Carries out the loads and unloads asked for before this frame; called by the frame loop.</summary>
        internal static void ProcessPending()
        {
            var pending = s_Pending.ToList();
            s_Pending.Clear();
            foreach (var (name, mode, op) in pending)
            {
                if (mode == null) Unload(s_Loaded.FirstOrDefault(s => s.m_Name == name));
                else Load(name, mode.Value);
                op.Complete();
            }
        }

        private static void Load(string name, LoadSceneMode mode)
        {
            if (mode == LoadSceneMode.Single)
            {
                foreach (SceneData s in s_Loaded.ToList()) Unload(s);
                Time.LevelLoaded();
            }
            var scene = new SceneData { m_Name = name };
            s_Loaded.Add(scene);
            if (mode == LoadSceneMode.Single || s_Active == null) s_Active = scene;
            s_Building = scene;
            try { EngineLoop.BuildScene?.Invoke(name); }
            finally { s_Building = null; }
        }

        private static void Unload(SceneData scene)
        {
            if (scene == null) return;
            foreach (GameObject go in scene.m_Roots.ToList()) go.DestroyNow();
            s_Loaded.Remove(scene);
            if (s_Active == scene) s_Active = s_Loaded.FirstOrDefault();
        }

        internal static void Reset()
        {
            foreach (SceneData s in Scenes) Unload(s);
            s_Pending.Clear();
            s_Active = s_DontDestroyOnLoad = null;
        }
    }
}
