/*
 * Switches each player's result UI to the final-score scoreboard state and adds winner and tie
 * markers from that player's score data. It then stores the callback and invokes it straight away.
 */
using System;
using System.Collections.Generic;
using Eppy;
using UnityEngine;

public class Scoreboard : MonoBehaviour
{
	private Action m_Callback;

	public void Enter(List<TupleLH<PlayerResultUI, PlayerScoreData>> aPlayerResults, Action aCallback)
	{
		foreach (TupleLH<PlayerResultUI, PlayerScoreData> playerResult in aPlayerResults)
		{
			playerResult.Item1.SetState(EPlayerResultState.ScoreBoard, EScoreType.FinalScore, false);

			if (playerResult.Item2.IsWinner)
			{
				playerResult.Item1.PlayerScore.ShowWinner();
			}

			if (playerResult.Item2.HasEquality)
			{
				playerResult.Item1.PlayerScore.ShowEquality(playerResult.Item2);
			}
		}

		m_Callback = aCallback;
		m_Callback();
	}
}
