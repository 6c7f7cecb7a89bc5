/*
 * Builds the actions a player's bank starts with, each a new object bound to the given player ID.
 * The order of each returned list becomes the order of the actions' IDs once PlayerActionBank adds
 * them. Standard projects and achievements read the running game's info and board from the
 * GameManager singleton, so they need a loaded game.
 */
using System.Collections.Generic;
using LorvaTor;
using UnityEngine;

public static class PlayerActionFactory {
    public static PlayerAction CreateStandardProjectPlayerAction( int aPlayerID, EStandardProject aProjectType ) {
        return new StandardProjectPlayerAction( aPlayerID, aProjectType );
    }

    /// <summary>
    /// Six projects in this fixed order. BufferGas is appended as a seventh only in a solo game
    /// that also has UseTR63 set.
    /// </summary>
    public static List<PlayerAction> CreateAllStandardProjectPlayerAction( int aPlayerID ) {
        List<PlayerAction> allStandardProject = new List<PlayerAction>() {
            CreateStandardProjectPlayerAction( aPlayerID, EStandardProject.SellPatents ),
            CreateStandardProjectPlayerAction( aPlayerID, EStandardProject.PowerPlant ),
            CreateStandardProjectPlayerAction( aPlayerID, EStandardProject.Asteroid ),
            CreateStandardProjectPlayerAction( aPlayerID, EStandardProject.Aquifer ),
            CreateStandardProjectPlayerAction( aPlayerID, EStandardProject.Greenery ),
            CreateStandardProjectPlayerAction( aPlayerID, EStandardProject.City )
        };

        var gameInfo = MonoSingleton<GameManager>.Instance.Game.GameInfo;

        if( gameInfo.IsSoloModeGame() && gameInfo.UseTR63 ) {
            allStandardProject.Add( CreateStandardProjectPlayerAction( aPlayerID, EStandardProject.BufferGas ) );
        }

        return allStandardProject;
    }

    /// <summary>
    /// Any category other than Award yields a milestone. The int is cast straight to the matching
    /// enum type.
    /// </summary>
    public static PlayerAction CreateAchievementPlayerAction( int aPlayerID, EAchievementCategory aAchievementCategory, int aAchievementType ) {
        if( aAchievementCategory == EAchievementCategory.Award ) {
            return new AwardPlayerAction( aPlayerID, (EAwardType)aAchievementType, -1 );
        } else {
            return new MilestonePlayerAction( aPlayerID, (EMilestoneType)aAchievementType );
        }
    }

    /// <summary>
    /// Awards for the current board type come first, then its milestones, each in the order
    /// AchievementUtility yields them.
    /// </summary>
    public static List<PlayerAction> CreateAllAchievementPlayerAction( int aPlayerID ) {
        System.Type boardType = MonoSingleton<GameManager>.Instance.Game.GameData.BoardData.BoardTypeAttribute;
        List<PlayerAction> achievementPlayerActions = new List<PlayerAction>();
        foreach( var awardType in AchievementUtility.AwardTypesByBoardType( MonoSingleton<GameManager>.Instance.Game.GameData.BoardData.BoardType ) ) {
            achievementPlayerActions.Add( CreateAchievementPlayerAction( aPlayerID, EAchievementCategory.Award, (int)awardType ) );
        }
        foreach( var milestoneType in AchievementUtility.MilestoneTypesByBoardType( MonoSingleton<GameManager>.Instance.Game.GameData.BoardData.BoardType ) ) {
            achievementPlayerActions.Add( CreateAchievementPlayerAction( aPlayerID, EAchievementCategory.Milestone, (int)milestoneType ) );
        }
        return achievementPlayerActions;
    }

    /// <summary>
    /// Only Plant and Heat have a class here. Any other resource logs an error and returns null.
    /// </summary>
    public static PlayerAction CreateConversionPlayerAction( int aPlayerID, EResourceType aConversionResource ) {
        switch( aConversionResource ) {
            case EResourceType.Plant: return new PlantConversionPlayerAction( aPlayerID );
            case EResourceType.Heat: return new HeatConversionPlayerAction( aPlayerID );
            default:
            Debug.LogError( "Resource of type " + aConversionResource + " is not supported in function CreateConversionPlayerAction of ActionFactory." );
            return null;
        }
    }

    /// <summary>
    /// Always Plant first, then Heat.
    /// </summary>
    public static List<PlayerAction> CreateAllConversionPlayerAction( int aPlayerID ) {
        List<PlayerAction> standardConversions = new List<PlayerAction>() {
            CreateConversionPlayerAction( aPlayerID, EResourceType.Plant ),
            CreateConversionPlayerAction( aPlayerID, EResourceType.Heat )
        };
        return standardConversions;
    }

    /// <summary>
    /// Only Ocean has a tile action. Other tile types log an error and return null.
    /// </summary>
    internal static PlaceTilePlayerAction CreatePlaceTilePlayerAction( EGridTileType aTileType, int playerID ) {
        switch( aTileType ) {
            case EGridTileType.Ocean:
            return new PlaceOceanTilePlayerAction( playerID );
            default:
            TorsaNix.Utils.AsmoLogger.Error( "PlayerActions", "There is no classe for creating PlaceTilePlayerAction for " + aTileType );
            return null;
        }
    }
}
