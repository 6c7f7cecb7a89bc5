/*
 * Keeps the actions one player can take and gives each a sequential ID as it is added. Initialize
 * fills the bank from PlayerActionFactory's lists and an end-turn action, and registers a
 * terraforming-rating passive effect on the player's board. Later additions go through AddAction,
 * which files the action under a category list, appends it to AllActions, then notifies the action
 * and OnAddAction subscribers. Lookups scan AllActions, or RemovedActions, in order and return the
 * first match or null. RemoveAction takes an action out of AvailableActions and puts it in
 * RemovedActions, but it stays in AllActions.
 */
using System;
using System.Collections.Generic;
using TorsaNix.Utils;
using LorvaTor;
using UnityEngine;

public class PlayerActionBank : BaseData {
    /// <summary>
    /// The owning player; passed to every factory call and to the copy's constructor.
    /// </summary>
    private int m_PlayerID;

    public event Action<PlayerAction> OnAddAction;

    /// <summary>
    /// Counter that GetActionID reads from. A new bank starts it at 0, so the actions added in
    /// Initialize get IDs 0, 1, 2 and so on, in the order they are added.
    /// </summary>
    public int NextAvailableActionID {
        get;
        private set;
    }
    public List<PlayerAction> PassiveEffectActions {
        get;
        private set;
    }
    public List<PlayerAction> AvailableActions {
        get;
        private set;
    }
    public List<PlayerAction> ForcedActions    {
        get;
        private set;
    }
    /// <summary>
    /// Every action ever added, in insertion order and whatever its category. ID and type lookups
    /// search this list, and actions passed to RemoveAction stay in it.
    /// </summary>
    private List<PlayerAction> AllActions {
        get;
        set;
    }
    /// <summary>
    /// Filled by RemoveAction. Because it is a set, removing the same action twice stores it only
    /// once.
    /// </summary>
    public HashSet<PlayerAction> RemovedActions {
        get;
        private set;
    }

    /// <summary>
    /// Builds new list and set containers that hold the same action objects. Adding to or removing
    /// from one bank leaves the other's collections unchanged, but the actions themselves are
    /// shared. The ID counter and the event subscribers carry over.
    /// </summary>
    protected override BaseData Copy ()
    {
        return new PlayerActionBank( m_PlayerID )
        {
            OnAddAction = OnAddAction,
            NextAvailableActionID = NextAvailableActionID,
            AvailableActions = new List<PlayerAction>( AvailableActions ),
            PassiveEffectActions = new List<PlayerAction>( PassiveEffectActions ),
            AllActions = new List<PlayerAction>( AllActions ),
            ForcedActions = new List<PlayerAction>( ForcedActions ),
            RemovedActions = new HashSet<PlayerAction>( RemovedActions )
        };
    }

    public PlayerActionBank( int aPlayerID ) {
        m_PlayerID = aPlayerID;
        AvailableActions = new List<PlayerAction>();
        AllActions = new List<PlayerAction>();
        PassiveEffectActions = new List<PlayerAction>();
        ForcedActions = new List<PlayerAction>();
        RemovedActions = new HashSet<PlayerAction>();
    }

    /// <summary>
    /// Postfix increment: a counter of 7 returns ID 7 and leaves 8 for the next action.
    /// </summary>
    private int GetActionID() {
        return this.NextAvailableActionID++;
    }

    public void Initialize() {
        // The order of these calls fixes the IDs: standard projects first, then awards and
        // milestones, then conversions, and end turn last.
        AddActions( PlayerActionFactory.CreateAllStandardProjectPlayerAction( m_PlayerID ) );
        AddActions( PlayerActionFactory.CreateAllAchievementPlayerAction( m_PlayerID ) );
        AddActions( PlayerActionFactory.CreateAllConversionPlayerAction( m_PlayerID ) );
        AddAction( new EndTurnPlayerAction( m_PlayerID ), EPlayerActionCategory.AvailableActions );
        OnGlobalParameterIncreasePassiveEffect passiveEffect = new OnGlobalParameterIncreasePassiveEffect( m_PlayerID, new IncreaseTerraformingRatingEffect() { Value = 1 } );
        // The effect is registered on the board's passive-effect bank before its own Initialize
        // runs. It is not placed in this bank's PassiveEffectActions.
        MonoSingleton<GameManager>.Instance.Game.GameData.GetPlayerBoardData( m_PlayerID ).PassiveEffectBank.AddPassiveEffect( passiveEffect );
        passiveEffect.Initialize();
        // Set after the standard actions, so they keep their low IDs and every later AddAction
        // counts up from 50.
        NextAvailableActionID = 50; //We force in game action ids to be superior to 50 to make sure we avoid ID colision during a game.
    }

