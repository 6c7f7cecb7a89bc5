// Stand-in for UnityEngine.QualitySettings (Unity engine): the current quality level, kept as the engine keeps
// it, in the player's preferences (PlayerPrefs), so the next start finds it again.
namespace UnityEngine
{
    public static class QualitySettings
    {
        private const string LEVEL_KEY = "UnityGraphicsQuality";

        public static int GetQualityLevel() { return PlayerPrefs.GetInt(LEVEL_KEY, 0); }
        public static void SetQualityLevel(int index) { PlayerPrefs.SetInt(LEVEL_KEY, index); }
    }
}
