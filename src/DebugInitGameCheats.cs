/*
 * Builds a custom game setup from debug commands and starts a local game from it. The setup lives
 * in static fields: a TM_CustomSetupData object, created lazily by AssertHavingCustomData or reset
 * by NewGameDataSet, plus the chosen variant and flow. Players and cards are added to that object,
 * then StartGame fills a local save, creates the game through the server connection handler and
 * saves it. When the handler raises its game-start event, OnServerGameStarted loads the game scene
 * with StartCheatGame as the callback, and that callback attaches the setup data to the game.
 */
using System;
using System.Linq;
using LorvaTor;
using System.Collections;
using System.Collections.Generic;
using static TorsaNix.Network.ScalableServer.GameWorkflow;
using UnityEngine;
using AsmodeeModule = LorvaTor.EltaVio;

// ---------- Init Game Category ---------- //
//////////////////////////////////////////////////////////////////////////////////////////////////// 
public static class DebugInitGameCheats
{
	private static TM_CustomSetupData s_CustomSetupData;
	private static EGameVariant       s_GameVariant;
	private static EStateMachine      s_GameFlow;
	static         List<Int32>        aiAgentsIndexes    = new List<int>();

	// Choose game variant
	[Debug(EDebugCategory.InitGame, "Set Game Variant")]
	public static void SetGameVariant([DebugDropdown("GetGameVariantList")] EGameVariant aGameVariant)
	{
		s_GameVariant = aGameVariant;
	}

	// Choose game flow type
	[Debug(EDebugCategory.InitGame, "Set Game Flow")]
	public static void SetGameFlow([DebugDropdown("GetGameFlowList")] EStateMachine aGameFlow)
	{
		s_GameFlow = aGameFlow;
	}

	// Set a copy of the given setup data as the instance to modify
	public static void SetCustomData(TM_CustomSetupData customData)
	{
		// ScriptableObject.Instantiate makes a clone, so later commands edit the copy and not the
		// asset that was passed in.
		s_CustomSetupData = ScriptableObject.Instantiate(customData);
	}

	// Choose board type
	[Debug(EDebugCategory.InitGame, "Set Board")]
	public static void SetBoard([DebugDropdown("GetBoardTypeList")] EBoardType aBoardType)
	{
		AssertHavingCustomData();
		s_CustomSetupData.BoardType = aBoardType;
	}

	// Start a new game
	[Debug(EDebugCategory.InitGame, "Reset Game Data")]
	public static TM_CustomSetupData NewGameDataSet()
	{
		// Defaults are ocean and oxygen 0, temperature -30, generation 1, the Cheat1 variant and
		// the pass-and-play standard flow. Players added earlier go away with the old object, and
		// the AI index list is cleared.
		s_CustomSetupData                  = ScriptableObject.CreateInstance<TM_CustomSetupData>();
		s_CustomSetupData.OceanLevel       = 0;
		s_CustomSetupData.OxygenLevel      = 0;
		s_CustomSetupData.TemperatureLevel = -30;
		s_CustomSetupData.GenerationLevel  = 1;
		s_GameVariant                      = EGameVariant.Cheat1;
		s_GameFlow = EStateMachine.PassAndPlayStandard;

		aiAgentsIndexes.Clear();
		return s_CustomSetupData;
	}

	// Add player
	[Debug(EDebugCategory.InitGame, "Add Player")]
	public static void AddPlayer([DebugDropdown("GetCorporationList")] ECorporationType aCorporationType = ECorporationType.None, Int32 aTerraformingRating = 20, Int32 aMegaCredits = 47, EAILevel aAILvl = EAILevel.None)
	{
		AssertHavingCustomData();

		// At most five players are kept, and further calls are ignored.
		if (s_CustomSetupData.CustomPlayers.Count >= 5)
		{
			return;
		}

		TM_CustomPlayer _Player = new TM_CustomPlayer();
		// The colour is the current player count cast to EPlayerColor, so the first player gets
		// the enum's zero value, the second its value 1, and so on.
		_Player.Color                = ((EPlayerColor)(GetPlayersCount()));
		_Player.Corporation          = aCorporationType;
		_Player.TerraformingRating   = aTerraformingRating;
		_Player.NumMegaCredits       = aMegaCredits;
		// StartGame treats a player whose AILevel is None as human, so AILevel is only assigned
		// for a real AI level.
		if (aAILvl != EAILevel.None)
		{
			_Player.AILevel = aAILvl;
		}

		s_CustomSetupData.CustomPlayers.Add(_Player);
	}

	// Add card
	[Debug(EDebugCategory.InitGame, "Add Card")]
	public static void AddCard(Int32 aPlayerID, Int32 aCardId)
	{
		AssertHavingCustomData();

		// Player IDs are 1-based and map to CustomPlayers[aPlayerID - 1]. A card already held or
		// played by any player is rejected, so each card belongs to at most one player.
		if (IsPlayerIDInvalid(aPlayerID) || IsCardUnavailable(aCardId))
		{
			return;
		}

		// The card must also exist in the card data set.
		if (GameManager.Instance.DataSet.CardDataSet.GetCardById(aCardId) != null && !s_CustomSetupData.CustomPlayers[aPlayerID - 1].CardIDs.Contains(aCardId))
		{
			s_CustomSetupData.CustomPlayers[aPlayerID - 1].CardIDs.Add(aCardId);
		}
	}
	