    /// <summary>
    /// Scans AllActions, so an action passed to RemoveAction is still found. An unknown ID logs an
    /// error and returns null.
    /// </summary>
    public PlayerAction GetPlayerActionByID( int aPlayerActionID ) {
        for( int i = 0; i < AllActions.Count; i++ ) {
            if( AllActions[i].ActionID == aPlayerActionID ) {
                return AllActions[i];
            }
        }
        AsmoLogger.Error( "PlayerActionBank", "There are no player actions with ID " + aPlayerActionID + " in player action bank of player " + m_PlayerID );
        return null;
    }

    /// <summary>
    /// The ID is assigned before the action is filed, so it is already set when
    /// OnPlayerActionAddedToActionBank and the subscribers run. A category the switch does not list
    /// leaves the action only in AllActions.
    /// </summary>
    public void AddAction( PlayerAction aActionToAdd, EPlayerActionCategory aActionCategory = EPlayerActionCategory.AvailableActions ) {
        AsmoLogger.Info( "PlayerActionBank", "Adding action " + aActionToAdd.GetActionNameInfo() + " to player bank in " + aActionCategory.ToString() );
        aActionToAdd.ActionID = GetActionID();
        switch( aActionCategory ) {
            case EPlayerActionCategory.AvailableActions:
            AvailableActions.Add( aActionToAdd );
            break;
            case EPlayerActionCategory.ForcedActions:
            ForcedActions.Add( aActionToAdd );
            break;
            case EPlayerActionCategory.PassiveEffectActions:
            PassiveEffectActions.Add( aActionToAdd );
            break;
        }
        AllActions.Add( aActionToAdd );
        aActionToAdd.OnPlayerActionAddedToActionBank();
        if( OnAddAction != null ) {
            OnAddAction( aActionToAdd );
        }
    }

    /// <summary>
    /// Uses the default category, so every action in the list goes into AvailableActions and takes
    /// IDs in list order.
    /// </summary>
    public void AddActions( List<PlayerAction> aActionsToAdd ) {
        for( int i = 0; i < aActionsToAdd.Count; i++ ) {
            AddAction( aActionsToAdd[i] );
        }
    }

    /// <summary>
    /// Notifies the action first, then drops it from AvailableActions only. ForcedActions,
    /// PassiveEffectActions and AllActions still hold it, so the lookups below can still return it.
    /// </summary>
    public void RemoveAction( PlayerAction aActionToRemove ) {
        aActionToRemove.OnPlayerActionRemovedFromActionBank();
        AvailableActions.Remove( aActionToRemove );
        RemovedActions.Add( aActionToRemove );
    }

    public void RemoveActions( List<PlayerAction> aActionsToRemove ) {
        for( int i = 0; i < aActionsToRemove.Count; i++ ) {
            RemoveAction( aActionsToRemove[i] );
        }
    }

    /// <summary>
    /// Empties AvailableActions, RemovedActions and AllActions. ForcedActions, PassiveEffectActions
    /// and the ID counter are left unchanged.
    /// </summary>
    public void ResetActionBank() {
        this.AvailableActions.Clear();
        this.RemovedActions.Clear();
        this.AllActions.Clear();
    }

    public void ResetAllActionCachedValues() {
        for( int i = 0; i < AllActions.Count; i++ ) {
            AllActions[i].ResetAllCachedValues( true );
        }
    }

    public PlayerAction GetStandardProjectPlayerAction( EStandardProject aStandardProjectType ) {
        foreach( PlayerAction action in AllActions ) {
            if( action is StandardProjectPlayerAction ) {
                if( ( (StandardProjectPlayerAction)action ).StandardProjectType == aStandardProjectType ) {
                    return action;
                }
            }
        }
        return null;
    }

