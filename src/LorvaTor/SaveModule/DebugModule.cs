/*
 * Runs two command-line debug modes once the modules have finished initializing: a batch check
 * that loads every save in a folder, and a loop of AI-only matches that writes a results file
 * after each one. OnInitiationCompleted parses the arguments into the private fields, then starts
 * at most one mode; a save path wins and returns before the AI loop is considered. The AI loop is
 * event driven: AIvsAI subscribes OnPhaseStart, the end-game phase writes results and quits the
 * match, and AfterGameQuit either schedules another AIvsAI or exits the application.
 * CurrentNumberOfGames is the shared counter that names the result files and bounds the loop.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using TorsaNix.Foundation;
using TorsaNix.Utils;
using LorvaTor.EltaVio;
using LorvaTor.ScreenModule;
using LorvaTor.Variables;
using UnityEngine;
using UnityEngine.SceneManagement;
using Debug = UnityEngine.Debug;
using Object = System.Object;

namespace LorvaTor.SaveModule
{
    public class DebugModule : BaseModule
    {
        /// <summary>
        /// Read on every access rather than cached, so after a game scene is reloaded it points at
        /// the current game; it needs GameManager.Instance to be set.
        /// </summary>
        private TM_Game Game
        {
            get { return GameManager.Instance.Game; }
        }
        /// <summary>
        /// Passed to the debug screen when it is shown at the end of initialization, setting the
        /// starting state of its FPS toggle.
        /// </summary>
        public bool FPSCounterActiveOnLaunch;
        /// <summary>
        /// The local save returned by the latest AI match start; it is removed from the save
        /// manager when the application quits.
        /// </summary>
        private LocalGameSave save;
        private bool AIvsAIOn;
        private EAILevel AILevel_Enum;
        private EBoardType Map_Enum;
        private string savesToCheckPath;
        /// <summary>
        /// Matches finished so far in the AI loop; it is reset to zero after parsing, used as the
        /// number in each results file name, and compared with NumberOfGames to decide whether to
        /// restart.
        /// </summary>
        private int CurrentNumberOfGames;
        private int NumberOfPlayers = 2;
        private int MaxGen = Int32.MaxValue;
        /// <summary>
        /// Number of extra matches after the first: TryRestartAIvsAI restarts while the counter is
        /// at or below it, so the default of 1 gives two matches in total.
        /// </summary>
        private int NumberOfGames = 1;

        protected override void Initialize()
        {
            base.Initialize();
        }
        
        public override string GetModuleDescription()
        {
            return "Debug Module that allows for custom cheats to be implemented in game. Also allows to see game FPS. ";
        }

        public override void OnInitiationCompleted()
        {
            (ScreenModule.ScreenManager.Instance.ShowScreen(EScreen.DebugScreen, "", null) as DebugScreen).SetFPSBaseToggle(FPSCounterActiveOnLaunch);

            // Each flag reads the argument that follows it when one exists; that value is then
            // visited as its own entry, matches no flag and is ignored. Example: "-Players 4" sets
            // NumberOfPlayers to 4.
            string[] commands = Environment.GetCommandLineArgs();
            for (int i = 0; i < commands.Length; i++)
            {
                string cmd = commands[i];
                // Argument is save path
                if (cmd == "-checksaves")
                { 
                    if (commands.Length > i + 1)
                    {
                        savesToCheckPath = commands[i + 1];
                    }
                    continue;
                }
                // Argument is AI vs AI 
                if (cmd == "-TestAIvsAI")
                {
                    AIvsAIOn = true;
                    continue;
                }
                // Argument is number of players
                if (cmd == "-Players")
                {
                    if (commands.Length > i + 1)
                    {
                        // int.TryParse writes 0 to the out field when parsing fails, which falls
                        // outside 2 to 5 and so resets the count to 2; "7" is also reset to 2.
                        int.TryParse(commands[i + 1], out NumberOfPlayers);

                        if(NumberOfPlayers < 2 || NumberOfPlayers > 5)
                            NumberOfPlayers = 2;
                    }
                    continue;
                }
                // Argument is AI Level
                if (cmd == "-AILevel")
                {
                    if (commands.Length > i + 1)
                    {
                        // A non-numeric value parses to 0 and is kept, because only numbers
                        // outside 0 to 2 fall back to Easy; "5" becomes Easy.
                        int.TryParse(commands[i + 1], out int val);
                        AILevel_Enum = (EAILevel) val;

                        if((int)AILevel_Enum < 0 || (int)AILevel_Enum > 2)
                            AILevel_Enum = EAILevel.Easy;
                    }
                    continue;
                }
                // Argument is Board
                if (cmd == "-Map")
                {
                    if (commands.Length > i + 1)
                    {
                        // Same rule as the AI level: values outside 0 to 2 become Tharsis, while
                        // an unparsable value gives 0 and is kept.
                        int.TryParse(commands[i + 1], out int val);
                        Map_Enum = (EBoardType) val;

                        if((int)Map_Enum < 0 || (int)Map_Enum > 2)
                            Map_Enum = EBoardType.Tharsis;
                    }
                    continue;
                }
                // Argument is Gen Max
                if (cmd == "-MaxGen")
                {
                    if (commands.Length > i + 1)
                    {
                        // A parse failure or any value below 1 leaves MaxGen at Int32.MaxValue.
                        int.TryParse(commands[i + 1], out MaxGen);

                        if(MaxGen < 1)
                            MaxGen = Int32.MaxValue;
                    }
                    continue;
                }
                // Argument is number of AI vs AI games to play
                if (cmd == "-LoopGame")
                {
                    if (commands.Length > i + 1)
                    {
                        // A parse failure gives 0, which is raised to 1.
                        int.TryParse(commands[i + 1], out NumberOfGames);
                        if (NumberOfGames < 1)
                            NumberOfGames = 1;
                    }
                    continue;
                }
            }

            CurrentNumberOfGames = 0;
            
            // Checking save launch
            if (!String.IsNullOrEmpty(savesToCheckPath))
            {
                // For the save check, turns end automatically, confirmation dialogs are suppressed
                // and the animation speed entry whose skip type is All is chosen, so loaded games
                // do not stop for input or wait on animations.
                ApplicationManager.Instance.Configuration.Settings.DoAutomaticallyEndTurn = true;
                ApplicationManager.Instance.Configuration.Settings.DoDisableConfirmDialogs = true;
                ApplicationManager.Instance.Configuration.Settings.AnimationSpeedFactor = ApplicationManager.Instance.AnimationSpeedList.Find(x => x.Value.skip == ApplicationSettings.EAnimationSkipType.All);
                // Info and above are logged, so the CheckSaveInfo progress lines are reported.
                AsmoLogger.GlobalLogLevel = AsmoLogger.Severity.Info;
                // The check runs as a coroutine on the GameManager, and returning here keeps the
                // AI loop from also starting when both flags are given.
                GameManager.Instance.StartCoroutine(CheckAllSavesAsync());
                return;
            }
            
            // AI vs AI Launch
            if (AIvsAIOn)
            {
                // The same unattended settings as the save check, followed by the first AI match;
                // unlike the save check, AIvsAI also raises the time scale.
                ApplicationManager.Instance.Configuration.Settings.DoAutomaticallyEndTurn = true;
                ApplicationManager.Instance.Configuration.Settings.DoDisableConfirmDialogs = true;
                ApplicationManager.Instance.Configuration.Settings.AnimationSpeedFactor = ApplicationManager.Instance.AnimationSpeedList.Find(x => x.Value.skip == ApplicationSettings.EAnimationSkipType.All);
                AIvsAI();
            }
        }

        public void OnApplicationQuit()
        {
            // Removes the save created by the most recent AI match from the local game list.
            SaveGameManager.Instance.RemoveLocalGame(save);
        }
        

        private void OnPhaseStart(TM_Phase aStartingPhase)
        {
            EStateMachine state = aStartingPhase.StateMachineID;

            switch (state)
            {
                // Only the end-game phase is handled. Results are written before the quit is
                // requested, while the game data can still be read. The handler unsubscribes at
                // once so the same match cannot write twice, and AIvsAI subscribes again for the
                // next match. Example: the first match writes ..\Results0.txt, relative to the
                // working directory.
                case EStateMachine.EndGame:
                    PrintResults("..\\Results" + CurrentNumberOfGames + ".txt");
                    TM_Phase.PhaseStart -= OnPhaseStart;
                    Game.QuitGameAfterDelay(0.5f, false, EScreen.BackgroundScreen, AfterGameQuit);
                    break;
            }
        }

        private void AIvsAI()
        {
            // These cheats make every player AI-controlled and shuffle the seating order before a
            // fresh game data set is built.
            DebugExperimentalCheats.ToggleIsHumanReplacedByAI(true);
            DebugGameSetupCheats.ToggleIsPlayerOrderShuffled(true);
            TM_CustomSetupData customSetup = DebugInitGameCheats.NewGameDataSet();
            TM_Phase.PhaseStart += OnPhaseStart;
            
            // The custom player list is emptied and refilled with NumberOfPlayers entries, each at
            // the parsed AI level, and the parsed board is set before the game starts.
            customSetup.CustomPlayers.Clear();
            for (int i = 0; i < NumberOfPlayers; i++)
            {
                TM_CustomPlayer custompPlayer = new TM_CustomPlayer();
                custompPlayer.AILevel = AILevel_Enum;
                customSetup.CustomPlayers.Add(custompPlayer);
            }

            customSetup.BoardType = Map_Enum;
            save = DebugInitGameCheats.StartGame();
            // An eight-times time scale speeds up the match; it also shortens scaled waits,
            // turning the 20 seconds in RestartAIvsAI_Async into 2.5 real seconds.
            Time.timeScale = 8f;
            
            Debug.Log($"Starting AI vs AI game with {NumberOfPlayers} AI's ({AILevel_Enum}) on {Map_Enum.ToString()}");
            
            Application.quitting += OnApplicationQuit;
        }

        public IEnumerator CheckAllSavesAsync()
        {
            // Humans are replaced by AI so that loaded saves play on without input.
            DebugExperimentalCheats.ToggleIsHumanReplacedByAI(true);
            AsmoLogger.Info("CheckSaveInfo", "Given path : " + savesToCheckPath);

            if (!Directory.Exists(savesToCheckPath))
            {
                AsmoLogger.Error("CheckSaveError", "There is no directory at path \"" + savesToCheckPath + "\"");
                yield return null;
            }

            // Every LocalGameSave in the folder is loaded up front into a dictionary keyed by save
            // name, and the entries are then checked one after another.
            Dictionary<string, LocalGameSave> localGameSaves = SaveManager.Instance.LoadAll<LocalGameSave>(savesToCheckPath);
            if (localGameSaves.Count <= 0)
            {
                AsmoLogger.Error("CheckSaveError", "No saved files in directory at given path");
                yield return null;
            }

            foreach (string saveName in localGameSaves.Keys)
            {
                LocalGameSave tempSave = localGameSaves[saveName];

                // Saves whose version the versioning rules reject are logged with both versions
                // and skipped without loading a scene.
                if (!SaveGameManager.Instance.GameSaveVersioning.IsAllowedToPlayGameWithVersion(tempSave.SaveVersion))
                {
                    AsmoLogger.Info("CheckSaveInfo", string.Format("--- LOADING FAIL {0} ==> Save Version {1} can't be loaded at current version {2}",
                        saveName,
                        tempSave.SaveVersion,
                        SaveGameManager.Instance.GameSaveVersioning.CurrentSaveVersion));
                    continue;
                }


                AsmoLogger.Info("CheckSaveInfo", string.Format("--- LAUNCH GAME {0} ==> save version {1} ---", saveName, tempSave.SaveVersion));
                // The connection game info is reset and replaced by one built from the save and
                // marked as a resume, so the scene load below restores that save instead of
                // starting a new game.
                AsmodeeManager.Instance.ServerConnectionHandler.GameInfo.Reset();
                AsmodeeManager.Instance.ServerConnectionHandler.GameInfo = new TM_GameInfo(tempSave);
                AsmodeeManager.Instance.ServerConnectionHandler.GameInfo.LaunchMethod = ELaunchMethod.resume;

                GameManager.Instance.LoadGamescene(null);

                // The first wait ends once a game and its flow exist; GameManager.Instance is
                // tested first because the Game property reads through it.
                yield return new WaitUntil(() => GameManager.Instance != null && Game != null && Game.GameFlow != null);

                AsmoLogger.Info("CheckSaveInfo", string.Format("--- GAME {0} LAUNCHED --- {1}", saveName, (GameManager.Instance != null && Game != null && Game.GameFlow != null)));
                
                // Loading counts as successful once the flow is past Initialization and no reload
                // is in progress; the values printed afterwards repeat these checks.
                yield return new WaitUntil(() => Game.GameFlow.CurrentPhase > EStateMachine.Initialization && !Game.GameFlow.IsReloadingGame);

                AsmoLogger.Info("CheckSaveInfo",
                    string.Format("--- END LOADING {0} with SUCESS --- {1} {2}", saveName,
                        Game.GameFlow.CurrentPhase > EStateMachine.Initialization && !Game.GameFlow.IsReloadingGame,
                        Game.GameFlow.IsReloadingGame));

                // Waits for the two-second delayed quit to complete, then pauses five seconds
                // before moving on to the next save.
                yield return Game.QuitGameAfterDelay_Async(2f, false, EScreen.BackgroundScreen, null);

                AsmoLogger.Info("CheckSaveInfo", "--- GAME " + saveName + " QUIT with SUCESS ---");
                
                yield return new WaitForSeconds(5f);
            }

            AsmoLogger.Info("CheckSaveInfo", "--- CHECK ALL SAVES IS OVER ---");
            // Ends the application after the last save, whatever the outcome for each one.
            Application.Quit();
            yield break;
        }
        

        #region AI VS AI GENERATOR
        /// <summary>
        /// Called when the quit requested at end game completes; either starts the next match or
        /// exits.
        /// </summary>
        public void AfterGameQuit()
        {
            if (!TryRestartAIvsAI())
            {
                ExitGame();
            }
        }
        #endregion


        public bool TryRestartAIvsAI()
        {
            // The counter rises before the test, so with NumberOfGames at 3, restarts happen at
            // counts 1, 2 and 3 and the fourth end exits, giving four matches and the files
            // Results0 to Results3.
            CurrentNumberOfGames++;
            if(CurrentNumberOfGames <= NumberOfGames)
            {
                // Started on the ScreenManager instance rather than on this module.
                ScreenModule.ScreenManager.Instance.StartCoroutine(RestartAIvsAI_Async());
                return true;
            }

            return false;
        }

        public IEnumerator RestartAIvsAI_Async()
        {
            // Uses scaled time, which AIvsAI has set to 8, before the next match is set up.
            yield return new WaitForSeconds(20f);
            AIvsAI();
        }

        /// <summary>
        /// Writes the summary for one match. An existing file is truncated and overwritten from the
        /// start.
        /// </summary>
        public void PrintResults(string path)
        {
            // Player boards are read in the dictionary's enumeration order and paired by index i
            // with GetPlayerScores, so both sequences are taken to list the players in the same
            // order.
            ICollection<TM_PlayerBoardData> data = Game.GameData.PlayerBoardData.Values;

            FileStream stream;

            // Gets or creates file at given path
            if (!File.Exists(path))
            {
                stream = File.Create(path);
            }
            else
            {
                stream = File.Create(path);
            }

            StreamWriter writer = new StreamWriter(stream);

            // The header holds the player count and the board.
            writer.WriteLine("Total:" + data.Count);
            writer.WriteLine("Map : " + Map_Enum.ToString());

            for (int i = 0; i < data.Count; i++)
            {
                TM_PlayerBoardData playerData = data.ElementAt(i);

                writer.Write("\nPlayer " + playerData.PlayerColor + ":");
                // Marks the player whose local id matches the game's current player with
                // (Current).
                if (Game.GameInfo.CurrentPlayerLocalId == playerData.PlayerLocalID)
                {
                    writer.Write("(Current)\n");
                }
                else
                {
                    writer.Write("\n");
                }

                writer.WriteLine("Corporation:" + playerData.Corporation);

                writer.WriteLine("Resources:");

                // Resource types are found by reflection: only enum members that carry
                // TM_ProductionResourceAttribute are listed, each with its quantity and production
                // from the player's bank.
                foreach (EResourceType type in typeof(EResourceType).GetFields()
                    .Where(field => field.GetCustomAttributes(typeof(TM_ProductionResourceAttribute), false).Any()).Select(field => (EResourceType) field.GetRawConstantValue())
                    .ToArray<EResourceType>())
                {
                    var bank = playerData.ResourceBank;

                    writer.WriteLine("    " + type + " : " + bank[type].Quantity + " / prod:" + bank[type].ProductionQuantity);
                }

                writer.WriteLine("Scores:");

                PlayerScoreData scores = Game.ScoreManager.GetPlayerScores()[i];

                // Every score type index from 0 to the number of EScoreType values minus one is
                // written to the file and also logged as a build-statistic service message keyed
                // by player index and score type.
                for (int j = 0; j < Enum.GetValues(typeof(EScoreType)).Length; j++)
                {
                    writer.WriteLine("    " + ((EScoreType)j).ToString() + " : " + scores.GetScorePerType((EScoreType)j));
                    
                    Debug.Log("##teamcity[buildStatisticValue key='RESULTS-ScorePlayer" + i +"-" + ((EScoreType) j).ToString() + "' value='" + scores.GetScorePerType((EScoreType) j) + "']");
                }

                writer.WriteLine("CardsUsed:");

                // Each used-card entry maps a card id to its order and is written as "order:name"
                // with the localized name; drawn cards use the same format.
                foreach (KeyValuePair<int, int> card in playerData.UsedCardOrders)
                {
                    TM_CardData data1 = GameManager.Instance.DataSet.CardDataSet.GetCardById(card.Key);
                    writer.WriteLine("    " + card.Value + ":" + data1.GetLocalizedName(true));
                }

                writer.WriteLine("CardsDrawn:");

                foreach (KeyValuePair<int, int> card in playerData.DrawnCardOrders)
                {
                    TM_CardData data1 = GameManager.Instance.DataSet.CardDataSet.GetCardById(card.Key);
                    writer.WriteLine("    " + card.Value + ":" + data1.GetLocalizedName(true));
                }
            }

            // After all players come the global stats: the final generation, the names of
            // discarded cards and the names left in the deck.
            writer.WriteLine("\nStats:");
            writer.WriteLine("Final Generation:" + Game.GameData.GenerationLevel);
            writer.WriteLine("Number of discarded cards:" + Game.GameData.DiscardedCards.Count);

            foreach (int card in Game.GameData.DiscardedCards)
            {
                TM_CardData data1 = GameManager.Instance.DataSet.CardDataSet.GetCardById(card);
                writer.WriteLine("    " + data1.GetLocalizedName(true));
            }

            writer.WriteLine("Number of cards in deck:" + Game.GameData.ActionCardsDeck.Count);

            foreach (int card in Game.GameData.ActionCardsDeck)
            {
                TM_CardData data1 = GameManager.Instance.DataSet.CardDataSet.GetCardById(card);
                writer.WriteLine("    " + data1.GetLocalizedName(true));
            }

            writer.WriteLine("Logged actions:");

            foreach (var actions in Game.PlayerLogger.PlayerActions)
            {
                // Actions are written only when their path id resolves to a PlayerAction; the
                // others are skipped without notice.
                PlayerAction playerAction = PlayerAction.GetPlayerActionByPathID(actions.GameActionID, actions.PlayerLocalID);
                if(playerAction != null)
                    writer.WriteLine($"Player {actions.PlayerLocalID}:{playerAction.GetPlayerLogString(actions)}");
            }

            writer.Dispose();
            writer.Close();

            stream.Dispose();
            stream.Close();
        }

        public void ExitGame()
        {
            // Application.Quit ends a built player and has no effect in the editor.
            Application.Quit();
        }
    }
}
