// Stand-in for UnityEngine.QualitySettings (Unity engine): the current quality level held as state.
namespace UnityEngine
{
    public static class QualitySettings
    {
        private static int s_Level;

        public static int GetQualityLevel() { return s_Level; }
        public static void SetQualityLevel(int index) { s_Level = index; }
    }
}
