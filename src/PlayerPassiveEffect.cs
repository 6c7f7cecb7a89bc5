/*
 * Base class for a player's ongoing card effects. Each effect counts how often it fires and keeps
 * the actions it created. When the effect joins the player's bank, the list of actions is emptied
 * and ActivatePassiveEffect fills it again, normally through AddPlayerAction, which also registers
 * each action in the player's action bank. Event listeners are attached once by Initialize and
 * removed by DetachListeners or by Dispose.
 */
using System.Collections.Generic;
using TorsaNix.Utils;
using UnityEngine;

public abstract class PlayerPassiveEffect : System.IDisposable
{
    public int TriggerCount { get; private set; }
    /// <summary>
    /// A trigger only counts once the effect is in its owner's bank.
    /// </summary>
    public bool HasBeenTriggered =>
        HasBeenAddedToPassiveBank && TriggerCount > 0;

    public int PlayerID { get; protected set; }
    protected List<PlayerAction> _CreatedPlayerActions { get; private set; }

    /// <summary>
    /// Resolved again on every access from the game singleton and PlayerID.
    /// </summary>
    protected TM_PlayerBoardData m_PlayerBoardData =>
        LorvaTor.MonoSingleton<GameManager>.Instance.Game.GameData.GetPlayerBoardData(PlayerID);

    private bool HasBeenAddedToPassiveBank =>
        m_PlayerBoardData.PassiveEffectBank.HasPassiveEffect(this);

    private bool m_IsInitialized = false;
    private bool m_IsDisposing = false;

    public void Initialize()
    {
        // Repeat calls do nothing, so listeners are attached once.
        if (m_IsInitialized)
        {
            return;
        }

        InitializeData();
        AttachListeners();

        m_IsInitialized = true;
    }

    protected abstract float GetPassiveEffectCustomValue();

    public PlayerPassiveEffect(int aPlayerID)
    {
        PlayerID = aPlayerID;
        _CreatedPlayerActions = new List<PlayerAction>();
    }

    public void OnPassiveEffectAddedToBank()
    {
        // Cleared first so that adding the effect to a bank again does not duplicate its actions.
        _CreatedPlayerActions.Clear();
        
        ActivatePassiveEffect();
    }

    public virtual List<PlayerAction> GetActivatedPlayerActions()
    {
        return _CreatedPlayerActions;
    }

    public virtual List<PlayerAction> GetActivatedPlayerActionsForMultipleTriggers()
    {
        // The same action objects are repeated TriggerCount times; 2 actions and 3 triggers give 6
        // entries holding only 2 distinct objects. The capacity is only a size hint.
        List<PlayerAction> playerActions =
            new List<PlayerAction>(_CreatedPlayerActions.Count * TriggerCount);

        List<PlayerAction> activatedPlayerActions = GetActivatedPlayerActions();
        for (int i = 0; i < TriggerCount; i++)
        {
            playerActions.AddRange(activatedPlayerActions);
        }

        return playerActions;
    }

    // Passive effect are evaluated once when they're added to the passive effect bank
    protected virtual void ActivatePassiveEffect()
    {
    }

    protected abstract void InitializeData();
    protected abstract void AttachListeners();
    public abstract void DetachListeners();

    public virtual Dictionary<TM_ResourceData, int> GetResourcesForAction(PlayerAction action)
    {
        AsmoLogger.Trace("{0} hasn't overridden GetResourcesForAction", GetType().Name);
        return new Dictionary<TM_ResourceData, int>();
    }

    public void AddPlayerAction(PlayerAction aPlayerAction)
    {
        _CreatedPlayerActions.Add(aPlayerAction);
        // Also registers the action in the owner's action bank under the passive-effect category.
        m_PlayerBoardData.PlayerActionBank.AddAction(
            aPlayerAction, PlayerActionBank.EPlayerActionCategory.PassiveEffectActions);
    }

    /// <summary>
    /// The value is the sum of the AI points of the created actions plus the subclass's own custom
    /// value.
    /// </summary>
    public float GetPassiveEffectPointsValue()
    {
        float aiValue = 0.0f;

        foreach (PlayerAction playerAction in _CreatedPlayerActions)
        {
            aiValue += playerAction.GetAIPoints();
        }

        aiValue += GetPassiveEffectCustomValue();

        return aiValue;
    }

    public void TriggerEffect(int aTriggerCount = 1)
    {
        // Counts of zero or less are ignored; counts build up until ResetTrigger.
        if (aTriggerCount <= 0)
        {
            return;
        }

        TriggerCount += aTriggerCount;
    }

    public void ResetTrigger()
    {
        TriggerCount = 0;
    }

    private void Dispose(bool aIsDisposing)
    {
        if (m_IsDisposing)
        {
            return;
        }

        // Listeners are detached only on a real dispose; repeat calls return at the guard above.
        if (aIsDisposing)
        {
            DetachListeners();
        }

        _CreatedPlayerActions = null;

        m_IsDisposing = true;
    }

    void System.IDisposable.Dispose()
    {
        Dispose(true);
    }
}
