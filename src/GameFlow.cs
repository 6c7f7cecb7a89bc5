/*
 * Drives the game's top-level TM_StateMachine frame by frame and reports where it stands.
 * Initialize must run first: it takes the game info, event provider and state machine from the
 * TM_Game, records how many events the saved state already holds, marks the game as reloading and
 * begins the machine. Each Update, unless the flow is stopped or paused, first checks whether the
 * reload has caught up and then advances the machine. Static events announce replay changes, the
 * end of reloading and state changes to listeners shared by every instance.
 */
using System;
using RentaBex.WelviNor.Game.Domain.GameState.Events;
using RentaBex.WelviNor.Plugin.Domain.Players;
using RentaBex.WelviNor.Plugin.Domain.GameState;
using UnityEngine;
using TorsaNix.Utils;

using LorvaTor;
using LorvaTor.StateMachine;
using TorsaNix.Network.UI;
using LorvaTor.ScreenModule;
using LorvaTor.Audio;
using LorvaTor.Localization;

public class GameReplayStatusChangedArgs : EventArgs
{
    public bool IsReplay;
}

[Serializable]
public class GameFlow
{
    #region Fields

    [SerializeField]
    [ReadOnly]
    private TM_StateMachine m_StateMachine;

    private bool m_IsReplay = false;

    public static event EventHandler<GameReplayStatusChangedArgs> GameReplayStatusChanged;
    public static event Action GameReloadingDone;
    public static event Action OnStateChangedAction;

    /// <summary>
    /// Number of base events present when Initialize ran; reloading lasts at least until the game
    /// state's current event index reaches it.
    /// </summary>
    private int m_ReloadIndex = 0;
    private TM_GameInfo m_GameInfo;
    private TM_EventProvider m_EventProvider;

    [SerializeField]
    [ReadOnly]
    private bool m_IsReloadingGame = false;
    #endregion

    #region Properties

    public static void OnStateChanged()
    {
        if (OnStateChangedAction != null)
        {
            OnStateChangedAction();
        }
    }

    public EStateMachine CurrentPhase
    {
        get
        {
            if (!IsStarted)
                return EStateMachine.None;

            // Only the top-level state is examined; a state that is not itself a TM_StateMachine
            // yields None.
            var phase = m_StateMachine.CurrentState as TM_StateMachine;
            if (phase == null)
                return EStateMachine.None;

            return phase.StateMachineID;
        }
    }

    public IState CurrentState
    {
        get
        {
            if (!IsStarted)
                return null;

            TM_StateMachine phase = m_StateMachine.CurrentState as TM_StateMachine;
            IState result = null;

            if (phase != null)
            {
                result = phase;
                // Descends through nested state machines and returns the innermost one, never a
                // leaf that is not a TM_StateMachine. Example: root, then PhaseA, then SubB, then
                // LeafC, where only LeafC isn't a machine, returns SubB.
                while (phase.CurrentState != null && phase.CurrentState is TM_StateMachine)
                {
                    result = phase.CurrentState;
                    phase = phase.CurrentState as TM_StateMachine;
                }
                return result;
            }
            return null;
        }
    }

    public bool IsReplay
    {
        get
        {
            return m_IsReplay;
        }
        set
        {
            // Assigning the current value again raises no GameReplayStatusChanged.
            if (value == IsReplay)
                return;

            m_IsReplay = value;
            if (GameReplayStatusChanged != null)
            {
                GameReplayStatusChangedArgs GameReplayStatusChangedArgs = new GameReplayStatusChangedArgs() { IsReplay = IsReplay };
                GameReplayStatusChanged(this, GameReplayStatusChangedArgs);
            }
        }
    }

    public bool IsStarted
    {
        get
        {
            return m_StateMachine != null && m_StateMachine.IsStarted();
        }
    }

    public bool IsPaused
    {
        get; private set;
    }

    public bool IsReloadingGame
    {
        get
        {
            return m_IsReloadingGame;
        }
        private set
        {
            if (value == m_IsReloadingGame)
                return;

            m_IsReloadingGame = value;

            // GameReloadingDone fires only on the true-to-false transition, never when reloading
            // starts.
            if (GameReloadingDone != null && !m_IsReloadingGame)
            {
                GameReloadingDone();
            }
        }
    }

    #endregion

    #region Methods

    public void Initialize(TM_Game aGame)
    {
        m_GameInfo = aGame.GameInfo;

        // Reloading is switched on here and only switched off by CheckForLoadingIndex.
        IsReloadingGame = true;
        m_ReloadIndex = m_GameInfo.GameState.Base.Events.Count;
        m_EventProvider = aGame.GetEventProvider();
        m_StateMachine = aGame.GetCurrentStateMachine();

        m_StateMachine.Begin(aGame);
    }

    public void Update()
    {
        // While paused, neither the reload check nor the machine runs, so reloading cannot finish
        // during a pause.
        if (!IsStarted || IsPaused)
        {
            return;
        }

        CheckForLoadingIndex();
        m_StateMachine.Update();
    }

    private void CheckForLoadingIndex()
    {
        int myPlayerLocalId = m_GameInfo.GetMyPlayerLocalId();
        // Reloading stays on while events are waiting to be handled, the current event index is
        // below m_ReloadIndex, the machine sits in CustomInitializationPhase, or the local player
        // is resuming a synchronous game. Example: with 40 stored events, index 39 keeps it on; at
        // 40 with the other conditions clear it ends and the loading screen is hidden.
        if (!IsReloadingGame ||
            (m_EventProvider.CurrentStatus.HasFlags(TM_EventProvider.EStatus.ToHandle)) ||
            (m_GameInfo.GameState.CurrentEventIndex < m_ReloadIndex) ||
            (m_StateMachine.CurrentState is CustomInitializationPhase) ||
            m_GameInfo.IsPlayerResumingSynchronousGame(myPlayerLocalId))
        {
            return;
        }

        IsReloadingGame = false;
        MonoSingleton<ScreenManager>.Instance.HideScreenIfShowed(EScreen.LoadingScreen);
    }

    public void Pause()
    {
        AsmoLogger.Info("GameFlow", "GameFlow paused.");
        IsPaused = true;
    }

    public void Stop()
    {
        // Calling Stop before Initialize does nothing.
        if (IsStarted)
        {
            AsmoLogger.Info("GameFlow", "GameFlow stopped.");
            m_StateMachine.End();
        }
    }

    public void Resume(bool aFromTutorial = false)
    {
        // A tutorial step that pauses the game flow blocks ordinary resumes; only a call with
        // aFromTutorial set gets past it.
        if (!aFromTutorial &&
            TM_TutorialManager.Instance.IsTutorialActive() &&
            TM_TutorialManager.Instance.CurrentTMTutorial.CurrentTMStep.PauseGameFlowOnStep)
            return;

        AsmoLogger.Info("GameFlow", "GameFlow resumes.");
        IsPaused = false;
    }

    #endregion

}