    /// <summary>
    /// Maps the resource to one class and matches on the exact runtime type, so a subclass of that
    /// class is not returned. Resources other than Plant and Heat yield null.
    /// </summary>
    public PlayerAction GetConversionPlayerAction( EResourceType aConversionType ) {
        Type conversionType = null;
        switch( aConversionType ) {
            case EResourceType.Plant:
            conversionType = typeof( PlantConversionPlayerAction );
            break;
            case EResourceType.Heat:
            conversionType = typeof( HeatConversionPlayerAction );
            break;
        }
        if( conversionType != null ) {
            foreach( PlayerAction action in AllActions ) {
                if( action.GetType() == conversionType ) {
                    return action;
                }
            }
        }
        return null;
    }
    /// <summary>
    /// Compares the enum value, cast to int, with aAchievementType. An award and a milestone can
    /// share the same int, so the category decides which class is searched. Other categories return
    /// null.
    /// </summary>
    public PlayerAction GetAchievementPlayerAction( EAchievementCategory aAchievementCategory, int aAchievementType ) {
        switch( aAchievementCategory ) {
            case EAchievementCategory.Award: {
                    foreach( PlayerAction action in AllActions ) {
                        if( action is AwardPlayerAction ) {
                            if( (int)((AwardPlayerAction)action).AwardType == aAchievementType ) {
                                return action;
                            }
                        }
                    }
                }
            break;
            case EAchievementCategory.Milestone: {
                    foreach( PlayerAction action in AllActions ) {
                        if( action is MilestonePlayerAction ) {
                            if( (int)((MilestonePlayerAction)action).MilestoneType == aAchievementType ) {
                                return action;
                            }
                        }
                    }
                }
            break;
        }
        return null;
    }

    public bool IsExistsCardPlayerAction( int aCardID ) {
        return ( FindCardPlayerAction( aCardID, AllActions ) != null );
    }

    public CardPlayerAction GetCardPlayerAction( int aCardID ) {
        return FindCardPlayerAction( aCardID, AllActions );
    }

    public CardPlayerAction GetRemovedCardPlayerAction( int aCardID ) {
        return FindCardPlayerAction( aCardID, RemovedActions );
    }

    /// <summary>
    /// Accepts any sequence so it can scan both the list and the set, and returns the first card
    /// action whose CardData.CardId matches.
    /// </summary>
    private static CardPlayerAction FindCardPlayerAction( int aCardID, IEnumerable<PlayerAction> aPlayerActions ) {
        foreach( PlayerAction action in aPlayerActions ) {
            CardPlayerAction cardPlayer = action as CardPlayerAction;
            if( cardPlayer != null && cardPlayer.CardData.CardId == aCardID ) {
                return cardPlayer;
            }
        }
        return null;
    }

    public List<BlueCardPlayerAction> GetAllBlueCardPlayerAction() {
        List<BlueCardPlayerAction> blueCardPlayerActions = new List<BlueCardPlayerAction>();
        foreach( PlayerAction action in AllActions ) {
            if( action is BlueCardPlayerAction ) {
                blueCardPlayerActions.Add( action as BlueCardPlayerAction );
            }
        }
        return blueCardPlayerActions;
    }

    /// <summary>
    /// Matches on the CardID property rather than CardData.CardId, and logs a Unity error when
    /// nothing matches.
    /// </summary>
    public BlueCardPlayerAction GetBlueCardPlayerAction( int aCardID ) {
        foreach( PlayerAction action in AllActions ) {
            if( action is BlueCardPlayerAction ) {
                if( ( (BlueCardPlayerAction)action ).CardID == aCardID ) {
                    return action as BlueCardPlayerAction;
                }
            }
        }
        Debug.LogError( "Was unable to find blue card player action with card ID: " + aCardID );
        return null;
    }

    public EndTurnPlayerAction GetEndTurnPlayerAction() {
        foreach( PlayerAction action in AllActions ) {
            if( action is EndTurnPlayerAction ) {
                return action as EndTurnPlayerAction;
            }
        }
        Debug.LogError( "Was unable to find end turn player action." );
        return null;
    }

    /// <summary>
    /// Chooses which list AddAction files an action under; every action also goes into AllActions.
    /// </summary>
    public enum EPlayerActionCategory {
        AvailableActions,
        PassiveEffectActions,
        ForcedActions,
    }
}
