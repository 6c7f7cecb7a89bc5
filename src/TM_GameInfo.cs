/*
 * Holds the setup of one game (players, seed, variant, state machine, board and extension options)
 * and moves it between live fields, a local save, and serialized online configuration data. A new
 * game comes from the default constructor plus Reset; a resumed game comes from the save
 * constructor, which rebuilds players and game state. For online play, GetGameInfoData packs the
 * options into an int-based serializable form and SetGameInfoByData unpacks the same form. Player
 * helpers and counts read the shared _Players collection; ToString dumps setup and live board data
 * for logging.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using TorsaNix.Foundation;
using static TorsaNix.Network.ScalableServer.GameWorkflow;
using TorsaNix.Utils;
using RentaBex.WelviNor.Game.Domain.GameState.Events;
using RentaBex.WelviNor.Plugin.Domain.GameState;
using com.zenmerix;
using com.zenmerix.@async;
using LorvaTor;
using LorvaTor.EltaVio;

using Player = LorvaTor.EltaVio.Player;

public class TM_GameInfo : GameInfo
{
	#region Properties
	private TM_CustomSetupData m_CustomSetupData;
	public GameVariantDataInfo GameVariantInfo { get; private set; }

	public bool IsCustomGame = false;
	/// <summary>
	/// While a tutorial is active, the getter returns the tutorial's own setup and ignores the
	/// stored value, so a value set here only takes effect outside tutorials.
	/// </summary>
	public TM_CustomSetupData CustomSetupData
	{
		get
		{
			if( TM_TutorialManager.Instance.IsTutorialActive() )
				return TM_TutorialManager.Instance.CurrentTMTutorial.CustomSetupData;

			return m_CustomSetupData;
		}
		set { m_CustomSetupData = value; }
	}
	public LocalGameSave LocalGameSave;
	public ELaunchMethod LaunchMethod;

	public EStateMachine CurrentStateMachineID;
	public bool UsePreludePhase;
	public bool UseTR63;
	public EBoardType BoardType = EBoardType.Tharsis;
	public List<EGameExtension> ExtensionActionCards = new List<EGameExtension>();
	public List<EGameExtension> ExtensionCorporationCards = new List<EGameExtension>();
	public int CorporationCardsDrawType;
	public bool UseBeginnerCorporation;

	public TM_Player CurrentPlayer { get { return (TM_Player)base.CurrentPlayer; } }


	/// <summary>
	/// Enum values are stored as ints so that ByteConverter can serialize this object for the
	/// online game configuration.
	/// </summary>
	[Serializable]
	public class TM_GameInfoData
	{
		public int GameSeed;
		public int GameVariant;
		public int StateMachineID;
		public bool UsePreludePhase;
		public bool UseTR63;
		public int BoardType;
		public List<int> ExtensionActionCards;
		public List<int> ExtensionCorporationCards;
		public int CorporationCardsDrawType;
		public bool UseBeginnerCorporation;

		public bool HasPreludeExtensionContent
		{
			get { return UseTR63 || HasPreludeGameplayContent; }
		}
		public bool HasPreludeGameplayContent
		{
			// && binds tighter than ||, so this is true if the prelude phase is on, or if either
			// extension list is non-null and contains Prelude.
			get { return UsePreludePhase || ExtensionActionCards != null && ExtensionActionCards.Contains((int)EGameExtension.Prelude) || ExtensionCorporationCards != null && ExtensionCorporationCards.Contains((int)EGameExtension.Prelude); }
		}
		public bool HasCorporateEraVariant
		{
			get { return GameVariant == (int)EGameVariant.Cheat1; }
		}
		public bool HasDraftVariant
		{
			get { return EStateMachineHelper.IsDraftVariantGame((EStateMachine)StateMachineID); }
		}
	}
	#endregion

	#region Constructor
	/// <summary>
	/// Reset also sets the variant and draws a fresh random seed, so a new instance starts with a
	/// seed that differs from run to run.
	/// </summary>
	public TM_GameInfo()
	{
		SetGameVariant(EGameVariant.Cheat1);
		Reset();
	}
	public TM_GameInfo( LocalGameSave aSaveGame )
	{
		GameID = aSaveGame.GameID;

		// Player
		foreach (var savedPlayer in aSaveGame.Players)
		{
			var playerPos = savedPlayer.PlayerLocalID;
			var agentType = savedPlayer.AgentType;
			// Restored players have no network player, are marked in-game, and are stored under
			// their saved local ID.
			var player = (TM_Player) CreatePlayer(null, playerPos, agentType, Presence.inGame);

			if (agentType == EAgentType.AI)
				((TM_AIAgent) player.Agent).SetAILevel(savedPlayer.AILevel);
		}
		// Variant
		SetGameVariant(aSaveGame.GameVariant);
		// Base
		if (aSaveGame.GameStateBase?.Events != null)
		{
			GameState.Base = aSaveGame.GameStateBase;
		}
		// State Summary
		if (aSaveGame.StateSummary != null)
		{
			GameState.StateSummary = aSaveGame.StateSummary;
		}
		// Finalize
		GameState.SetGameInfo(this);

		GameState.ForceSetCurrentEventIndex(0);

		GameState.SetStartingPlayerOrder(aSaveGame.StartingPlayerOrder);
		// The save must hold at least one entry in StartingPlayerOrder; the first entry becomes
		// the current player.
		CurrentPlayerLocalId = aSaveGame.StartingPlayerOrder[0];

		GameSeed = aSaveGame.GameSeed;
		CurrentStateMachineID = aSaveGame.StateMachineID;
		UsePreludePhase = aSaveGame.UsePreludePhase;
		UseTR63 = aSaveGame.UseTR63;
		BoardType = aSaveGame.BoardType;

		// When the save holds no extension lists, the defaults stay as empty lists rather than
		// becoming null.
		if (aSaveGame.ExtensionActionCards != null)	
			ExtensionActionCards = aSaveGame.ExtensionActionCards;
		if( aSaveGame.ExtensionCorporationCards != null )
			ExtensionCorporationCards = aSaveGame.ExtensionCorporationCards;
		CorporationCardsDrawType = aSaveGame.CorporationCardsDrawType;
		UseBeginnerCorporation = aSaveGame.UseBeginnerCorporation;

		LocalGameSave = aSaveGame;
	}
	#endregion

	public void SetGameVariant(EGameVariant aGameVariant)
	{
		GameVariantInfo = GameManager.Instance.DataSet.GameVariantDataSet.GetGameVariantDataInfoByID(aGameVariant);
	}

	public void SetGameAsSoloModeGame()
	{
		SetGameVariant(EGameVariant.SoloMode);
	}

	void GenerateNewRandomSeed()
	{
		GameSeed = new System.Random().Next();
	}

	public void ForceGameSeed(int aGameSeed)
	{
		GameSeed = aGameSeed;
	}

	public override Player CreatePlayer( com.zenmerix.Player aDowPlayer, int aPlayerPos, EAgentType aAgentType, Presence aPresence, string aName = "")
	{
		// The cast is safe because the stored object is the TM_Player built here; AddPlayer hands
		// back the same reference.
		return (TM_Player)AddPlayer(new TM_Player(aDowPlayer, aPresence, aName), aPlayerPos, aAgentType);
	}

	public Player CreateAIPlayer( com.zenmerix.Player aDowPlayer, int aPlayerPos, EAILevel aAILevel, Presence aPresence, string aName = "" )
	{
		TM_Player lPlayer = (TM_Player)AddPlayer(	new TM_Player(aDowPlayer, aPresence, aName),
													aPlayerPos,
													EAgentType.AI );
		((TM_AIAgent)lPlayer.Agent).SetAILevel( aAILevel );
		return lPlayer;
	}

	public override Player AddPlayer(Player aPlayer, int aPlayerPos, EAgentType aAgentType)
	{
		// A debug setting can turn every added player into an AI, whatever type the caller asked
		// for.
		if( CoreApplication.Instance.CoreApplicationDelegate.debugToolsParameters?.enableGameSetupEditor == true && DebugExperimentalCheats.IsHumanReplacedByAI() )
		{
			aAgentType = EAgentType.AI;
		}
		
		// Agent types other than Human and AI leave the player's agent untouched.
		switch( aAgentType )
		{
			case EAgentType.Human	: aPlayer.Agent = new TM_HumanAgent(aPlayer);	break;
			case EAgentType.AI		: aPlayer.Agent = new TM_AIAgent(aPlayer);		break;
		}
		
		_Players[aPlayerPos] = aPlayer;
		return aPlayer;
	}

	/// <summary>
	/// Inverse of SetGameInfoByData: each enum field and extension list is turned into ints for the
	/// byte payload.
	/// </summary>
	public TM_GameInfoData GetGameInfoData()
	{
		return new TM_GameInfoData()
				{
					GameSeed = GameSeed,
					GameVariant = (int)GameVariantInfo.VariantType,
					StateMachineID = (int)CurrentStateMachineID,
					UsePreludePhase = UsePreludePhase,
					UseTR63 = UseTR63,
					BoardType = (int)BoardType,
					ExtensionActionCards = ExtensionActionCards.Select( gameExtension => (int)gameExtension ).ToList(),
					ExtensionCorporationCards = ExtensionCorporationCards.Select( gameExtension => ( int )gameExtension ).ToList(),
					CorporationCardsDrawType = CorporationCardsDrawType,
					UseBeginnerCorporation = UseBeginnerCorporation
				};
	}

	public override byte[] GetGameInfoByteData()
	{
		return ByteConverter.ObjectToByteArray(GetGameInfoData ());
	}

	public override void Reset()
	{
		base.Reset();
		LocalGameSave = null;
		SetGameVariant(EGameVariant.Cheat1);
		IsCustomGame = false;
		// The seed is redrawn on every reset; ForceGameSeed can replace it afterwards for a fixed
		// seed.
		GenerateNewRandomSeed ();
	}

	public void GenerateGameID()
	{
		var random = new System.Random();

		// Random.Next returns a value in [0, int.MaxValue), so each half holds 31 bits and the
		// combined ID is never negative. For example, high 1 and low 2 give 4294967298.
		var randHigh = (long)random.Next();
		var randLow = (long)random.Next();

		GameID = (randHigh << 32) | randLow;
	}

	[Obsolete ("Use LoadGame instead.")]
	public override void PopulateDataOnStatusReport( StatusReport aStatusReport )
	{
		AsmoLogger.Info( "GameInfo", "PopulateDataOnStatusReport : " + aStatusReport.NextPlayerIds );
		GameConfigurationData lGameData = ByteConverter.ByteArrayToObject<GameConfigurationData>(aStatusReport.Configuration.Data.ToByteArray ());

		SetNextPlayers(lGameData.PlayerOrder);
	}

	public void SetGameInfoByData( GameConfigurationData aGameData )
	{
		// Reads the payload written by GetGameInfoByteData out of the configuration's GameInfoData
		// bytes.
		var gameData = GetGameInfoData(aGameData);

		IsOnline = true;

		GameSeed = gameData.GameSeed;
		SetGameVariant((EGameVariant)gameData.GameVariant);
		CurrentStateMachineID = (EStateMachine)gameData.StateMachineID;
		UsePreludePhase = gameData.UsePreludePhase;
		UseTR63 = gameData.UseTR63;
		BoardType = ( EBoardType )gameData.BoardType;

		// A null list in the payload keeps the current list instead of clearing it.
		if (gameData.ExtensionActionCards != null)
			ExtensionActionCards = gameData.ExtensionActionCards.Select(gameExtension => (EGameExtension)gameExtension).ToList();
		if( gameData.ExtensionCorporationCards != null )
			ExtensionCorporationCards = gameData.ExtensionCorporationCards.Select( gameExtension => ( EGameExtension ) gameExtension ).ToList();

		CorporationCardsDrawType = gameData.CorporationCardsDrawType;
		UseBeginnerCorporation = gameData.UseBeginnerCorporation;

		SetNextPlayers(aGameData.PlayerOrder);

		// The first player is applied only after the player order, so the cycle starts from the
		// new order.
		GameState.CyclePlayers(aGameData.FirstPlayer);
		CurrentPlayerLocalId = aGameData.FirstPlayer;
	}

	public TM_GameInfoData GetGameInfoData( GameConfigurationData aGameData )
	{
		return ByteConverter.ByteArrayToObject<TM_GameInfoData>(aGameData.GameInfoData);
	}

	public void SetExtensionParameters(OnlineGameParameters parameters)
	{
		// The parameters store flags as ints where 1 means on, and a null board type falls back to
		// Tharsis. The lists are assigned by reference, not copied.
		UsePreludePhase = parameters.UsePreludePhase == 1;
		UseTR63 = parameters.UseTR63 == 1;
		BoardType = parameters.BoardType ?? EBoardType.Tharsis;
		ExtensionActionCards = parameters.ActionCardsInUse;
		ExtensionCorporationCards = parameters.CorporationCardsInUse;
		CorporationCardsDrawType = parameters.UseCorporationHighlightDraw;
	}
	public OnlineGameParameters GetExtensionParameters(OnlineGameParameters source = null)
	{
		// Bot swap is read from the online configuration bytes because it is not kept as a field
		// here.
		var bytes = GameConfiguration.Data.ToByteArray();
		var gameInfoData = ByteConverter.ByteArrayToObject<GameConfigurationData>(bytes);

		// When a source object is given, it is filled in place and returned; otherwise a new one
		// is built.
		var parameters = source != null ? source : new OnlineGameParameters();
		parameters.UseTR63 = UseTR63 ? 1 : 0;
		parameters.UsePreludePhase = UsePreludePhase ? 1 : 0;
		parameters.BoardType = BoardType;
		parameters.ActionCardsInUse	= ExtensionActionCards;
		parameters.CorporationCardsInUse = ExtensionCorporationCards;
		parameters.UseCorporationHighlightDraw = CorporationCardsDrawType;
		parameters.IsDraftVariantGame = IsDraftVariantGame() ? 1 : 0;
		parameters.GameVariant = GameVariantInfo.VariantType;
		parameters.MinimumKarma = GameConfiguration?.MinKarma ?? 0;
		parameters.IsRankedGame = GameConfiguration.Rated ? 1 : 0;
		parameters.UseBotSwap = gameInfoData.hasBotSwawp ? 1 : 0;
		parameters.GameTime = OnlineGameParameters.GetTimeIndexFromValue(GameConfiguration.Timeout);

		return parameters;
	}

	#region Player
	public TM_Player GetMyPlayer()
	{
		// Offline, every local player shares the device, so the player whose turn it is counts as
		// "my" player.
		if(!IsOnline )
			return CurrentPlayer;

		return (TM_Player)base.GetMyPlayer ();
	}

	public List<int> GetPlayersLocalIDs()
	{
		return _Players.Select(p => GetLocalIDWithPlayer(p.Value)).Cast<int>().ToList();
	}
	#endregion

	#region GameState
	protected override GameState CreateGameState()
	{
		return new TM_GameState(this);
	}
	#endregion

	#region Game State Gameplay
	public bool IsPassAndPlayGame()
	{
		// True only offline with more than one player, at least two of them human.
		return IsOnline == false && _Players.Count > 1 && GetPlayerCountHuman() >= 2;
	}
	public bool WasDevicePassedToHuman(int nextPlayerLocalId)
	{
		return IsPassAndPlayGame() && GetPlayerWithLocalId(nextPlayerLocalId).Agent is HumanAgent;
	}
	public bool IsSoloModeGame()
	{
		// Based on seat count alone and separate from the SoloMode variant: a single seat of any
		// agent type counts.
		return _Players.Count == 1;
	}
	public bool IsDraftVariantGame()
	{
		return EStateMachineHelper.IsDraftVariantGame(CurrentStateMachineID);
	}

	public void ChangePlayerToNextPlayer(int aNextPlayerID)
	{
		AsmoLogger.Info( "GameInfo", "Cycle players, New first player is player " + aNextPlayerID );
		// The game state cycles first; then this object copies the resulting NextPlayers from it
		// and refreshes who may act.
		GameState.CyclePlayers(aNextPlayerID);
		SetNextPlayers(GameState.Base.NextPlayers);
		UpdateUserAllowedToPlay();
	}
	public void SetGenerationOrder( List<int> aOrder )
	{
		// Copies the list so that later changes to the caller's list do not change the generation
		// order.
		GenerationPlayerOrder = new List<int> (aOrder);
	}

	public new TM_Player GetPlayerWithLocalId(int aLocalId)
	{
		return (TM_Player)base.GetPlayerWithLocalId(aLocalId);
	}

	public void ChangeGenerationOrder()
	{
		// Rotates left by one: [0, 1, 2] becomes [1, 2, 0]. The list must be non-empty, because
		// First throws on an empty list.
		GenerationPlayerOrder.Add (GenerationPlayerOrder.First ());
		GenerationPlayerOrder.RemoveAt (0);
	}
	public int GetTurnIndex()
	{
		// The turn index is the number of PlayerChange events recorded so far.
		return GameState.GetEventCount<PlayerChange>();
	}

	#endregion

	public List<int> GenerationPlayerOrder { get; private set; }

	public int GameSeed { get; private set; }
	
	#region Logging
	public override string ToString()
	{
		string lTmp = "----- Game Info -----\n";
		lTmp += "# General\n";
		lTmp += "GameID: " + GameID + "\n";
		lTmp += "GameSeed: " + GameSeed + "\n";
		lTmp += "Launch Method: " + LaunchMethod + "\n";
		lTmp += "IsCustom: " + IsCustomGame + "\n";
		lTmp += "IsOnline: " + IsOnline + "\n";
		lTmp += "IsRanked: " + IsRanked + "\n";
		lTmp += "# Data\n";
		lTmp += "Variant: " + GameVariantInfo.VariantType + "\n";
		lTmp += "Prelude Phase: " + UsePreludePhase + "\n";
		lTmp += "TR63: " + UseTR63 + "\n";
		lTmp += "BoardType: " + BoardType + "\n";
		lTmp += "State Machine: " + CurrentStateMachineID + "\n";
		lTmp += "Beginner Corp: " + UseBeginnerCorporation + "\n";
		lTmp += "Extension Cards: " + ( ExtensionActionCards != null && ExtensionActionCards.Count > 0 ? CollectionPrintExtension.Print( ExtensionActionCards, true ) : "None" ) + "\n";
		lTmp += "Extension Corp: " + ( ExtensionCorporationCards != null && ExtensionCorporationCards.Count > 0 ? CollectionPrintExtension.Print( ExtensionCorporationCards, true ) : "None" ) + "\n";
		lTmp += "Corp Separate Draw: " + ( CorporationCardsDrawType > 0 ) + "\n";

		// Generation and global parameter values exist only while a game is running, so they are
		// printed only then.
		if (GameManager.Instance.Game != null)
		{
			lTmp += "GenerationLevel: " + GameManager.Instance.Game.GameData.GenerationLevel + "\n";
			lTmp += "# Global parameters:\n";
			foreach (EGlobalParameter lGP in typeof(EGlobalParameter).GetEnumValues())
			{
				lTmp += string.Format("{0}: {1}\n", lGP, GameManager.Instance.Game.GameData.GetGlobalParameterData(lGP).Value);
			}
		}
		
		lTmp += "Players\n";
		foreach (var lPlayer in _Players)
		{
			// Entries that are not TM_Player are skipped.
			if( !(lPlayer.Value is TM_Player lTmPlayer) ) continue;

			lTmp += "Player " + lPlayer.Key + ":\n";
			lTmp += "Name: " + lTmPlayer.Name + "\n";
			lTmp += "AILevel: " + (lTmPlayer.Agent is TM_AIAgent lAiAgent ? "(" + lAiAgent.AILevel + ")" : "None") + "\n";
			lTmp += "IsMe: " + lTmPlayer.IsMe() + "\n";
			
			if (GameManager.Instance.Game != null)
			{
				lTmp += "UsedCards: " + "\n";
				// Used cards
				GameManager.Instance.Game.GameData.GetPlayerBoardData(lTmPlayer.LocalID ).UsedCards.ForEach(x => lTmp += x + ",");
				
				// Hand cards are printed only offline.
				if( !IsOnline )
				{
					lTmp += "HandCards: " + "\n";
					// Hand cards
					GameManager.Instance.Game.GameData.GetPlayerBoardData(lTmPlayer.LocalID).HandCards.ForEach(x => lTmp += x + ",");
				}
			}
		}
		lTmp += "---------------------\n";

		return lTmp;
	}
	#endregion

	public string GetGameMode()
	{
		string result;

		// The order of checks matters. Online is checked first, then a single seat, then the human
		// count. For example, one human and two AIs offline give "solo".
		if (IsOnline)
		{
			result = "online";
		}
		else if (IsSoloModeGame())
		{
			result = "pure_solo";
		}
		else if (GetPlayerCountHuman() == 1)
		{
			result = "solo";
		}
		else
		{
			result = "passandplay";
		}

		return result;
	}

	public int GetPlayerCountHuman()
	{
		return _Players.Count(p => p.Value.Agent is HumanAgent);
	}

	public int GetPlayerCountAI()
	{
		return _Players.Count(p => p.Value.Agent is AiAgent);
	}

	public int GetPlayerPlayOrder()
	{
		// Position in NextPlayers, counted from 1. It returns 0 when the local player is not in
		// the list.
		return GameState.Base.NextPlayers.IndexOf(GetMyPlayerLocalId()) + 1;
	}

	public string GetHighestAILevel()
	{
		// Needs at least one AI player, because Max throws on an empty sequence. The level's enum
		// name is returned in lower case.
		return _Players.Where(p => p.Value.Agent is AiAgent).Max(p => ((TM_AIAgent)p.Value.Agent).AILevel).ToString().ToLower();
	}

	public int GetLocalHumanPlayerLocalId()
	{
		if( IsOnline )
		{
			// Online, the local ID comes from the server connection.
			return AsmodeeManager.Instance.ServerConnectionHandler.MyLocalId;
		}
		else
		{
			// Offline, the current player wins if human; otherwise the loop scans local IDs from 0
			// up to the player count for the first human.
			int lPlayerID = GameManager.Instance.Game.GameInfo.CurrentPlayerLocalId;
			if( GameManager.Instance.Game.GameInfo.IsPlayerAgentType<HumanAgent>( lPlayerID ) )
				return lPlayerID;

			for( int i = 0; i < GameManager.Instance.Game.GameInfo.GetPlayerCount(); ++i )
			{
				if( GameManager.Instance.Game.GameInfo.IsPlayerAgentType<HumanAgent>( i ) )
					return i;
			}

			if( CoreApplication.Instance.CoreApplicationDelegate.debugToolsParameters?.enableGameSetupEditor == true && DebugExperimentalCheats.IsHumanReplacedByAI() )
			{
				return 1;
			}

			return 0;
		}
	}
}
