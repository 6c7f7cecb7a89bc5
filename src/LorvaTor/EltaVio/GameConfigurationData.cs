/*
 * Serializable settings exchanged to start an online match: first player, seat order, the
 * serialized GameInfo bytes, rematch and invitation flags, save version and a random priority.
 * Both constructors log an error and return early when the global manager is not instantiated, so
 * in that case every field keeps its default.
 */
using Object = UnityEngine.Object;

using com.zenmerix.async;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using TorsaNix.Utils;
using RentaBex.WelviNor.Plugin.Manager.Persistence;
using RentaBex.WelviNor.Plugin.Domain.GameState;

namespace LorvaTor.EltaVio
{
    [Serializable]
    public class GameConfigurationData
    {
        /// <summary>
        /// Copied from the GameConfiguration passed in; the parameterless constructor leaves it at
        /// 0.
        /// </summary>
        public int FirstPlayer;
        /// <summary>
        /// The parameterised constructor stores the caller's list reference, so later changes to
        /// that list show here.
        /// </summary>
        public List<int> PlayerOrder = new List<int>();
        /// <summary>
        /// Bytes produced by GameInfo.GetGameInfoByteData.
        /// </summary>
        public byte[] GameInfoData;
        public bool IsRematch;
        public bool hasBotSwawp;
        /// <summary>
        /// Drawn from 1 to 99999, because UnityEngine.Random.Range with ints excludes the upper
        /// bound.
        /// </summary>
        public int Priority;
        public bool IsInvitationGame;
        public int GameSaveVersion;

        public GameConfigurationData()
        {
            if (!AsmodeeManager.IsInstantiated)
            {
                UnityEngine.Debug.LogError(nameof(GameConfigurationData) + " should not be created outside play mode");
                return;
            }

            AsmoLogger.Debug("Online", nameof(GameConfigurationData) + " without params");

            Priority = UnityEngine.Random.Range(1, 100000);
            // Snapshots the GameInfo held by the connection handler at construction time.
            GameInfoData = AsmodeeManager.Instance.ServerConnectionHandler.GameInfo.GetGameInfoByteData();
        }

        public GameConfigurationData(GameConfiguration aGameConfiguration, GameInfo aGameInfo, bool aIsRematch, bool aIsInvitationGame,
            List<int> aPlayerOrder)
        {
            if (!AsmodeeManager.IsInstantiated)
            {
                UnityEngine.Debug.LogError(nameof(GameConfigurationData) + " should not be created outside play mode");
                return;
            }

            AsmoLogger.Debug("Online", nameof(GameConfigurationData) + " with params");

            FirstPlayer = aGameConfiguration.FirstPlayer;        
            GameInfoData = aGameInfo.GetGameInfoByteData();
            IsRematch = aIsRematch;
            IsInvitationGame = aIsInvitationGame;

            // Reseeds Unity's global random generator with the clock ticks truncated to int before
            // Priority is drawn. This seed also affects every later UnityEngine.Random call. The
            // parameterless constructor does not reseed.
            UnityEngine.Random.InitState((int)DateTime.Now.Ticks);
            Priority = UnityEngine.Random.Range(1, 100000);
            PlayerOrder = aPlayerOrder;
            // Records the save format version current when the configuration was built.
            GameSaveVersion = SaveGameManager.Instance.GameSaveVersioning.CurrentSaveVersion;
        }
    }
}
