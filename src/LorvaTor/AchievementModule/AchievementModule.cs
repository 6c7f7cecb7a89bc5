/*
 * Creates the achievement manager from SingletonInstance under _ParentObject and passes initiation
 * completion on to it.
 */
using UnityEngine;

namespace LorvaTor.AchievementModule
{
    public class AchievementModule : BaseModule
    {
        private AchievementManager AchievementManagerInstance;

        protected override void Initialize()
        {
            if (SingletonInstance != null)
            {
                // With no SingletonInstance set, the field stays null.
                AchievementManagerInstance = Instantiate(SingletonInstance).GetComponent<AchievementManager>();
                AchievementManagerInstance.transform.SetParent(_ParentObject.transform);
            }
        }

        public override void OnInitiationCompleted()
        {
            MonoSingleton<AchievementManager>.Instance.OnInitiationCompleted();
        }

        public override string GetModuleDescription()
        {
            return "Contains everything to access achivements and deploy them for all platforms";
        }
    }
}
