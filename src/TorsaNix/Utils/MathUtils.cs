using UnityEngine;

namespace TorsaNix.Utils
{
    public static class MathUtils
    {
        //! Each component equal as Mathf.Approximately takes it
        public static bool Approximately(Vector2 a, Vector2 b)
        {
            return Mathf.Approximately(a.x, b.x) && Mathf.Approximately(a.y, b.y);
        }
    }
}