	// Add tile cards
	[Debug(EDebugCategory.InitGame, "Add All Tile Cards")]
	public static void AddTileCards(Int32 aPlayerID)
	{
		// Selects every card with an action that places a tile, either directly as AddTileAction
		// or among the ResultingActions of a ConvertCardResourceAction, SpendToGainAction or
		// SpendForResourceAction. Each card goes through AddCard, which applies its player and
		// ownership checks.
		foreach (TM_CardData cardData in GameManager.Instance.DataSet.CardDataSet.Cards.Where(cardData => cardData.Actions.Any(x =>
		{
			if (x is AddTileAction)
				return true;
			if (x is ConvertCardResourceAction)
				return ((ConvertCardResourceAction) x).ResultingActions.OfType<AddTileAction>().Any();
			if (x is SpendToGainAction)
				return ((SpendToGainAction) x).ResultingActions.OfType<AddTileAction>().Any();
			if (x is SpendForResourceAction)
				return ((SpendForResourceAction) x).ResultingActions.OfType<AddTileAction>().Any();

			return false;
		})))
		{
			AddCard(aPlayerID, cardData.CardId);
		}
	}

	// Add all cards matching a specific tag
	[Debug(EDebugCategory.InitGame, "Add All Cards With Tag")]
	public static void AddTagCards(Int32 aPlayerID, [DebugDropdown("GetTagTypeList")] ETagType aTagType) 
	{ 
		// Same pattern as AddTileCards, but selects cards whose Tags contain aTagType.
		foreach (TM_CardData cardData in GameManager.Instance.DataSet.CardDataSet.Cards.Where(delegate(TM_CardData cardData) { return cardData.Tags.Contains(aTagType); })) 
		{ 
			AddCard(aPlayerID, cardData.CardId); 
		} 
	} 

	// Start game
	[Debug(EDebugCategory.InitGame, "Start Game")]
	public static LocalGameSave StartGame()
	{
		AssertHavingCustomData();

		// OnServerGameStarted is registered before CreateGame is called, and it removes itself
		// when it runs.
		AsmodeeModule.ServerConnectionHandler _ServerConnectionHandler = MonoSingleton<AsmodeeModule.AsmodeeManager>.Instance.ServerConnectionHandler;
		_ServerConnectionHandler.GameStartEvent += OnServerGameStarted;
		_ServerConnectionHandler.GameInfo.Reset();

		// Player order is 1 to N in the order players were added, so three players give [1, 2, 3].
		// The same list becomes NextPlayers, the save's StartingPlayerOrder and the order passed
		// to CreateGame.
		List<Int32> _OrderIndexes = new List<Int32>();
		for (Int32 _Index = 0; _Index < s_CustomSetupData.CustomPlayers.Count; _Index++)
		{
			_OrderIndexes.Add((_Index + 1));
		}
		_ServerConnectionHandler.GameInfo.GameState.Base.NextPlayers = _OrderIndexes;

		// Create local save
		LocalGameSave _LocalGameSave = new LocalGameSave(_ServerConnectionHandler.GameInfo);
		_ServerConnectionHandler.GameInfo.BoardType = s_CustomSetupData.BoardType;
		_LocalGameSave.GameSeed = _ServerConnectionHandler.GameInfo.GameSeed;

		Int32 _Index2 = 1;
		foreach (TM_CustomPlayer _CustomPlayer in s_CustomSetupData.CustomPlayers)
		{
			// Local IDs follow the same 1-based order as _OrderIndexes, and a player is AI exactly
			// when its AILevel is not None.
			LocalGameSavePlayerInfo _PlayerInfo = new LocalGameSavePlayerInfo() { PlayerLocalID = _Index2 };
			_PlayerInfo.AgentType = _CustomPlayer.AILevel == EAILevel.None ? EAgentType.Human : EAgentType.AI;
			if (_PlayerInfo.AgentType == EAgentType.AI)
			{
				_PlayerInfo.AILevel = _CustomPlayer.AILevel;
			}

			_LocalGameSave.Players.Add(_PlayerInfo);
			_Index2++;
		}
		_LocalGameSave.BoardType           = s_CustomSetupData.BoardType;
		_LocalGameSave.GameVariant         = s_GameVariant;
		_LocalGameSave.StartingPlayerOrder = _OrderIndexes;
		_LocalGameSave.StateMachineID      = s_GameFlow;
		
		// A separate game info is reset to pick the seed, and a positive GameSeed in the setup
		// overrides it. This seed replaces the one copied from the handler's game info above.
		TM_GameInfo _GameInfo = new TM_GameInfo();
		_GameInfo.Reset();
		
		if (s_CustomSetupData.GameSeed > 0)
		{
			_GameInfo.ForceGameSeed(s_CustomSetupData.GameSeed);
		}
		_GameInfo.BoardType = s_CustomSetupData.BoardType;
		_LocalGameSave.GameSeed = _GameInfo.GameSeed;
		
		// The final game info is rebuilt from the completed save and installed on the handler
		// before the game is created. The same object is then handed to the save manager.
		_GameInfo = new TM_GameInfo(_LocalGameSave);
		_ServerConnectionHandler.GameInfo = _ServerConnectionHandler.GameInfo;
		_ServerConnectionHandler.GameInfo = _GameInfo;
		_ServerConnectionHandler.CreateGame("DebugGame", _OrderIndexes, true, 1, 1, false, 1800, "", null, false, false);

		// Save locally
		return MonoSingleton<SaveGameManager>.Instance.CreateLocalGame(_GameInfo);
	}

