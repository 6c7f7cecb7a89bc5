/*
 * Debug-menu commands that change a running game directly: they add resources or tags to a player,
 * push the ocean, oxygen and temperature parameters, preload resources for every local player, and
 * adjust drag thresholds and animation speed. Each gameplay change edits the game data through
 * GameManager, and for global parameters the matching HUD widget is refreshed from the stored
 * value right after the increase. Every command that alters game data also sets IsReplayDisabled,
 * which nothing here sets back to false. The private Get* methods at the end supply the
 * DebugDropdown choices and are named by string in the parameter attributes.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;
using LorvaTor;
using LorvaTor.InputModule;

// ---------- Gameplay Category ---------- //
//////////////////////////////////////////////////////////////////////////////////////////////////// 
public static class DebugGameCheats 
{
	// ---------- Adding Resources ---------- //
	[Debug(EDebugCategory.Gameplay, "Add Resources")]
	public static void AddResources([DebugDropdown("GetPlayerList")] Int32 aPlayerID, [DebugDropdown("GetResourceList")] EResourceType aResourceType, Boolean aIsProduction, Int32 aAmount)
	{
		// The resource entry is looked up once by player and type. Then either its production or
		// its stock is raised by aAmount as given, with no range check here.
		TM_PlayerProductionResourceData _PlayerResourceData = GameManager.Instance.Game.GameData.GetPlayerBoardData(aPlayerID).ResourceBank[aResourceType];
		
		// Increment the desried resource quantity
		if(aIsProduction)
		{
			_PlayerResourceData.IncrementProductionQuantityValue(aAmount);
		}
		else
		{
			_PlayerResourceData.IncrementQuantityValue(aAmount);
		}

		// We want to disable replay if cheat is used
		if(GameManager.Instance.Game.IsReplayDisabled == false)
		{
			// Setting the flag only while it is still false makes it a one-way switch, so once any
			// cheat runs, replay stays disabled for this game.
			GameManager.Instance.Game.IsReplayDisabled = true;		
		}
	}
	//////////////////////////////////////////////////////////////////////////////////////////////////// 	
	
	// ---------- Adding Tags ---------- //
	[Debug(EDebugCategory.Gameplay, "Add Tag")]
	public static void AddTags([DebugDropdown("GetPlayerList")] Int32 aPlayerID, [DebugDropdown("GetTags")] ETagType aTagType, Int32 aAmount)
	{
		// Increment the desried tag quantity
		GameManager.Instance.Game.GameData.GetPlayerBoardData(aPlayerID).TagBank.IncreaseTagQuantity(aTagType, aAmount);
		
		// We want to disable replay if cheat is used
		if(GameManager.Instance.Game.IsReplayDisabled == false)
		{
			GameManager.Instance.Game.IsReplayDisabled = true;		
		}
	}
	//////////////////////////////////////////////////////////////////////////////////////////////////// 
	
	// ---------- Modifying Global Parameters ---------- //
	[Debug(EDebugCategory.Gameplay, "Change Global Parameter")]
	public static void ChangeGlobalParameter([DebugDropdown("GetGlobalParameters")] EGlobalParameter aGlobalParameter, Int32 aAmount)
	{
		// Each case raises the stored parameter first and then passes its resulting Value to the
		// HUD, so the display shows whatever the data layer holds after the increase. An enum
		// value with no case changes nothing, yet replay is still disabled below.
		switch(aGlobalParameter)
		{
			case EGlobalParameter.OceanLevel:
			GameManager.Instance.Game.GameData.OceanLevel.IncreaseValue(aAmount);
			GameManager.Instance.Game.HUD.GlobalParameters.OceanTileCounter.SetCounter(GameManager.Instance.Game.GameData.OceanLevel.Value);
			break;
			case EGlobalParameter.OxygenLevel:
			GameManager.Instance.Game.GameData.OxygenLevel.IncreaseValue(aAmount);
			GameManager.Instance.Game.HUD.GlobalParameters.OxygenBar.SetLevel(GameManager.Instance.Game.GameData.OxygenLevel.Value);
			break;
			case EGlobalParameter.TemperatureLevel:
			GameManager.Instance.Game.GameData.TemperatureLevel.IncreaseValue(aAmount);
			GameManager.Instance.Game.HUD.GlobalParameters.TemperatureBar.SetLevel(GameManager.Instance.Game.GameData.TemperatureLevel.Value);
			break;
		}
		
		// We want to disable replay if cheat is used
		if(GameManager.Instance.Game.IsReplayDisabled == false)
		{
			GameManager.Instance.Game.IsReplayDisabled = true;
		}
	}
	//////////////////////////////////////////////////////////////////////////////////////////////////// 
	
	
	// ---------- Instant Win ---------- //
	[Debug(EDebugCategory.Gameplay, "Instant Win")]
	public static void InstantWin()
	{
		// Adds 100 to each of the three global parameters and refreshes each HUD widget right
		// after its own increase. Any limit on the final values is left to IncreaseValue.
		GameManager.Instance.Game.GameData.OceanLevel.IncreaseValue(100);
		GameManager.Instance.Game.HUD.GlobalParameters.OceanTileCounter.SetCounter(GameManager.Instance.Game.GameData.OceanLevel.Value);
		GameManager.Instance.Game.GameData.OxygenLevel.IncreaseValue(100);
		GameManager.Instance.Game.HUD.GlobalParameters.OxygenBar.SetLevel(GameManager.Instance.Game.GameData.OxygenLevel.Value);
		GameManager.Instance.Game.GameData.TemperatureLevel.IncreaseValue(100);
		GameManager.Instance.Game.HUD.GlobalParameters.TemperatureBar.SetLevel(GameManager.Instance.Game.GameData.TemperatureLevel.Value);
		
		// We want to disable replay if cheat is used
		if(GameManager.Instance.Game.IsReplayDisabled == false)
		{
			GameManager.Instance.Game.IsReplayDisabled = true;
		}
	}
	//////////////////////////////////////////////////////////////////////////////////////////////////// 
	
	// ---------- Conditions To Be Able To Play All Cards ---------- //
	[Debug(EDebugCategory.Gameplay, "Conditions to be able to play all cards")]
	private static void ConditionsToBeAbleToPlayAllCards()
	{
		// Raises ocean by 7, oxygen by 12 and temperature by 16 before handing every local player
		// a large resource stock.
		GameManager.Instance.Game.GameData.OceanLevel.IncreaseValue(7);
		GameManager.Instance.Game.HUD.GlobalParameters.OceanTileCounter.SetCounter(GameManager.Instance.Game.GameData.OceanLevel.Value);
		GameManager.Instance.Game.GameData.OxygenLevel.IncreaseValue(12);
		GameManager.Instance.Game.HUD.GlobalParameters.OxygenBar.SetLevel(GameManager.Instance.Game.GameData.OxygenLevel.Value);
		GameManager.Instance.Game.GameData.TemperatureLevel.IncreaseValue(16);
		GameManager.Instance.Game.HUD.GlobalParameters.TemperatureBar.SetLevel(GameManager.Instance.Game.GameData.TemperatureLevel.Value);
		
		// Loops over every local player ID and every EResourceType value, including None.
		foreach(Int32 _Player in GameManager.Instance.Game.GameInfo.GetPlayersLocalIDs())
		{
			TM_PlayerBoardData _PlayerBoardData = GameManager.Instance.Game.GameData.GetPlayerBoardData(_Player);
			foreach(EResourceType _ResourceType in (EResourceType[]) Enum.GetValues(typeof(EResourceType)))
			{
				// -1 marks a resource type with no fixed card. Animal, Fighter, Microbe and
				// Science each map to one card id, and those resources go onto that card instead
				// of the player's bank.
				Int32 _ResourceCardId = -1;
				switch(_ResourceType)
				{
					case EResourceType.Animal:
						_ResourceCardId = 24;
						break;
					case EResourceType.Fighter:
						_ResourceCardId = 28;
						break;
					case EResourceType.Microbe:
						_ResourceCardId = 33;
						break;
					case EResourceType.Science:
						_ResourceCardId = 5;
						break;
				}
				if(_ResourceCardId != -1)
				{
					TM_CardData _CardData = GameManager.Instance.DataSet.CardDataSet.GetCardById(_ResourceCardId);
					// The card is filled only when it exists in the card data set and can hold
					// resources. It receives 100 of its own HeldResource type, which need not be
					// the type being looped over.
					if(_CardData != null && _CardData.CanHoldResource)
					{
						_PlayerBoardData.AddResourceToCard(_ResourceCardId, _CardData.HeldResource, 100);
					}
				}
				else if (_ResourceType != EResourceType.None)
				{
					// Every other type except None gets both production and stock raised,
					// MegaCredit by 1000 each and the rest by 100 each.
					TM_PlayerProductionResourceData _PlayerResourceData = GameManager.Instance.Game.GameData.GetPlayerBoardData(_Player).ResourceBank[_ResourceType];
					_PlayerResourceData.IncrementProductionQuantityValue(_ResourceType == EResourceType.MegaCredit ? 1000 : 100);
					_PlayerResourceData.IncrementQuantityValue(_ResourceType == EResourceType.MegaCredit ? 1000 : 100);
				}
			}
		}
		
		// We want to disable replay if cheat is used
		if(GameManager.Instance.Game.IsReplayDisabled == false)
		{
			GameManager.Instance.Game.IsReplayDisabled = true;
		}
	}
	//////////////////////////////////////////////////////////////////////////////////////////////////// 
	
	// ---------- Drag Threshold ---------- //
	[Debug(EDebugCategory.Gameplay, "Drag Threshold")]
	private static void DragThreshold(Single aValue)
	{
		// Update drag threshold
		InputManager.Instance.MaxMagnitudeDragDelta = aValue;
	}
	//////////////////////////////////////////////////////////////////////////////////////////////////// 
	
	// ---------- Event System Drag Threshold ---------- //	
	[Debug(EDebugCategory.Gameplay, "Event System Drag Threshold")]
	private static void EventSystemDragThreshold(Int32 aValue)
	{
		// Scales aValue by the input manager's dpi over EventSystemBasePixelPerInch in integer
		// arithmetic, multiplying before dividing so less is lost to truncation. For example,
		// aValue 10 at dpi 326 with a base of 160 gives 3260 / 160 = 20 pixels.
		EventSystem.current.pixelDragThreshold = aValue * (Int32)InputManager.Instance.dpi / InputManager.Instance.EventSystemBasePixelPerInch;
	}
	//////////////////////////////////////////////////////////////////////////////////////////////////// 
	
	// ---------- MainMenu Category ---------- //
	//////////////////////////////////////////////////////////////////////////////////////////////////// 
	
	// ---------- Changing Animation Speed ---------- //
	[Debug(EDebugCategory.MainMenu, "Change animation speed")]
	public static void ChangeAnimationSpeed([DebugDropdown("GetAnimationSpeedFactor")] LorvaTor.Variables.AnimationSpeedVariable aAnimationSpeedFactor)
	{
		// Update animation speed factor.
		ApplicationManager.Instance.Configuration.Settings.AnimationSpeedFactor = aAnimationSpeedFactor;
		
		// Modify all currently running animations
		foreach(var _Animator in GameObject.FindObjectsOfType<AnimatorSpeedModifier>())
		{
			// FindObjectsOfType returns only active objects, so modifiers on inactive objects are
			// not updated here. Null is passed as the handler's first argument.
			_Animator.OnAnimationSpeedFactorChanged(null, aAnimationSpeedFactor);
		}
	}
	
	// ---------- Debug Dropdown Functions ---------- //
	//////////////////////////////////////////////////////////////////////////////////////////////////// 
	private static IEnumerable GetAnimationSpeedFactor() => ApplicationManager.Instance.AnimationSpeedList;
	//////////////////////////////////////////////////////////////////////////////////////////////////// 	
	// Return player list, ID
	private static IEnumerable GetPlayerList() => GameManager.Instance.Game.GameInfo.GetPlayersLocalIDs();
	//////////////////////////////////////////////////////////////////////////////////////////////////// 
	
	// ---------- Getting Resource List ---------- //
	private static IEnumerable GetResourceList() => (EResourceType[]) Enum.GetValues(typeof(EResourceType));
	//////////////////////////////////////////////////////////////////////////////////////////////////// 
	
	// ---------- Getting Global Parameters ---------- //
	private static IEnumerable GetGlobalParameters() => (EGlobalParameter[]) Enum.GetValues(typeof(EGlobalParameter));
	//////////////////////////////////////////////////////////////////////////////////////////////////// 
	
	//---------- Getting Tags ---------- //
	private static IEnumerable GetTags() => (ETagType[]) Enum.GetValues(typeof(ETagType));
	//////////////////////////////////////////////////////////////////////////////////////////////////// 
}
