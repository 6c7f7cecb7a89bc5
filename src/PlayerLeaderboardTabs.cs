/*
 * Builds one pooled player tab per player in generation order and, for award or milestone
 * tooltips, fills each tab with that player's progress and reorders the tabs from highest to
 * lowest value. For any other action type the tab container is hidden.
 */
using System;
using System.Collections.Generic;
using LorvaTor;
using LorvaTor.Pooling;
using UnityEngine;

public class PlayerLeaderboardTabs : MonoBehaviour
{
	[SerializeField]
	private BasePlayerTab m_LeaderboardTabPrefab;
	[SerializeField]
	private Transform m_LeaderboardTabContainer;

	private void Awake()
	{
		TM_Game game = GameManager.Instance.Game;
		TM_PlayerBoardData playerData;

		foreach (int playerID in game.GameInfo.GenerationPlayerOrder)
		{
			playerData = game.GameData.GetPlayerBoardData(playerID);
			// Each pooled tab is initialized with its player's board data through the callback.
			var leaderboardTab = m_LeaderboardTabPrefab.PoolInstantiate(m_LeaderboardTabContainer, false, delegate (BasePlayerTab item)
			{
				item.Initialize(playerData);
			});

			PlayerLeaderboardTabInfo leaderboardInfo = new PlayerLeaderboardTabInfo() { LeaderboardTab = leaderboardTab, Value = 0 };
			m_LeaderboardTabs.Add(leaderboardInfo);
		}
	}

	public void SetLeaderboardInfo(EActionType aActionType, int aElementType)
	{
		switch (aActionType)
		{
			case EActionType.Award:
			case EActionType.Milestone:
				m_LeaderboardTabContainer.gameObject.SetActive(true);
				SetLeaderboardValues(aActionType, aElementType);
				SortLeaderboardTabs();
				break;
			default:
				m_LeaderboardTabContainer.gameObject.SetActive(false);
				break;
		}
	}

	/// <summary>
	/// Stores each value both on the tab for display and in the info for sorting.
	/// </summary>
	private void SetLeaderboardValues(EActionType aActionType, int aElementType)
	{
		int playerID, value;
		foreach (PlayerLeaderboardTabInfo leaderboardInfo in m_LeaderboardTabs)
		{
			playerID = leaderboardInfo.LeaderboardTab.PlayerBoardData.PlayerLocalID;
			value = AchievementHandler.GetProgressValue(aActionType, aElementType, playerID);
			leaderboardInfo.LeaderboardTab.SetValue(value);
			leaderboardInfo.Value = value;
		}
	}

	private void SortLeaderboardTabs()
	{
		// Descending order: values 3, 7 and 5 become 7, 5 and 3. List.Sort is unstable, so tied
		// players may swap places.
		m_LeaderboardTabs.Sort(delegate (PlayerLeaderboardTabInfo a, PlayerLeaderboardTabInfo b)
		{
			return b.Value.CompareTo(a.Value);
		});

		for (int i = 0; i < m_LeaderboardTabs.Count; i++)
		{
			// Sibling order follows the sorted list, so the layout shows the highest value first.
			m_LeaderboardTabs[i].LeaderboardTab.transform.SetSiblingIndex(i);
		}
	}

	private List<PlayerLeaderboardTabInfo> m_LeaderboardTabs = new List<PlayerLeaderboardTabInfo>();
}
