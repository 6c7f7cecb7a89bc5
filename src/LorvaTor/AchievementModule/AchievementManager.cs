/*
 * Tracks achievement progress for the local human player and unlocks achievements on the account
 * awards service and on the current store platform. Static game events are attached in OnEnable:
 * end of turn, tile placed, global parameter change, card played and corporation set. Those
 * events, plus tutorial completion, run threshold checks that call ActivateAchievement or
 * UpdateAchievement. Both write the progression list in the application configuration, save it and
 * queue a popup that Update shows one at a time, waiting for AchievementShowcaseEnd between
 * popups. Awards service unlocks are batched through a short coroutine, while store unlocks are
 * sent at once. OnInitiationCompleted gives every data-set achievement a progression entry, which
 * the index lookups elsewhere depend on.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using TorsaNix.Analytics;
using TorsaNix.Foundation;
using TorsaNix.Network;
using TorsaNix.Network.RestApi;
using TorsaNix.Store;
using TorsaNix.Utils;
using DG.Tweening;
using Eppy;
using LorvaTor.EltaVio;
using LorvaTor.Localization;
using LorvaTor.ScreenModule;
using LorvaTor.TutorialModule;
using UnityEngine;

namespace LorvaTor.AchievementModule
{
    public class AchievementManager : MonoSingleton<AchievementManager>
    {
        #region constants
        /// <summary>
        /// Tags are built as this prefix plus the enum value
        /// padded to two digits, so id 7 gives "ACHIEVEMENT_07".
        /// </summary>
        private const string ACHIEVEMENT_TAG_PREFIX = "ACHIEVEMENT_";
        #endregion

        #region fields
        /// <summary>
        /// Per-achievement data: texts, icons, ValueToReach, hidden flag and dependency lists.
        /// Lookups by id may return null, which the getters handle with null-conditional access.
        /// </summary>
        [SerializeField] private AchievementDataSet m_AchievementDataSet;
        /// <summary>
        /// Set when a popup is started and cleared only by AchievementShowcaseEnd, so the popup
        /// queue stalls until the achievement screen calls it.
        /// </summary>
        private bool m_IsShowingAchievement;
        /// <summary>
        /// Non-null while a batch send is pending. Further unlocks in that window only add their
        /// tag to the waiting list instead of starting a second coroutine.
        /// </summary>
        private Coroutine _coroutineForAsmodeePlateform;
        /// <summary>
        /// Popups in first-in, first-out order; nothing prevents the same achievement from being
        /// queued twice.
        /// </summary>
        private Queue<EAchievementList> m_AccomplishedAchievementsWaiting = new Queue<EAchievementList>();
        /// <summary>
        /// Tags still to send to the awards service; they stay here across batches until a batch
        /// runs while the user is authenticated.
        /// </summary>
        private List<string> _achievementForAsmodeePlateformWaiting = new List<string>();
        #endregion

        #region methods
        #region unity calls
        /// <summary>
        /// The events are static, so the subscription outlives any single game and must be matched
        /// by the removal in OnDisable.
        /// </summary>
        private void OnEnable()
        {
            AttachListeners();
        }

        /// <summary>
        /// Without this, the static events would keep calling handlers on a disabled or destroyed
        /// manager.
        /// </summary>
        private void OnDisable()
        {
            DetachListeners();
        }

        /// <summary>
        /// Called automatically, every frame if Component is enabled.
        /// </summary>
        public void Update()
        {
            // Polls the popup queue every frame; at most one popup is started per frame.
            ManageAchievementQueuePopup();
        }
        #endregion

        #region public methods

        /// <summary>
        /// Returns the name title of the achievement
        /// </summary>
        /// <param name="aAchievementID"></param>
        /// <returns></returns>
        public string GetAchievementTitle(EAchievementList aAchievementID)
        {
            // When the data set has no entry for the id, null is passed as the localization key.
            return
                LocalizationInterface.GetLocalizedText(
                    m_AchievementDataSet.GetAchievementDataInfoById(aAchievementID)?.TitleText);
        }

        /// <summary>
        /// Returns the description of the achievement
        /// </summary>
        /// <param name="aAchievementID"></param>
        /// <returns></returns>
        public string GetAchievementDescription(EAchievementList aAchievementID)
        {
            return
                LocalizationInterface.GetLocalizedText(
                    m_AchievementDataSet.GetAchievementDataInfoById(aAchievementID)?.DescText);
        }

        /// <summary>
        /// Returns the achievement icon
        /// </summary>
        /// <param name="aAchievementID"></param>
        /// <returns></returns>
        public Sprite GetAchievementIcon(EAchievementList aAchievementID)
        {
            int id = (int)aAchievementID;
            // Reads progression by list position equal to the enum value, so the list must hold
            // each achievement at its own enum index. Achievements not yet activated get IconOff.
            if (!MonoSingleton<ApplicationManager>.Instance.Configuration.AchievementProgression[id]
                .AchievementActivated)
                return m_AchievementDataSet.GetAchievementDataInfoById(aAchievementID)?.IconOff;
            return m_AchievementDataSet.GetAchievementDataInfoById(aAchievementID)?.Icon;
        }

        /// <summary>
        /// Returns the achievement maximum progression
        /// </summary>
        /// <param name="aAchievementID"></param>
        /// <returns></returns>
        public int GetNumberOfStepsAchievement(EAchievementList aAchievementID)
        {
            // ValueToReach is the target that UpdateAchievement compares progress against and that
            // ActivateAchievement copies into progress.
            return m_AchievementDataSet.GetAchievementDataInfoById(aAchievementID).ValueToReach;
        }

        /// <summary>
        /// Returns the achievement id base on the attributed tag
        /// </summary>
        /// <param name="aAsmodeeAchievementTag">the display id : Achievement_00</param>
        /// <returns>the enum associated</returns>
        private EAchievementList GetAchievementID(string aAsmodeeAchievementTag)
        {
            // Reverses the tag built in UnlockAchievementForPlateform so tags reported by the
            // awards service map back to ids; any tag not listed gives Invalid.
            switch (aAsmodeeAchievementTag)
            {
                case "ACHIEVEMENT_00":
                    return EAchievementList.FirstJourney;
                case "ACHIEVEMENT_01":
                    return EAchievementList.TeamEffort;
                case "ACHIEVEMENT_02":
                    return EAchievementList.Terraformer;
                case "ACHIEVEMENT_03":
                    return EAchievementList.NewHome;
                case "ACHIEVEMENT_04":
                    return EAchievementList.NoLongerRed;
                case "ACHIEVEMENT_05":
                    return EAchievementList.Landlord;
                case "ACHIEVEMENT_06":
                    return EAchievementList.BiggestReward;
                case "ACHIEVEMENT_07":
                    return EAchievementList.MostAchievements;
                case "ACHIEVEMENT_08":
                    return EAchievementList.VarietyExpert;
                case "ACHIEVEMENT_09":
                    return EAchievementList.ProjectManager;
                case "ACHIEVEMENT_10":
                    return EAchievementList.ItsASteal;
                case "ACHIEVEMENT_11":
                    return EAchievementList.ChangingThePlanet;
                case "ACHIEVEMENT_12":
                    return EAchievementList.PropMRover;
                case "ACHIEVEMENT_13":
                    return EAchievementList.Spirit;
                case "ACHIEVEMENT_14":
                    return EAchievementList.Opportunity;
                case "ACHIEVEMENT_15":
                    return EAchievementList.Curiosity;
                case "ACHIEVEMENT_16":
                    return EAchievementList.Beagle2;
                case "ACHIEVEMENT_17":
                    return EAchievementList.Sojourner;
                case "ACHIEVEMENT_18":
                    return EAchievementList.Collector;
                case "ACHIEVEMENT_19":
                    return EAchievementList.WinnerWinnerTerraformer;
                case "ACHIEVEMENT_20":
                    return EAchievementList.AquiredKnowledge;
                case "ACHIEVEMENT_21":
                    return EAchievementList.MoneyMoney;
                case "ACHIEVEMENT_22":
                    return EAchievementList.FinalTouch;
                case "ACHIEVEMENT_23":
                    return EAchievementList.SelfSufficient;
                case "ACHIEVEMENT_24":
                    return EAchievementList.InveterateTester;


                case "ACHIEVEMENT_25":
                    return EAchievementList.HelenaElysee;
                case "ACHIEVEMENT_26":
                    return EAchievementList.UltimateSuccess;
                case "ACHIEVEMENT_27":
                    return EAchievementList.GreatChampion;
                case "ACHIEVEMENT_28":
                    return EAchievementList.Master;
                case "ACHIEVEMENT_29":
                    return EAchievementList.Determined;


                default:
                    return EAchievementList.Invalid;
            }
        }

        /// <summary>
        /// Count the number of activated and visible achievement and optionally in a global achievement group
        /// </summary>
        /// <returns></returns>
        public int GetNbCompletedAchievements()
        {
            // Counts only entries that have data, are not hidden and are activated. For example,
            // three activated entries of which one is hidden count as 2.
            return MonoSingleton<ApplicationManager>.Instance.Configuration.AchievementProgression
                .Count(progression =>
               {
                   AchievementDataInfo createInfo =
                       m_AchievementDataSet.GetAchievementDataInfoFirstOrDefault(progression.AchievementID);
                   if (createInfo == null) return false;
                   return !createInfo.IsHidden && progression.AchievementActivated;
               });
        }

        public int GetProgressAchievement(EAchievementList aAchievementID)
        {
            // Same index rule as GetAchievementIcon: the entry at this position must belong to the
            // given achievement.
            return MonoSingleton<ApplicationManager>.Instance.Configuration.AchievementProgression[(int)aAchievementID].AchievementProgressionValue;
        }

        public bool IsAchievementHidden(EAchievementList aAchievementID)
        {
            AchievementDataInfo achievementInfo = m_AchievementDataSet.GetAchievementDataInfoById(aAchievementID);
            // An id with no data counts as not hidden, so it is still sent to the platforms and
            // shown as a popup.
            if (achievementInfo == null) return false;
            return achievementInfo.IsHidden;
        }

        public bool IsAchievementActivated(EAchievementList aAchievementID)
        {
            // Searches by id instead of indexing, so an id with no progression entry yields false
            // rather than an out-of-range error.
            AchievementProgression achievementProgression =
                MonoSingleton<ApplicationManager>.Instance.Configuration.AchievementProgression.Find(
                    progression => { return progression.AchievementID == aAchievementID; });
            return achievementProgression != null && achievementProgression.AchievementActivated;
        }

        public void ActivateAchievement(EAchievementList aAchievementID)
        {
            int id = (int)aAchievementID;

            AchievementProgression achievementProgression =
                MonoSingleton<ApplicationManager>.Instance.Configuration.AchievementProgression[id];
            // Returning early makes activation repeatable: checks that fire every turn do not
            // resend unlocks, requeue popups or log analytics again.
            if (achievementProgression.AchievementActivated) return;

            UnlockAchievementForPlateform(aAchievementID);

            achievementProgression.AchievementActivated = true;
            // Progress is forced to the target, so an achievement activated directly by an event
            // still shows full progress.
            achievementProgression.AchievementProgressionValue = m_AchievementDataSet.GetAchievementDataInfoById(aAchievementID).ValueToReach;

            // Saves before dependents are updated; OnAchievementAchieved can activate dependents
            // in turn, and each of those saves again.
            MonoSingleton<ApplicationManager>.Instance.SaveGameConfiguration(false);
            AppendAchievementToQueue(aAchievementID);

            // Propagates to achievements that list this one as a dependency, which may chain
            // further activations.
            OnAchievementAchieved(aAchievementID);

            AnalyticsEvents.LogAchievementUnlockEvent(aAchievementID.ToString());
        }

        private void UnlockAchievementForPlateform(EAchievementList aAchievementID)
        {
            // Hidden achievements never reach the awards service or any store.
            if (IsAchievementHidden(aAchievementID))
            {
                return;
            }
            int id = (int)aAchievementID;
            // D2 sets a minimum width, not a fixed one: id 3 gives "ACHIEVEMENT_03" and id 123
            // gives "ACHIEVEMENT_123".
            string achievementTag = ACHIEVEMENT_TAG_PREFIX + id.ToString("D2");

            //Asmodee awards
            UnlockAchievementForPlateformAsmodee(achievementTag);
            AsmoLogger.Info("Achievements", "Unlocked achievement " + achievementTag + " on all platforms.");

            //Other stores
            switch (CoreApplication.Instance.PlatformManager.PlatformType)
            {
                case EPlatformType.STEAM:
                    SteamManager.Instance.UnlockAchievement(achievementTag);
                    break;
                case EPlatformType.GOG:
                    GalaxyManager.Instance.UnlockAchievement(achievementTag);
                    break;
                case EPlatformType.EPIC:
                    EpicManager.Instance.UnlockAchievement(achievementTag);
                    break;
            }
        }

        private void UnlockAchievementForPlateformAsmodee(string achievementTag)
        {
            //Register achievement to be unlocked
            _achievementForAsmodeePlateformWaiting.Add(achievementTag);

            //Send unlocked achievement of this game session
            if (_coroutineForAsmodeePlateform == null)
            {
                // Tags added while a coroutine is already waiting are still sent, because the
                // coroutine reads the list only after its wait.
                _coroutineForAsmodeePlateform = StartCoroutine(UnlockAchievementForPlateformAsmodeeCoroutine());
            }
        }

        /// <summary>
        /// Wait few frames and send all received achievements to asmodee
        /// </summary>
        /// <returns></returns>
        private IEnumerator UnlockAchievementForPlateformAsmodeeCoroutine()
        {
            // Waits two frames so that unlocks close together, such as an activation and the
            // dependent activations it triggers in the same frame, go out in one request.
            for (int i = 0; i < 2; ++i)
            {
                yield return null;
            }

            // When not authenticated nothing is sent and the tags stay in the list, so they go out
            // with the next batch that runs while authenticated.
            if(AsmodeeManager.Instance.IsAuthenticated)
            {
                UserAwardAddEndpoint wsUnlockAchievement = new UserAwardAddEndpoint(_achievementForAsmodeePlateformWaiting.Select(s => new AwardData(s)).ToArray());
                // The callback ignores any web error, and the list is cleared right after the
                // request is started, whatever its outcome.
                wsUnlockAchievement.Execute((EndpointCallback)(webError => { }));

                _achievementForAsmodeePlateformWaiting.Clear();
            }

            // Resetting the handle lets the next unlock start a fresh coroutine.
            _coroutineForAsmodeePlateform = null;
        }

        /// <summary>
        /// Give the player the progression into an achievement given.
        /// The method automatically activates an achievement if the player has reach a specified limit
        /// </summary>
        /// <param name="aAchievementID"></param>
        /// <param name="aIncrement"></param>
        public void UpdateAchievement(EAchievementList aAchievementID, int aIncrement)
        {
            // Activated achievements ignore further progress.
            if (MonoSingleton<ApplicationManager>.Instance.Configuration.AchievementProgression[(int)aAchievementID]
                .AchievementActivated) return;
            MonoSingleton<ApplicationManager>.Instance.Configuration.AchievementProgression[(int)aAchievementID]
                .AchievementProgressionValue += aIncrement;
            // Example: ValueToReach 5, progress 4, increment 1 gives 5 >= 5, so
            // ActivateAchievement runs, sets progress to 5 and saves; the return skips a second
            // save.
            if (MonoSingleton<ApplicationManager>.Instance.Configuration.AchievementProgression[(int)aAchievementID]
                    .AchievementProgressionValue >= m_AchievementDataSet.GetAchievementDataInfoById(aAchievementID).ValueToReach)
            {
                ActivateAchievement(aAchievementID);
                return;
            }

            // Below the target, only the new partial progress is saved.
            MonoSingleton<ApplicationManager>.Instance.SaveGameConfiguration(false);
        }
        #endregion

        /// <summary>
        /// Called by esporteddi manager when user is login
        /// </summary>
        /// <param name="aAcheivementPlayerData">List of achievement list already unlocked by the user</param>
        public void SyncAsmodeeAchievements(List<AwardData> aAcheivementPlayerData)
        {
            // Each tag the service reports is mapped to an id and activated locally, with popup,
            // save and analytics for those not yet active.
            foreach(AwardData achievement in aAcheivementPlayerData)
            {
                EAchievementList achievementID = GetAchievementID(achievement.Tag);

                UnlockAchievementForPlateform(achievementID);
                ActivateAchievement(achievementID);
            }

            List<AchievementProgression> achievementProgressions =
                MonoSingleton<ApplicationManager>.Instance.Configuration.AchievementProgression;

            // Every non-hidden activated achievement, including those just synced, is then sent
            // back to the service, so local unlocks also reach it.
            for (int i = 0; i < achievementProgressions.Count; i++)
            {
                AchievementProgression progression = achievementProgressions[i];
                if (!IsAchievementHidden(progression.AchievementID))
                {
                    if (progression.AchievementActivated)
                    {
                        string achievementTag = ACHIEVEMENT_TAG_PREFIX + ((int)progression.AchievementID).ToString("D2");

                        UserAwardAddEndpoint wsUnlockAchievement = new UserAwardAddEndpoint(new AwardData[1] { new AwardData(achievementTag) });
                        // One request per achievement, sent without going through the batching
                        // coroutine; errors are ignored.
                        wsUnlockAchievement.Execute((EndpointCallback)(webError => { }));
                    }
                }
            }
        }

        /// <summary>
        /// Called by the achievement screen when the end of the showcase callback is end
        /// </summary>
        public void AchievementShowcaseEnd()
        {
            // Lets the next queued popup start on the following Update.
            m_IsShowingAchievement = false;
        }

        /// <summary>
        /// Display the achievements sent one by one in the achievement accomplished screen
        /// </summary>
        private void ManageAchievementQueuePopup()
        {
            // Only one popup at a time: nothing is dequeued while one is showing.
            if (m_IsShowingAchievement || m_AccomplishedAchievementsWaiting.Count == 0) return;
            EAchievementList achievement = m_AccomplishedAchievementsWaiting.Dequeue();
            // A hidden achievement is dequeued and dropped without setting the flag, so the next
            // one can show on the next frame.
            if (!IsAchievementHidden(achievement))
            {
                MonoSingleton<ScreenManager>.Instance.ShowScreen(EScreen.AchievementPopup, data: achievement);
                m_IsShowingAchievement = true;
            }
        }

        /// <summary>
        /// Add an achievement to the queue of the achievement accomplished screen
        /// </summary>
        /// <param name="aAchievementType"></param>
        public void AppendAchievementToQueue(EAchievementList aAchievementType)
        {
            // No duplicate check; the debug trigger also uses this to queue popups without
            // unlocking anything.
            m_AccomplishedAchievementsWaiting.Enqueue(aAchievementType);
        }

        /// <summary>
        /// Attaches to events
        /// </summary>
        private void AttachListeners()
        {
            TM_Player.EndTurn += OnPlayerEndTurn;
            PlaceTilePlayerAction.OnTilePlaced += OnTilePlaced;
            TM_GlobalParameterData.OnGlobalParameterChanged += OnGlobalParameterChanged;
            CardPlayerAction.OnCardPlayed += OnCardPlayed;
            TM_PlayerBoardData.OnCorporationSet += OnCorporationSet;
        }

        /// <summary>
        /// Detaches the listeners.
        /// </summary>
        private void DetachListeners()
        {
            TM_Player.EndTurn -= OnPlayerEndTurn;
            PlaceTilePlayerAction.OnTilePlaced -= OnTilePlaced;
            TM_GlobalParameterData.OnGlobalParameterChanged -= OnGlobalParameterChanged;
            CardPlayerAction.OnCardPlayed -= OnCardPlayed;
            TM_PlayerBoardData.OnCorporationSet -= OnCorporationSet;
        }

        private bool CanActivateAchievements(TM_Player aPlayer)
        {
            // Only a player driven by a human agent who is also this device's local player can
            // unlock; AI and remote players never do.
            return aPlayer.Agent is TM_HumanAgent
                   && MonoSingleton<GameManager>.Instance.Game.GameInfo.GetMyPlayerLocalId() == aPlayer.LocalID;
        }

        /// <summary>
        /// Called by HomeScreen when the game has finished initiated locally and on server
        /// </summary>
        public void OnInitiationCompleted()
        {
            IEnumerable<EAchievementList> achievementListCompleted =
                MonoSingleton<ApplicationManager>.Instance.Configuration.AchievementProgression
                    .Select(progression => progression.AchievementID);

            // Only data-set ids missing from the configuration get a fresh entry, so existing
            // saved progress is kept.
            IEnumerable<EAchievementList> achievementToPush =
                m_AchievementDataSet.SelectIds().Except(achievementListCompleted);

            foreach (EAchievementList achievement in achievementToPush)
            {
                AchievementProgression newProgression = new AchievementProgression(achievement);
                MonoSingleton<ApplicationManager>.Instance.Configuration.AchievementProgression.Add(newProgression);
            }

            MonoSingleton<ApplicationManager>.Instance.SaveGameConfiguration(false);
        }

        public bool TryGetAssociatedAchievementID(Tutorial aTutorial, out EAchievementList aAssociatedAchievementID)
        {
            // Placeholder value for the false case; callers should rely on the return value.
            aAssociatedAchievementID = EAchievementList.FirstJourney;

            // The tutorial's position in the available list picks the achievement, and IndexOf
            // gives -1 for a tutorial not in the list, which falls through to false.
            int tutoIndex = TM_TutorialManager.Instance.AvailableTutorialList.IndexOf(aTutorial);
            if (tutoIndex == 0)
            {
                aAssociatedAchievementID = EAchievementList.TutorialGameStructure;
                return true;
            }
            else if (tutoIndex == 1)
            {
                aAssociatedAchievementID = EAchievementList.TutorialStandradProjects;
                return true;
            }
            else if (tutoIndex == 2)
            {
                aAssociatedAchievementID = EAchievementList.TutorialCards;
                return true;
            }
            else if (tutoIndex == 3)
            {
                aAssociatedAchievementID = EAchievementList.TutorialAdditionalActions;
                return true;
            }
            else if (tutoIndex == 4)
            {
                aAssociatedAchievementID = EAchievementList.TutorialScoring;
                return true;
            }

            return false;
        }

		/// <summary>
		/// Method called when steps are changed, and if it's last step of each tutorial 
		/// </summary>
        public void OnTutorialStepChanged(Object aSender, Object aArgs)
        {
            TutorialBehaviour tuto = aSender as TutorialBehaviour;

			// The as cast yields null for senders of other types; only a completed tutorial
			// triggers its achievement.
			if (tuto != null && tuto.Data.IsCompleted)
            {
                EAchievementList achievementId;
                if (TryGetAssociatedAchievementID(tuto.Data, out achievementId))
                {
                    ActivateAchievement(achievementId);
                }
            }
        }

        public void OnAchievementAchieved(EAchievementList aAchievedID)
        {
            // For each achievement that depends on the new one, its progress becomes the count of its
            // activated dependencies.
            foreach (AchievementDataInfo achievement in m_AchievementDataSet.Where(
                achievement => achievement.AchievementDependencyList.Any(dependencyID => dependencyID == aAchievedID)))
            {
                // Only the difference to the progress so far is added, so with three dependencies
                // unlocked one by one the progress goes 1, 2, 3.
                int amount = achievement.AchievementDependencyList.Count(dependencyID =>
                {
                    // A dependency with no progression entry counts as not activated.
                    AchievementProgression dependencyProgression =
                        MonoSingleton<ApplicationManager>.Instance.Configuration.AchievementProgression
                            .FirstOrDefault(progression => progression.AchievementID == dependencyID);
                    return dependencyProgression != null && dependencyProgression.AchievementActivated;
                });

                // Adds only the difference, so progress equals the activated count; when it
                // reaches ValueToReach the dependent activates and propagates in turn.
                UpdateAchievement(achievement.AchievementID, amount - GetProgressAchievement(achievement.AchievementID));
            }
        }

        /// <summary>
        /// Called by the event TM_Player.EndTurn at end of tag step
        /// </summary>
        public void OnPlayerEndTurn(object aSender, EndTurnArgs aArgs)
        {
            // Tutorial games never count toward these achievements.
            if (TM_TutorialManager.Instance.IsTutorialActive())
                return;
            
            if (!CanActivateAchievements(aArgs.Player))
                return;

            TM_GameData gameData = MonoSingleton<GameManager>.Instance.Game.GameData;
            TM_GameInfo gameInfo = MonoSingleton<GameManager>.Instance.Game.GameInfo;

            TM_GameBoardData boardData = gameData.BoardData;
            TM_PlayerBoardData playerBoardData = gameData.GetPlayerBoardData(aArgs.Player.LocalID);

            // Five or more tiles of any city tile type count.
            if (boardData.GetPlacedTiles(GridTileTypeHelper.CityTileTypes, aArgs.Player.LocalID).Count >= 5)
            {
                ActivateAchievement(EAchievementList.NewHome);
            }
            if (boardData.GetPlacedTiles(EGridTileType.Greenery, aArgs.Player.LocalID).Count >= 12)
            {
                ActivateAchievement(EAchievementList.NoLongerRed);
            }

            if (gameData.MilestonesData.HasPlayerBoughtAllAchievements(aArgs.Player.LocalID))
            {
                ActivateAchievement(EAchievementList.MostAchievements);

                // The guards stop a flag that is already true from being overwritten with false
                // when this game is on the other board.
                if (!MonoSingleton<ApplicationManager>.Instance.Configuration.UserData.FullMilestonesHellas)
                {
                    MonoSingleton<ApplicationManager>.Instance.Configuration.UserData.FullMilestonesHellas = boardData.BoardType == EBoardType.Hellas;
                }
                if (!MonoSingleton<ApplicationManager>.Instance.Configuration.UserData.FullMilestonesElysium)
                {
                    MonoSingleton<ApplicationManager>.Instance.Configuration.UserData.FullMilestonesElysium = boardData.BoardType == EBoardType.Elysium;
                }
            }

            // Checked every turn whatever happened this turn, so UltimateSuccess fires as soon as
            // both flags are true, even if they were set on different boards.
            if(MonoSingleton<ApplicationManager>.Instance.Configuration.UserData.FullMilestonesHellas
               && MonoSingleton<ApplicationManager>.Instance.Configuration.UserData.FullMilestonesElysium)
            {
                MonoSingleton<AchievementManager>.Instance.ActivateAchievement(EAchievementList.UltimateSuccess);
            }

            if (playerBoardData.TerraformingRating >= 40)
            {
                ActivateAchievement(EAchievementList.ChangingThePlanet);
            }
            if (playerBoardData.ResourceBank[EResourceType.MegaCredit].ProductionQuantity >= 10)
            {
                ActivateAchievement(EAchievementList.PropMRover);
            }

            // These two checks run only in games that use the prelude phase.
            if (gameInfo.UsePreludePhase)
            {
                if (playerBoardData.ResourceBank[EResourceType.MegaCredit].ProductionQuantity >= 20)
                {
                    ActivateAchievement(EAchievementList.MoneyMoney);
                }

                // Every production resource must be at 4 or more.
                bool allProductionsAtLeastFour = true;
                // Reflection picks the enum constants marked with TM_ProductionResourceAttribute,
                // so marking a new resource type adds it to this check with no other change.
                foreach (EResourceType type in
                    typeof(EResourceType)
                        .GetFields()
                        .Where(field => field.GetCustomAttributes(typeof(TM_ProductionResourceAttribute), false).Any())
                        .Select(field => (EResourceType)field.GetRawConstantValue()).ToArray())
                {
                    // Example: production of 3 in any one marked resource sets the flag to false,
                    // and SelfSufficient is not granted.
                    if (playerBoardData.ResourceBank[type].ProductionQuantity < 4)
                    {
                        allProductionsAtLeastFour = false;
                    }
                }

                if (allProductionsAtLeastFour)
                {
                    ActivateAchievement(EAchievementList.SelfSufficient);
                }
            }

            if (playerBoardData.ResourceBank[EResourceType.Steel].ProductionQuantity >= 10)
            {
                ActivateAchievement(EAchievementList.Spirit);
            }
            if (playerBoardData.ResourceBank[EResourceType.Titanium].ProductionQuantity >= 10)
            {
                ActivateAchievement(EAchievementList.Opportunity);
            }
            if (playerBoardData.ResourceBank[EResourceType.Plant].ProductionQuantity >= 10)
            {
                ActivateAchievement(EAchievementList.Curiosity);
            }
            if (playerBoardData.ResourceBank[EResourceType.Energy].ProductionQuantity >= 10)
            {
                ActivateAchievement(EAchievementList.Beagle2);
            }
            if (playerBoardData.ResourceBank[EResourceType.Heat].ProductionQuantity >= 10)
            {
                ActivateAchievement(EAchievementList.Sojourner);
            }
            if (playerBoardData.UsedCards.Count >= 30)
            {
                ActivateAchievement(EAchievementList.ProjectManager);
            }

            // Any single card holding 10 or more resources is enough; break stops after the first
            // one.
            foreach (KeyValuePair<int, TupleLH<EResourceType, int>> pair in playerBoardData.ResourcesOnCards)
            {
                if (pair.Value.Item2 >= 10)
                {
                    ActivateAchievement(EAchievementList.Collector);
                    break;
                }
            }

            if (playerBoardData.UsedStandardProjects.Count >= 6)
            {
                ActivateAchievement(EAchievementList.VarietyExpert);
            }

            // Counts distinct tile types recorded in user data by OnTilePlaced, not placements in
            // this game.
            if (MonoSingleton<ApplicationManager>.Instance.Configuration.UserData.UsedTileTypes.Count >= 13)
            {
                ActivateAchievement(EAchievementList.Landlord);
            }
        }

        /// <summary>
        /// Called by the action PlaceTile to push the tile placed into the user data
        /// </summary>
        /// <param name="aPlayerID"></param>
        /// <param name="aTileType"></param>
        public void OnTilePlaced(int aPlayerID, EGridTileType aTileType)
        {
            TM_Player player = MonoSingleton<GameManager>.Instance.Game.GameInfo.GetPlayerWithLocalId(aPlayerID);
            if (!CanActivateAchievements(player))
                return;

            List<EGridTileType> usedTileTypes = MonoSingleton<ApplicationManager>.Instance.Configuration.UserData.UsedTileTypes;

            // The Contains check keeps the list distinct, so repeated placements of one type add
            // nothing.
            if (!usedTileTypes.Contains(aTileType))
            {
                usedTileTypes.Add(aTileType);
            }
        }

        public void OnGlobalParameterChanged(int value, TM_GlobalParameterData param)
        {
            // The current player is recorded whenever a parameter is at or above its maximum, not
            // only on the step that reaches it.
            if (param.Value >= param.MaxValue)
            {
                // Records the current player, whoever it is; FinalTouch below goes only to a
                // player who can activate achievements.
                param.PlayerIncreasedLastPoint = MonoSingleton<GameManager>.Instance.Game.GameInfo.CurrentPlayerLocalId;
            }

            bool allComplete = true;
            // allComplete stays true only if every global parameter's last point was recorded for
            // the current player; one parameter credited to someone else makes it false.
            foreach (EGlobalParameter global in typeof(EGlobalParameter).GetEnumValues())
            {
                if (MonoSingleton<GameManager>.Instance.Game.GameData.GetGlobalParameterData(global).PlayerIncreasedLastPoint != MonoSingleton<GameManager>.Instance.Game.GameInfo.CurrentPlayerLocalId)
                {
                    allComplete = false;
                }
            }

            if (allComplete && CanActivateAchievements(MonoSingleton<GameManager>.Instance.Game.GameInfo.GetPlayerWithLocalId(MonoSingleton<GameManager>.Instance.Game.GameInfo.CurrentPlayerLocalId)))
            {
                ActivateAchievement(EAchievementList.FinalTouch);
            }
        }

        public void OnCardPlayed(CardPlayedArgs param)
        {
            TM_Player player = MonoSingleton<GameManager>.Instance.Game.GameInfo.GetPlayerWithLocalId(param.PlayerID);
            if (!CanActivateAchievements(player))
                return;

            // AddUnique keeps replays of the same prelude card from raising the count.
            if (param.CardData.Era == ECardEra.Prelude)
            {
                MonoSingleton<ApplicationManager>.Instance.Configuration.UserData.PreludeCardsPlayed
                    .AddUnique(param.CardData.CardDisplayedId);
            }

            // Tested on every call, even when nothing was added; since items arrive one at a time,
            // the count passes through exactly 47 on its way up.
            if (MonoSingleton<ApplicationManager>.Instance.Configuration.UserData.PreludeCardsPlayed.Count == 47)
            {
                ActivateAchievement(EAchievementList.InveterateTester);
            }
        }

        public void OnCorporationSet(int playerID, ECorporationType corp)
        {
            TM_Player player = MonoSingleton<GameManager>.Instance.Game.GameInfo.GetPlayerWithLocalId(playerID);
            if (!CanActivateAchievements(player))
                return;


            TM_CorporationDataInfo corporationDataInfo =
                MonoSingleton<GameManager>.Instance.DataSet.CorporationDataSet.GetDataInfoByCorporationType(corp);

            // Corporation name ids go into the same list as card display ids, so both count toward
            // the same total of 47.
            if (corporationDataInfo.Era == ECardEra.Prelude)
            {
                MonoSingleton<ApplicationManager>.Instance.Configuration.UserData.PreludeCardsPlayed.AddUnique(
                    corporationDataInfo.CorporationNameLocalizationId);
            }

            if (MonoSingleton<ApplicationManager>.Instance.Configuration.UserData.PreludeCardsPlayed.Count == 47)
            {
                ActivateAchievement(EAchievementList.InveterateTester);
            }
        }

        [Debug(EDebugCategory.Achievements, "Trigger all achievements")]
        static public void TriggerAllAchievements()
        {
            // Debug only: queues popups without changing progress or saved data; hidden ones are
            // dropped by the queue.
            foreach (EAchievementList user in MonoSingleton<AchievementManager>.Instance.m_AchievementDataSet.SelectIds())
            {
                MonoSingleton<AchievementManager>.Instance.AppendAchievementToQueue(user);
            }
        }

        [Debug(EDebugCategory.Achievements, "Unlock all achievements")]
        static public void UnlockAllAchievements()
        {
            // Goes through ActivateAchievement, so each one is unlocked on the platforms, saved
            // and queued; achievements already activated are skipped.
            foreach (EAchievementList user in MonoSingleton<AchievementManager>.Instance.m_AchievementDataSet.SelectIds())
            {
                MonoSingleton<AchievementManager>.Instance.ActivateAchievement(user);
            }
        }
        #endregion
    }
}
