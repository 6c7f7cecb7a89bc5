using System;
using ProtoBuf;

namespace RentaBex.WelviNor.Plugin.Domain.GameState
{
    /// <summary>
    /// The achievement an action buys: its category (1 for an award, 2 for a milestone) and its
    /// type within that category.
    /// </summary>
    [Serializable]
    [ProtoContract]
    public class AchievementEventParam
    {
        [ProtoMember(1)]
        public int AchievementCategory { get; set; }

        [ProtoMember(2)]
        public int AchievementType { get; set; }

        public AchievementEventParam()
        {
        }

        public AchievementEventParam(int aAchievementCategory, int aAchievementType)
        {
            AchievementCategory = aAchievementCategory;
            AchievementType = aAchievementType;
        }
    }
}
