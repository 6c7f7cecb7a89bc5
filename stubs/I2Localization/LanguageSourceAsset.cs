// Stand-in for I2 Localization's source asset (I2.Loc.LanguageSourceAsset): the ScriptableObject that
// holds a term table, as the "I2Languages" asset under Resources does.
using UnityEngine;

namespace I2.Loc
{
    public class LanguageSourceAsset : ScriptableObject
    {
        public LanguageSourceData mSource = new LanguageSourceData();
    }
}
