/*
 * Runs the end-of-game result sequence. InitInfo builds a result UI per player, gives the horse
 * race the highest score, computes dense ranks and reports them to the server. From Start,
 * SetState steps through the horse race, then the reorder, then the scoreboard, each state's
 * completion callback requesting the next. When the scoreboard is shown, the screen raises
 * OnScoreBoardShown, logs match analytics outside the tutorial and updates achievements.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using TorsaNix.Analytics;
using TorsaNix.Utils;
using Eppy;
using LorvaTor;
using LorvaTor.EltaVio;
using LorvaTor.ScreenModule;
using LorvaTor.Localization;
using LorvaTor.AchievementModule;

public class ResultScreen : BaseScreen 
{
	[Header("Sections")]
	public HorseRace HorseRace;
	public Scoreboard Scoreboard;

	[Header("Players Tabs")]
	public UnityEngine.Transform ResultContainer;
	public PlayerResultUI PlayerResultPrefab;

	public System.Action OnScoreBoardShown;

	private List<PlayerScoreData> m_scorePerPlayers;
	private List<TupleLH<PlayerResultUI, PlayerScoreData>> m_PlayerList;
	private EPlayerResultState m_State;
	public EPlayerResultState State { get { return m_State; } }

	private List<TupleLH<int, int>> m_RankByPlayerLocalId;

	#region Unity Methods 

	void Start()
	{
		SetState(EPlayerResultState.HorseRace);
	}

	#endregion

	#region PRIVATE METHODS

	public override void InitInfo(object aInitInfo = null)
	{
		m_scorePerPlayers = (List<PlayerScoreData>)aInitInfo;
		GameManager.Instance.Game.HUD.HideScreen();

		m_PlayerList = new List<TupleLH<PlayerResultUI, PlayerScoreData>>();
		int maxScore = 0;
		for (int i = 0; i < m_scorePerPlayers.Count; i++)
		{
			PlayerScoreData t = m_scorePerPlayers[i];
			PlayerResultUI p = UnityEngine.Object.Instantiate(PlayerResultPrefab, ResultContainer);
			p.Initialize(t);

			TupleLH<PlayerResultUI, PlayerScoreData> tuple = new TupleLH<PlayerResultUI, PlayerScoreData>(p, t);
			m_PlayerList.Add(tuple);

			// maxScore starts at 0, so it never falls below zero.
			if (t.FinalScore > maxScore)
				maxScore = t.FinalScore;
		}

		// Gets m_PlayerList in input order; ReorderPlayers later sorts this same list object in
		// place.
		HorseRace.Initialize(m_PlayerList, maxScore);

		// Sorts by FinalScore descending, then by Credits descending. Example: A 50/10, B 50/20, C
		// 40/30 orders as B, A, C.
		m_scorePerPlayers.Sort((x, y) => { int res = x.FinalScore.CompareTo(y.FinalScore); if (res == 0) return -x.Credits.CompareTo(y.Credits); return -res; });

		m_RankByPlayerLocalId = new List<TupleLH<int, int>>();

		// Dense ranking: the rank rises when the score or the credits differ from the previous
		// entry, so full ties share a rank. Example: (60,5), (60,5), (55,3) give ranks 1, 1, 2.
		int lastScore = 0;
		int lastCredits = 0;
		int value = 0;
		for (int i = 0; i < m_scorePerPlayers.Count; i++)
		{
			TupleLH<int, int> data = new TupleLH<int, int>(m_scorePerPlayers[i].PlayerLocalId, m_scorePerPlayers[i].FinalScore);
			if(data.Item2 != lastScore)
			{
				value ++;
			}
			else if (m_scorePerPlayers[i].Credits != lastCredits)
			{
				value ++;
			}
			lastCredits = m_scorePerPlayers[i].Credits;
			lastScore = data.Item2;
			// Item2 first holds the score for the comparison above, then is replaced by the rank
			// before the tuple is stored.
			data.Item2 = value;
			m_RankByPlayerLocalId.Add(data);
		}

		// Sends the (PlayerLocalId, rank) pairs in ranking order.
		AsmodeeManager.Instance.ServerConnectionHandler.GameOver(m_RankByPlayerLocalId);

		base.InitInfo(aInitInfo);
	}

	private void SetState(EPlayerResultState aState)
	{
		// A request for the state already held is ignored.
		if (m_State == aState)
			return;

		AsmoLogger.Debug("ResultScreen", "Set Result Screen State to : " + aState);
		switch (aState)
		{
			case EPlayerResultState.HorseRace:
				HorseRace.gameObject.SetActive(true);
				Scoreboard.gameObject.SetActive(false);
				HorseRace.Enter(OnHorseRaceEnded);
				// Sorting here marks winners and HasEquality before the race needs the final
				// order.
				HorseRace.SetOrderedList(ReorderPlayers());
				break;
			case EPlayerResultState.ReorderPlayers:
				HorseRace.gameObject.SetActive(true);
				Scoreboard.gameObject.SetActive(false);
				HorseRace.Reorder(OnPlayerReordered);
				break;
			case EPlayerResultState.ScoreBoard:
				HorseRace.gameObject.SetActive(false);
				Scoreboard.gameObject.SetActive(true);
				Scoreboard.Enter(m_PlayerList, OnScoreboardShown);
				break;
		}

		m_State = aState;
	}

	private void OnHorseRaceEnded()
	{
		SetState(EPlayerResultState.ReorderPlayers);
	}

	private void OnPlayerReordered()
	{
		SetState(EPlayerResultState.ScoreBoard);
	}

	private void OnScoreboardShown()
	{
		if (OnScoreBoardShown != null)
		{
			OnScoreBoardShown();
		}

		// Analytics are sent only outside the tutorial. Achievements below are recorded either
		// way.
		if (!TM_TutorialManager.Instance.IsTutorialActive())
		{
			//Log end event
			MATCH_STOP.player_result? mathcResult = null;
			switch(GetMyPlayerResult())
			{
				case EPlayerResult.victory:
				mathcResult = MATCH_STOP.player_result.victory;
				break;
				case EPlayerResult.defeat:
				mathcResult = MATCH_STOP.player_result.defeat;
				break;
				case EPlayerResult.draw:
				mathcResult = MATCH_STOP.player_result.draw;
				break;
			}
			TM_AmplitudeManager.Instance.LogMatchStopEvent("match_completed", GetMyPlayerRank(), mathcResult, GetMatchScoreData());
			TM_AmplitudeManager.Instance.LogTableStopEvent("match_completed");
		}

		RecordWinForAchievement();
	}

	public List<TupleLH<PlayerResultUI, PlayerScoreData>> ReorderPlayers()
	{
		// Sorts in place, so HorseRace and Scoreboard, which hold this same list, see the new
		// order.
		m_PlayerList.Sort(SortPlayers);
		SetWinners();
		return m_PlayerList;
	}

	/// <summary>
	/// Needs m_PlayerList to be non-empty and sorted. The first player always wins, and each next
	/// player is also marked a winner while neither their score nor their board MegaCredit quantity
	/// is lower than the first player's.
	/// </summary>
	private void SetWinners()
	{
		TM_GameData data = GameManager.Instance.Game.GameData;

		TupleLH<PlayerResultUI, PlayerScoreData> firstPlayer = m_PlayerList[0];
		firstPlayer.Item2.IsWinner = true;
		int playerScore = firstPlayer.Item2.FinalScore;
		int playerCredit = data.GetPlayerBoardData(firstPlayer.Item2.PlayerLocalId).ResourceBank[EResourceType.MegaCredit].Quantity;

		for (int i = 1; i < m_PlayerList.Count; i++)
		{
			TupleLH<PlayerResultUI, PlayerScoreData> playerToCompare = m_PlayerList[i];

			// Because the list is sorted, the first lower entry ends the tie group.
			if (playerScore > playerToCompare.Item2.FinalScore)
			{
				//We dont go deeper so any next player cant be a winner either.
				break;
			}

			int playerToCompareCredit = data.GetPlayerBoardData(playerToCompare.Item2.PlayerLocalId).ResourceBank[EResourceType.MegaCredit].Quantity;
			if (playerCredit > playerToCompareCredit)
			{
				//We dont go deeper so any next player cant be a winner either.
				break;
			}

			playerToCompare.Item2.IsWinner = true;
		}
	}

	private int SortPlayers(TupleLH<PlayerResultUI, PlayerScoreData> a, TupleLH<PlayerResultUI, PlayerScoreData> b)
	{
		if (a == b)
			return 0;

		if (a.Item2.FinalScore > b.Item2.FinalScore)
			return -1;

		if (a.Item2.FinalScore < b.Item2.FinalScore)
			return 1;

		// Equal scores flag both players as tied before the board MegaCredits decide the order.
		// Players still equal return 0.
		a.Item2.HasEquality = true;
		b.Item2.HasEquality = true;
		TM_PlayerBoardData playerA = GameManager.Instance.Game.GameData.GetPlayerBoardData(a.Item2.PlayerLocalId);
		TM_PlayerBoardData playerB = GameManager.Instance.Game.GameData.GetPlayerBoardData(b.Item2.PlayerLocalId);

		if(playerA.ResourceBank.MegaCredits.Quantity > playerB.ResourceBank.MegaCredits.Quantity)
			return -1;

		if(playerA.ResourceBank.MegaCredits.Quantity < playerB.ResourceBank.MegaCredits.Quantity)
			return 1;

		return 0;
	}

	#endregion

	#region PUBLIC METHODS

	public void OnDone()
	{
		GenericPopupInfo popupInfo = new GenericPopupInfo();
		// Only the Yes answer removes the local save and quits; the No answer does nothing here.
		popupInfo.YesButtonCallback = () =>
		{
			//Try to remove local game save
			SaveGameManager.Instance.RemoveLocalGame(GameManager.Instance.Game.GameInfo.LocalGameSave);

			GameManager.Instance.Game.QuitGame(false);
		};
		GenericPopup.Show(EGenericPopupPreset.YesNo, LocalizationInterface.GetLocalizedText("Popup/LeaveGameConfirm"), popupInfo);
	}

	#endregion

	#region ANALYTICS METHODS
	private PlayerScoreData GetMatchScoreData()
	{
		int playerId = GameManager.Instance.Game.GameInfo.GetMyPlayerLocalId();
		// Returns the local player's score entry, or null when none matches.
		return m_scorePerPlayers.Find((PlayerScoreData p) => { return p.PlayerLocalId == playerId; });
	}
	#endregion
	
	#region ACHIEVEMENT METHODS
	private void RecordWinForAchievement()
	{
		//Track achievement if win only
		if(GetMyPlayerResult() == EPlayerResult.victory)
		{
			// Online wins advance TeamEffort, plus Determined on the Hellas or Elysium boards.
			// Solo wins use the branch below, and offline multiplayer wins change nothing.
			if(GameManager.Instance.Game.GameInfo.IsOnline)
			{
				AchievementManager.Instance.UpdateAchievement(EAchievementList.TeamEffort, 1);
				if(GameManager.Instance.Game.GameInfo.BoardType == EBoardType.Hellas || GameManager.Instance.Game.GameInfo.BoardType == EBoardType.Elysium)
				{
					AchievementManager.Instance.UpdateAchievement(EAchievementList.Determined, 1);
				}
			}
			else if(GameManager.Instance.Game.GameInfo.IsSoloModeGame())
			{
				AchievementManager.Instance.UpdateAchievement(EAchievementList.Terraformer, 1);
				
				if(GameManager.Instance.Game.GameInfo.UsePreludePhase)
				{
					AchievementManager.Instance.ActivateAchievement(EAchievementList.AquiredKnowledge);
				}
				// Board wins are stored as flags on user data. HelenaElysee unlocks once both
				// flags are set, whether or not they come from the same game.
				if(GameManager.Instance.Game.GameInfo.BoardType == EBoardType.Elysium)
				{
					ApplicationManager.Instance.Configuration.UserData.ElysiumSoloWin = true;
				}
				if(GameManager.Instance.Game.GameInfo.BoardType == EBoardType.Hellas)
				{
					ApplicationManager.Instance.Configuration.UserData.HellasSoloWin = true;
				}

				if(ApplicationManager.Instance.Configuration.UserData.ElysiumSoloWin && ApplicationManager.Instance.Configuration.UserData.HellasSoloWin)
				{
					AchievementManager.Instance.ActivateAchievement(EAchievementList.HelenaElysee);
				}
			}
		}
	}
	
#endregion
	
	private EPlayerResult GetMyPlayerResult()
	{
		EPlayerResult localPlayerResult;

		TM_Game game = GameManager.Instance.Game;

		TM_GameInfo gameInfo = game.GameInfo;

		if (gameInfo.IsSoloModeGame())
		{
			// A solo game counts as won only if its last-turn condition holds; UseTR63 chooses
			// which condition applies.
			bool terraformingComplete = gameInfo.UseTR63 ? game.GetCondition<SoloLastTurnTerraformRatingCondition>().IsSatisfied() : game.GetCondition<StandardLastTurnCondition>().IsSatisfied();
			if(!terraformingComplete)
				localPlayerResult = EPlayerResult.defeat;
			else 
				localPlayerResult = EPlayerResult.victory;
		}
		else
		{
			// Relies on m_PlayerList already being sorted by ReorderPlayers. The result is victory
			// when the top player is not an opponent.
			int firstPlayerLocalId = m_PlayerList[0].Item2.PlayerLocalId;
			bool isFirstPlayerOpponent = gameInfo.GetPlayerWithLocalId(firstPlayerLocalId).IsOpponent();
			if (!isFirstPlayerOpponent)
				localPlayerResult = EPlayerResult.victory;
			else
				localPlayerResult = EPlayerResult.defeat;
		}

		return localPlayerResult;
	}
	
	private int GetMyPlayerRank()
	{
		int myPayerLocalId = GameManager.Instance.Game.GameInfo.GetLocalHumanPlayerLocalId();
		int playerRank = 0;
		// Returns the 1-based position in ranking order, not the stored rank value, or 0 if not
		// found. Example: ranks 1, 1, 2 give the second listed player 2.
		for (int i=0; i<m_RankByPlayerLocalId.Count; i++)
		{
			if (m_RankByPlayerLocalId[i].Item1 == myPayerLocalId)
			{
				playerRank = i+1;
				break;
			}
		}
		return playerRank;
	}
}
