/*
 * Pairs a player tab with its last progress value, which serves as the sort key.
 */
using LorvaTor;
using UnityEngine;

public class PlayerLeaderboardTabInfo
{
	public BasePlayerTab LeaderboardTab;
	public int Value;
}