	private static AsmodeeModule.Player CreatePlayer(com.zenmerix.Player    aDowPlayer, Int32 aPlayerPos, EAgentType aAgentType,
	                                                 TorsaNix.Network.ScalableServer.GameWorkflow.Presence aPresence, String aName = "")
	{
		// Wraps a new TM_Player as the module's Player type and gives it an agent through the
		// AddPlayer overload below.
		return AddPlayer((AsmodeeModule.Player)new TM_Player(aDowPlayer, aPresence, aName), aPlayerPos, aAgentType);
	}

	private static AsmodeeModule.Player AddPlayer(AsmodeeModule.Player aPlayer, Int32 aPlayerPos, EAgentType aAgentType)
	{
		// Only Human and AI get an agent; any other agent type returns the player unchanged.
		switch (aAgentType)
		{
			case EAgentType.Human:
				aPlayer.Agent = new TM_HumanAgent(aPlayer);
				break;
			case EAgentType.AI:
				aPlayer.Agent = new TM_AIAgent(aPlayer);
				break;
		}

		return aPlayer;
	}

	public static void StartCheatGame()
	{
		// Card sorting methods and modifiers in the user data are reset to None and 0 before the
		// custom setup is attached.
		ApplicationManager.Instance.Configuration.UserData.CardSortingMethod = ESortingMethod.None;
		ApplicationManager.Instance.Configuration.UserData.PlayedCardSortingMethod = ESortingMethod.None;
		ApplicationManager.Instance.Configuration.UserData.CardSortingModifier = 0;
		ApplicationManager.Instance.Configuration.UserData.PlayedCardSortingModifier = 0;

		// Marks the game as custom and hands it the static setup object itself.
		GameManager.Instance.Game.GameInfo.IsCustomGame = true;

		GameManager.Instance.Game.GameInfo.CustomSetupData = s_CustomSetupData;
	}

	private static void OnServerGameStarted(AsmodeeModule.GameConfigurationData aGameConfig)
	{
		// Unsubscribing first makes the handler one-shot, so a later start event does not load the
		// scene again.
		MonoSingleton<AsmodeeModule.AsmodeeManager>.Instance.ServerConnectionHandler.GameStartEvent -= OnServerGameStarted;

		GameManager.Instance.LoadGamescene(StartCheatGame);
	}
	
	private static Int32 GetPlayersCount() => s_CustomSetupData.CustomPlayers.Count;

	// ---------- Debug Dropdown Functions ---------- //
	//////////////////////////////////////////////////////////////////////////////////////////////////// 
	private static IEnumerable GetCorporationList() => (ECorporationType[])   Enum.GetValues(typeof(ECorporationType));
	//.....................................................................................................
	private static IEnumerable GetTagTypeList() => (ETagType[])   Enum.GetValues(typeof(ETagType));
	//.....................................................................................................
	private static IEnumerable GetBoardTypeList() => (EBoardType[])   Enum.GetValues(typeof(EBoardType));
	//.....................................................................................................
	private static IEnumerable GetGameVariantList() => (EGameVariant[])   Enum.GetValues(typeof(EGameVariant));
	//.....................................................................................................
	private static IEnumerable GetGameFlowList() => (EStateMachine[])   Enum.GetValues(typeof(EStateMachine));
	//////////////////////////////////////////////////////////////////////////////////////////////////// 
	
	private static void AssertHavingCustomData()
	{
		// Lazy creation lets any command run first, using the same defaults as NewGameDataSet.
		if (s_CustomSetupData == null)
		{
			NewGameDataSet();
		}
	}

	private static Boolean IsPlayerIDInvalid(Int32 aPlayerID)
	{
		// Valid IDs run from 1 to the player count, so with two players both 0 and 3 are rejected.
		return aPlayerID < 1 || aPlayerID > GetPlayersCount();
	}

	private static Boolean IsCardUnavailable(Int32 aCardID)
	{
		return s_CustomSetupData.CustomPlayers.Any(x => x.CardIDs.Contains(aCardID) || x.PlayedCardIDs.Contains(aCardID));
	}
}
