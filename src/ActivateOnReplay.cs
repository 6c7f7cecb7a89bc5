using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Activate a game object after the end of a replay.
/// </summary>
public class ActivateOnReplay : MonoBehaviour
{
    #region Private_Fields

    [SerializeField, Tooltip("When true, this object will be activate at the start of the replay. It will be activate at the end of the replay otherwise.")]
    private bool m_DoActivateOnReplayStart = true;
    [SerializeField]
    private List<EStateMachine> m_AllowedPhases;

    #endregion

    #region Mono_Methods

    /// <summary>
    /// Called when initializing the instance.
    /// </summary>
    void Awake()
    {
        // Subscribed before hiding so the inactive object still hears replay changes.
        GameFlow.GameReplayStatusChanged += OnReplayStatusChanged;
        gameObject.SetActive(false);
    }

    /// <summary>
    /// Called when destroying the instance.
    /// </summary>
    void OnDestroy()
    {
        GameFlow.GameReplayStatusChanged -= OnReplayStatusChanged;
    }

    #endregion

    #region Protected_Methods

    /// <summary>
    /// Called when the game replay status changed.
    /// </summary>
    /// <param name="aSender">Sender.</param>
    /// <param name="aArgs">Status changed arguments.</param>
    protected virtual void OnReplayStatusChanged(object aSender, GameReplayStatusChangedArgs aArgs)
    {
        GameFlow game_flow = GameManager.Instance.Game.GameFlow;
        // Acts only on the matching replay edge and never while a game is reloading.
        if (aArgs.IsReplay != m_DoActivateOnReplayStart
         || game_flow.IsReloadingGame)
            return;

        EStateMachine current_phase = game_flow.CurrentPhase;
        // Outside the allowed phases the object stays hidden; it is never turned off here.
        if (m_AllowedPhases.Contains(current_phase))
        {
            gameObject.SetActive(true);
        }
    }

    #endregion
}
