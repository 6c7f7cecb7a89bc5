using System;
using System.Linq;
using System.Collections;
using System.Collections.Generic;
using LorvaTor;
using LorvaTor.Extensions;

/// <summary>
/// These debug entries are shown as plain notes in the game setup panel, not as commands.
/// </summary>
[Debug(EDebugType.Comment, EDebugCategory.GameSetup, "Commands bellow can safely be used in network games as long as all devices use the same debug setup.")] 
[Debug(EDebugType.Comment, EDebugCategory.GameSetup, "Commands bellow can safely be used with saved games as long as the same debug setup is used when launching and resuming game.")] 
public static class DebugGameSetupCheats 
{
	////////////////////////////////////////////////////////////////////////////////////////////////////
	private static Boolean _isPlayerOrderShuffled = true;

	/// <summary>
	/// Used by the toggle below to read its current state.
	/// </summary>
	public static Boolean IsPlayerOrderShuffled()
	{
		return _isPlayerOrderShuffled;
	}

	[Debug(EDebugType.Toggle, EDebugCategory.GameSetup, "Player Order Shuffled", "IsPlayerOrderShuffled")]
	public static void ToggleIsPlayerOrderShuffled(Boolean aValue)
	{
		_isPlayerOrderShuffled = aValue;
	}
	////////////////////////////////////////////////////////////////////////////////////////////////////
	
	public static List<Int32> initialTopDeckCards = new List<Int32>();
	[Debug(EDebugCategory.GameSetup, "Set Initial Top-Deck Cards")]
	public static String SetInitialTopDeckCards([DebugString(false)] String cardIds)
	{
		// Each call replaces the whole list; an empty or null input leaves no forced cards.
		initialTopDeckCards.Clear();
		if (String.IsNullOrEmpty(cardIds))
		{
			return "";
		}

		// Ids may be separated by comma, semicolon or hash; entries that don't parse as integers
		// are dropped silently.
		string[] values = cardIds.Split(',', ';', '#');
		foreach (string value in values)
		{
			Int32 valueInt;
			if (Int32.TryParse(value.Trim(), out valueInt))
			{
				initialTopDeckCards.Add(valueInt);
			}
		}
		// Echoes the ids that were kept, so the tester sees what was actually accepted.
		return String.Join<Int32>(",", initialTopDeckCards);
	}
	
	public static List<Int32> initialTopDeckPreludeCards = new List<Int32>();
	[Debug(EDebugCategory.GameSetup, "Set Initial Top-Deck Prelude Cards")]
	public static String SetInitialTopDeckPreludeCards([DebugString(false)] String cardIds)
	{
		initialTopDeckPreludeCards.Clear();
		if (String.IsNullOrEmpty(cardIds))
		{
			return "";
		}

		string[] values = cardIds.Split(',', ';', '#');
		foreach (string value in values)
		{
			Int32 valueInt;
			// A P prefix becomes "10", so "P3" is read as 103.
			if (Int32.TryParse(value.Replace("P", "10").Replace("p", "10").Trim(), out valueInt))
			{
				initialTopDeckPreludeCards.Add(valueInt);
			}
		}
		return String.Join<Int32>(",", initialTopDeckPreludeCards);
	}
	
	/// <summary>
	/// One slot per player, up to five; None leaves that player's corporation free.
	/// </summary>
	public static ECorporationType[] initialTopDeckCorporations = { ECorporationType.None, ECorporationType.None, ECorporationType.None, ECorporationType.None, ECorporationType.None };
	public static int corporationDrawCount = 0;

	[Debug(EDebugCategory.GameSetup, "Set Initial Corporations")] 
	[Debug(EDebugType.Comment, EDebugCategory.GameSetup, "Forces AI corporation pick if corporation is assigned to AI.")]
	public static String SetInitialTopDeckCorporationForP1([DebugDropdown("GetCorporationList")] ECorporationType corporationId, [DebugDropdown("GetPlayerPossibleIdList")] int playerId)
	{
		// The dropdown offers ids 1 to 5, so this turns them into array slots 0 to 4; out-of-range
		// ids change no slot.
		playerId -= 1;

		if (playerId >= 0 && playerId < initialTopDeckCorporations.Length)
		{
			initialTopDeckCorporations[playerId] = corporationId;
		}

		// A corporation can be forced on only one player; giving it to one clears it from every
		// other slot.
		if ((corporationId != ECorporationType.None) && ((int) corporationId != 0))
		{
			for (int i = 0; i < initialTopDeckCorporations.Length; i++)
			{
				if ((i != playerId) && (initialTopDeckCorporations[i] == corporationId))
				{
					initialTopDeckCorporations[i] = ECorporationType.None;
				}
			}
		}

		// Shows each slot as name and number, for example "None(0)".
		return String.Join(",", Array.ConvertAll(initialTopDeckCorporations, x => $"{Enum.GetName(typeof(ECorporationType), x)}({(int) x})"));
	}
	
	// ---------- Debug Dropdown Functions ---------- //
	//////////////////////////////////////////////////////////////////////////////////////////////////// 
	// Getting Corporation List
	private static IEnumerable GetCorporationList() => (ECorporationType[]) Enum.GetValues(typeof(ECorporationType));
	//.....................................................................................................
	// Return player list, ID
	private static IEnumerable GetPlayerPossibleIdList() => possiblePlayerIds;
	//////////////////////////////////////////////////////////////////////////////////////////////////// 
	
	private static List<Int32> possiblePlayerIds = new List<Int32>() { 1, 2, 3, 4, 5 };
}
