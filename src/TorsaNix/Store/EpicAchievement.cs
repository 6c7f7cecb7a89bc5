/*
 * Wraps the Epic Online Services achievements interface for one local user: it unlocks a batch of
 * achievement IDs and logs the outcome. The constructor reads the shared platform interface from
 * EpicManager and subscribes to unlock notifications, so it can only be built once that platform
 * exists, and OnDestroy must be called to drop the subscription. UnlockAchievement first checks
 * each requested ID against the player's copied achievement data. It then sends the IDs that are
 * still locked in one asynchronous request, whose completion arrives in OnUnlockAchievement.
 */
namespace TorsaNix.Store
{
    using TorsaNix.Utils;
    using Epic.OnlineServices.Achievements;
    using System.Collections.Generic;
    using System;
    using Epic.OnlineServices;

    public class EpicAchievement
    {
        private const string m_debugModule = "EpicAchievement";
        private AchievementsInterface m_achievementsInterface;
        /// <summary>
        /// Handle returned by the notification registration; OnDestroy passes it back to remove the
        /// subscription.
        /// </summary>
        private ulong notifyID;
        public EpicAchievement()
        {
            m_achievementsInterface = EpicManager.PlatformInterface.GetAchievementsInterface();
            AddNotifyAchievementsUnlockedV2Options addNotifyAchievementsUnlockedOptions = new AddNotifyAchievementsUnlockedV2Options();
            // Registers OnNotifyAchievementUnlock for unlock events with no client data; the
            // returned ID is kept so the subscription can be removed later.
            notifyID = m_achievementsInterface.AddNotifyAchievementsUnlockedV2(addNotifyAchievementsUnlockedOptions, null, OnNotifyAchievementUnlock);

        }

        public void OnDestroy()
        {
            m_achievementsInterface.RemoveNotifyAchievementsUnlocked(notifyID);
        }
        /// <summary>
        /// userData is passed unchanged to the asynchronous unlock call. Example: for
        /// {"A","B","C"}, where A is locked, B already has an unlock time and C cannot be copied,
        /// only A is sent; B is logged as info and C as an error.
        /// </summary>
        public void UnlockAchievement(string[] achievementsToUnlock, ProductUserId userID, object userData = null)
        {
            List<string> achievementsFound = new List<string>();

            foreach (string id in achievementsToUnlock)
            {
                // Local and target user are the same, so this reads the caller's own progress.
                CopyPlayerAchievementByAchievementIdOptions copyPlayerAchievementOptions = new CopyPlayerAchievementByAchievementIdOptions { AchievementId = id, LocalUserId = userID, TargetUserId = userID };

                PlayerAchievement result = new PlayerAchievement();

                Result copyPlayerAchievementResult = m_achievementsInterface.CopyPlayerAchievementByAchievementId(copyPlayerAchievementOptions, out result);

                if (copyPlayerAchievementResult == Result.Success)
                {
                    // An achievement with no unlock time is still locked and is queued; one with a
                    // time is skipped so it is not unlocked a second time.
                    if (!result.UnlockTime.HasValue)
                    {
                        achievementsFound.Add(id);
                    }
                    else
                    {
                        GalterixLogger.Info(m_debugModule, $"{result.AchievementId} '{result.DisplayName}' already unlock on this epic account");
                    }
                }
                else
                {
                    GalterixLogger.Error(m_debugModule, $"{id} not founded : {copyPlayerAchievementResult}");
                }

            }

            // If every ID was skipped or missing, no request is sent and OnUnlockAchievement is
            // never called.
            if (achievementsFound.Count <= 0)
            {
                return;
            }

            UnlockAchievementsOptions options = new UnlockAchievementsOptions { AchievementIds = achievementsFound.ToArray(), UserId = userID };
            // All remaining IDs go out in one request; the result arrives later in
            // OnUnlockAchievement.
            m_achievementsInterface.UnlockAchievements(options, userData, OnUnlockAchievement);
        }

        private void OnUnlockAchievement(OnUnlockAchievementsCompleteCallbackInfo onUnlockAchievementsCompleteCallback)
        {
            if (onUnlockAchievementsCompleteCallback.ResultCode == Result.Success)
            {
                GalterixLogger.Info(m_debugModule, $"Unlock achievement SUCESS");
                return;

            }
            // Non-success codes for which the operation is not complete are ignored here; only
            // final failures are logged.
            if (Epic.OnlineServices.Common.IsOperationComplete(onUnlockAchievementsCompleteCallback.ResultCode))
            {
                GalterixLogger.Error(m_debugModule, $"Unlock achievement has FAILED : {onUnlockAchievementsCompleteCallback.ResultCode}");
                return;
            }
        }
        private void OnNotifyAchievementUnlock(OnAchievementsUnlockedCallbackV2Info achievementsUnlockedCallbackV2Info)
        {
            GalterixLogger.Info(m_debugModule, $"Notify achievement {achievementsUnlockedCallbackV2Info.AchievementId}");
        }
    }
}
