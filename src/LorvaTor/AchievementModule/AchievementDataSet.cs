/*
 * Stores a list of achievement definitions as a Unity asset and looks entries up by achievement
 * ID. Both single-entry lookups scan the list from the front and return the first entry whose ID
 * matches. When nothing matches, they log a warning and return null, so callers must handle null.
 * The enumerating methods return deferred LINQ queries over the live list.
 */
using System.Collections.Generic;
using System.Linq;
using TorsaNix.Utils;
using UnityEngine;

namespace LorvaTor.AchievementModule
{
    public class AchievementDataSet : ScriptableObject
    {
        /// <summary>
        /// Filled in the inspector. Duplicate IDs are not rejected, and the lookups then return
        /// only the earliest entry.
        /// </summary>
        [SerializeField]
        private List<AchievementDataInfo> m_AchievementDataInfo = new List<AchievementDataInfo>();

        public AchievementDataInfo GetAchievementDataInfoById(EAchievementList eId)
        {
            AchievementDataInfo info = m_AchievementDataInfo.Find(x => x.AchievementID == eId);
            if(info == null)
            {
                AsmoLogger.Warning("AchievementDataSet", $"Achievement with ID {eId} don't exist");
            }

            return info;
        }

        public AchievementDataInfo GetAchievementDataInfoFirstOrDefault(EAchievementList eId)
        {
            AchievementDataInfo info = m_AchievementDataInfo.FirstOrDefault(x => x.AchievementID == eId);
            if(info == null)
            {
                AsmoLogger.Warning("AchievementDataSet", $"Achievement with ID {eId} don't exist");
            }

            return info;
        }
        public IEnumerable<EAchievementList> SelectIds()
        {
            // Deferred: IDs are read when the result is enumerated, so later changes to the list
            // show up in it.
            return m_AchievementDataInfo.Select(x => x.AchievementID);
        }

        public IEnumerable<AchievementDataInfo> Where(System.Func<AchievementDataInfo, bool> predicate)
        {
            return m_AchievementDataInfo.Where(predicate);
        }
    }

    [System.Serializable]
    public class AchievementDataInfo
    {
        [Tooltip("Unique id.")]
        public EAchievementList AchievementID;

        [Tooltip("Localization key for the description.")]
        public int ValueToReach;
        [Tooltip("Localization key for the title.")]
        public string TitleText;

        [Tooltip("Localization key for the description.")]
        public string DescText;

        [Tooltip("Icon to display when achievement is done.")]
        public Sprite Icon;

        [Tooltip("Icon to display when achievement is incomplete.")]
        public Sprite IconOff;

        [Tooltip("A flag to determine if the achievement is visible in game or not.")]
        public bool IsHidden;

        /// <summary>
        /// Holds IDs rather than entries; each ID can be resolved with the lookups above.
        /// </summary>
        [Tooltip("List of achievement that need to be achieved to achieve this one.")]
        public List<EAchievementList> AchievementDependencyList = new List<EAchievementList>();
    }
}
