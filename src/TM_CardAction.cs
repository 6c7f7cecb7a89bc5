/*
 * Abstract ScriptableObject base for card actions. Subclasses override CreatePlayerAction and
 * GetPlayerActionName; the default versions log an error and return null or an empty string, so a
 * missing override shows up in the log.
 */
using Sirenix.OdinInspector;
using UnityEngine;

public abstract class TM_CardAction : ScriptableObject, IPlayerActionCreator
{
    public ECardAction ActionType;
    public bool CanBeRemoved = true;
    public bool IsBluePlayerAction;
    public int Value;
    [HideInInspector] public bool OverrideActionOrder;
    [HideInInspector] public int ActionPriority;

    /// <summary>
    /// Callers get null here and must handle the case where no player action is created.
    /// </summary>
    public virtual PlayerAction CreatePlayerAction(PlayerActionCreationArgs aArgs)
    {
        Debug.LogErrorFormat("{0} hasn't overloaded CreatePlayerAction", GetType().Name);
        return null;
    }

    
    public virtual string GetPlayerActionName() 
    { 
        Debug.LogErrorFormat("{0} hasn't overridden GetPlayerActionName", GetType().Name);
        return "";
    }
}
