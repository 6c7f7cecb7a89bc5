// Stand-in for the Epic Online Services achievements interface (namespace Epic.OnlineServices.Achievements):
// no player achievement is known or unlocked here; unlock requests complete with NoConnection.
using System;
using System.Collections.Generic;
using Epic.OnlineServices.Platform;

namespace Epic.OnlineServices.Achievements
{
    public class AddNotifyAchievementsUnlockedV2Options { }

    public class OnAchievementsUnlockedCallbackV2Info
    {
        public object ClientData { get; set; }
        public ProductUserId UserId { get; set; }
        public string AchievementId { get; set; }
    }

    public class CopyPlayerAchievementByAchievementIdOptions
    {
        public string AchievementId { get; set; }
        public ProductUserId LocalUserId { get; set; }
        public ProductUserId TargetUserId { get; set; }
    }

    public class PlayerAchievement
    {
        public string AchievementId { get; set; }
        public string DisplayName { get; set; }
        public DateTimeOffset? UnlockTime { get; set; }
    }

    public class UnlockAchievementsOptions
    {
        public ProductUserId UserId { get; set; }
        public string[] AchievementIds { get; set; }
    }

    public class OnUnlockAchievementsCompleteCallbackInfo
    {
        public Result ResultCode { get; set; }
        public object ClientData { get; set; }
    }

    public class AchievementsInterface
    {
        private readonly PlatformInterface m_Platform;
        private readonly Dictionary<ulong, Action<OnAchievementsUnlockedCallbackV2Info>> m_Notifications = new Dictionary<ulong, Action<OnAchievementsUnlockedCallbackV2Info>>();
        private ulong m_LastNotificationId;

        internal AchievementsInterface(PlatformInterface platform) { m_Platform = platform; }

        public ulong AddNotifyAchievementsUnlockedV2(AddNotifyAchievementsUnlockedV2Options options, object clientData, Action<OnAchievementsUnlockedCallbackV2Info> notificationFn)
        {
            // Handlers are only stored, and no code in this stub calls them, whereas the EOS SDK
            // calls them when the player unlocks an achievement.
            m_Notifications[++m_LastNotificationId] = notificationFn;
            return m_LastNotificationId;
        }

        public void RemoveNotifyAchievementsUnlocked(ulong inId) { m_Notifications.Remove(inId); }

        public Result CopyPlayerAchievementByAchievementId(CopyPlayerAchievementByAchievementIdOptions options, out PlayerAchievement outAchievement)
        {
            outAchievement = null;
            // This always returns NotFound in this stub. The EOS SDK returns Success with a copy
            // once the player's achievements have been queried.
            return Result.NotFound;
        }

        public void UnlockAchievements(UnlockAchievementsOptions options, object clientData, Action<OnUnlockAchievementsCompleteCallbackInfo> completionDelegate)
        {
            m_Platform.Post(() => completionDelegate(new OnUnlockAchievementsCompleteCallbackInfo { ResultCode = Result.NoConnection, ClientData = clientData }));
        }
    }
}
