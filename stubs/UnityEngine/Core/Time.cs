// Stand-in for UnityEngine.Time (Unity engine): the clocks, advanced by EngineLoop.Tick with the frame's time step.
namespace UnityEngine
{
    public static class Time
    {
        public static float time { get; private set; }
        public static float deltaTime { get; private set; }
        public static float unscaledTime { get; private set; }
        public static float unscaledDeltaTime { get; private set; }
        public static float timeSinceLevelLoad { get; private set; }
        public static float timeScale { get; set; } = 1f;
        public static float fixedDeltaTime { get; set; } = 0.02f;
        public static int frameCount { get; private set; }
        public static float realtimeSinceStartup { get; private set; }

        internal static void Advance(float aStep)
        {
            unscaledDeltaTime = aStep;
            deltaTime = aStep * timeScale;
            unscaledTime += aStep;
            time += deltaTime;
            // Advanced by the frame step rather than by wall-clock time as in Unity.
            realtimeSinceStartup += aStep;
            timeSinceLevelLoad += deltaTime;
            frameCount++;
        }

        /// <summary>
        /// Zeroing realtimeSinceStartup here differs from Unity, where it keeps counting from
        /// startup across scene loads.
        /// </summary>
        internal static void LevelLoaded() { timeSinceLevelLoad = realtimeSinceStartup = 0f; }

        internal static void Reset()
        {
            time = deltaTime = unscaledTime = unscaledDeltaTime = timeSinceLevelLoad = realtimeSinceStartup = 0f;
            timeScale = 1f; fixedDeltaTime = 0.02f; frameCount = 0;
        }
    }
}
