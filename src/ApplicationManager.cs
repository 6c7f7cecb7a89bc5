/*
 * Bootstraps the application and owns the persisted user configuration. Initialize sets the frame
 * rate and instantiates the three manager prefabs; OnAppInitializationDone then initializes one of
 * those managers, loads or creates the configuration, shows the background screen, resolves the
 * language and applies stored volumes. Settings screens raise GameEvents whose callbacks write the
 * new value into Configuration and persist it through SaveGameConfiguration, while the
 * Get...ByEvent methods read current values back by matching the event instance. Static scalers
 * derive animation durations and speeds from the configured animation speed factor on every call.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using LorvaTor;
using LorvaTor.Events;
using LorvaTor.VersionModule;
using LorvaTor.Variables;
using LorvaTor.ScreenModule;
using UnityEngine;
using DG.Tweening;
using LorvaTor.Localization;
using LorvaTor.SaveModule;
using LorvaTor.Audio;
using TorsaNix.Network;
using TorsaNix.Utils;

public class ApplicationManager : MonoSingleton<ApplicationManager>
{
    #region Inspector setup

    // ###### INSPECTOR SETUP ######

    [Header("Online versioning")]
    public OnlineVersion OnlineVersion;

    [SerializeField] private OnlineVersionChecker m_OnlineVersionChecker;

    // ###### SCRIPTABLE VARIABLES ######

    [Header("Scriptable Variables")]
    [SerializeField] private AnimationSpeedVariableList m_AnimationSpeedList = null;

    // ###### EVENTS ######
    [Header("Game events")]

    [SerializeField] private GameEvent SoundVolumeEvent = null;
    [SerializeField] private GameEvent SoundVolumeReleaseEvent = null;
    [SerializeField] private GameEvent MusicVolumeEvent = null;
    [SerializeField] private GameEvent MusicVolumeReleaseEvent = null;

    /// <summary>
    /// These event assets act as keys: GetBoolSettingValueByEvent compares an incoming event
    /// against each of them to choose which toggle setting to return.
    /// </summary>
    [SerializeField] private GameEvent DisableConfirmEvent = null;
    [SerializeField] private GameEvent AutomaticallyEndTurnEvent = null;
    [SerializeField] private GameEvent AutomaticallySwitchToCurrentPlayerEvent = null;
    [SerializeField] private GameEvent ShowOpponentEndTurnEvent = null;
    [SerializeField] private GameEvent EnablePlanetShiftEvent = null;

    [SerializeField] private GameEvent AnimationSpeedEvent = null;

    // ###### MANAGERS ######

    [Header("Managers")]

    [SerializeField] private GameManager GameManagerPrefab = null;
    [SerializeField] GameObject AmplitudeManagerPrefab = null;
    [SerializeField] private SaveGameManager SaveGamesManagerPrefab = null;

    #endregion

    /// <summary>
    /// Only targetFrameRate is applied, in Initialize, through Application.targetFrameRate.
    /// </summary>
    [Header("Other")]
    [SerializeField, Tooltip("Target FPS")] private int targetFrameRate = 60;
    [SerializeField, Tooltip("Target FPS on mobile platforms")] private int targetFrameRateMobile = 30;

    #region Other

    /// <summary>
    /// Null until LoadConfiguration runs inside OnAppInitializationDone; the static scalers, event
    /// callbacks and game-to-ignore methods all dereference it, so they must not run before that.
    /// </summary>
    public BaseConfiguration Configuration { get; private set; }

    public OnlineVersionChecker OnlineVersionChecker { get { return m_OnlineVersionChecker; } }
    public AnimationSpeedVariableList AnimationSpeedList { get { return m_AnimationSpeedList; } }

    /// <summary>
    /// Used both as the key passed to Load and as SaveFileName on a newly created configuration, so
    /// a configuration saved on first launch is the one found by the next Load.
    /// </summary>
    const string CONFIGURATION_FILE_NAME = "Configuration";

    #endregion


    #region Initialization

    /// <summary>
    /// Instantiates the manager prefabs that later steps reach through their Instance properties,
    /// such as SaveGameManager.Instance in LoadConfiguration, so this is meant to run before
    /// OnAppInitializationDone.
    /// </summary>
    public void Initialize()
    {
        Application.targetFrameRate = targetFrameRate;

        Instantiate(GameManagerPrefab);
        Instantiate(AmplitudeManagerPrefab);
        Instantiate(SaveGamesManagerPrefab);
    }

    public virtual void OnAppInitializationDone()
    {
        TM_AmplitudeManager.Instance.Initialize();

        // Must come before the language and volume steps below, since both read
        // Configuration.Settings.
        LoadConfiguration();

        ScreenManager.Instance.ShowScreen(EScreen.BackgroundScreen);

        // A stored language wins; on first run the setting is empty, so the current I2
        // Localization language is adopted and written back, and later launches take the first
        // branch.
        if (!string.IsNullOrEmpty(Configuration.Settings.Language))
        {
            LocalizationInterface.Language = Configuration.Settings.Language;
        }
        else
        {
            LocalizationInterface.Language = I2.Loc.LocalizationManager.CurrentLanguage;

            Configuration.Settings.Language = LocalizationInterface.Language;
            // Going through SaveGameConfiguration also saves the current game when a
            // SaveGameManager exists.
            SaveGameConfiguration();
        }

        // Applies the stored volumes at startup; later slider moves go through the same
        // AudioInterface call in the volume callbacks.
        AudioInterface.ChangeCategoryVolume("SFX", Configuration.Settings.SoundVolumePercentage);
        AudioInterface.ChangeCategoryVolume("Music", Configuration.Settings.MusicVolumePercentage);
    }

    #endregion

    /// <summary>
    /// Exceptions of other types are caught as well but not logged; Configuration then keeps its
    /// previous value, which is null on the first load, so a default configuration is created
    /// either way.
    /// </summary>
    private void LoadConfiguration()
    {
        try
        {
            Configuration = SaveManager.Instance.Load<BaseConfiguration>(CONFIGURATION_FILE_NAME);
        }
        catch (Exception e)
        {
            if (e is JsonSerializationException || e is JsonReaderException || e is InvalidCastException)
            {
                Configuration = null;
                Debug.LogErrorFormat("Configuration deserialization threw an error, Configuration will be reset.\r\nError: {0}", e);
            }
        }
        
        // Creation of the configuration file
        if (Configuration == null)
        {
            // A fresh configuration records the running version as StartVersionName and is saved
            // at once, so the file exists for the next launch.
            Configuration = new BaseConfiguration();
            Configuration.SaveFileName = CONFIGURATION_FILE_NAME;
            Configuration.StartVersionName = VersionManager.ApplicationVersionNumber.GetVersionStr();
            // Both branches call RebindScriptableVariables with the animation speed list before
            // anything reads AnimationSpeedFactor.
            Configuration.Settings.RebindScriptableVariables(m_AnimationSpeedList);
            SaveManager.Instance.Save(Configuration);
        }
        else
        {
            Configuration.Settings.RebindScriptableVariables(m_AnimationSpeedList);
        }

        // Initialized only after Configuration is set; the log line after it reads this manager's
        // GameSaveVersioning.
        SaveGameManager.Instance.Initialize();

        AsmoLogger.Info("ApplicationManager", $"Version => Game : {VersionManager.ApplicationVersionNumber.GetVersionStr()} -- Online : {OnlineVersion.OnlineApplicationVersion} -- Save : {SaveGameManager.Instance.GameSaveVersioning.CurrentSaveVersion}");
    }

    /// <summary>
    /// Each save is guarded by IsInstantiated, so this can be called while either manager is
    /// absent; every settings change therefore also triggers SaveCurrentGame when a save-game
    /// manager exists.
    /// </summary>
    public void SaveGameConfiguration(bool aCloudSaveProfile = false)
    {
        if (SaveManager.IsInstantiated)
        {
            SaveManager.Instance.Save(Configuration);
        }

        if (SaveGameManager.IsInstantiated)
        {
            SaveGameManager.Instance.SaveCurrentGame();
        }
    }

    #region Game to ignore

    /// <summary>
    /// Persists the configuration immediately after each addition.
    /// </summary>
    public void AddGameToIgnore(long aGameId)
    {
        Configuration.GameToIgnore.Add(aGameId);
        SaveManager.Instance.Save(Configuration);
    }

    /// <summary>
    /// Keeps only ids that also appear in aGameId, walking backwards so RemoveAt does not shift
    /// entries not yet visited; e.g. [5,7,9] with aGameId [7] removes 9 then 5, leaving [7], and
    /// saves once. Nothing is saved when nothing was removed.
    /// </summary>
    public void CleanGameToIgnore(List<long> aGameId)
    {
        bool needSave = false;
        for (int i = Configuration.GameToIgnore.Count - 1; i >= 0; i--)
        {
            if (!aGameId.Contains(Configuration.GameToIgnore[i]))
            {
                Configuration.GameToIgnore.RemoveAt(i);
                needSave = true;
            }
        }

        if (needSave)
        {
            SaveManager.Instance.Save(Configuration);
        }
    }

    #endregion


    #region Animation speed handling

    /// <summary>
    /// Affects the length of time a card spends on the
    /// board before going to the graveyard.
    /// 
    /// returns float.inf if animation speed preference
    /// is set to "skip"
    /// </summary>
    public static float CardExposureDurationScaler(float aInput)
    {
        // A speed below 1 counts as skip and yields infinite exposure; otherwise the duration is
        // divided by the speed, e.g. speed 2 turns 3 seconds into 1.5.
        if (ApplicationManager.Instance.Configuration.Settings.AnimationSpeedFactor.Value.speed < 1)
        {
            return float.PositiveInfinity;
        }
        return FeedbackDurationScaler(aInput);
    }

    /// <summary>
    /// Affects the length of a card action by altering 
    /// the feedback duration within the action event
    /// </summary>
    public static float FeedbackDurationScaler(float aInput)
    {
        // No guard here, so a speed below 1 lengthens the duration, e.g. 0.5 turns 1.0 into 2.0.
        return aInput / ApplicationManager.Instance.Configuration.Settings.AnimationSpeedFactor.Value.speed;
    }

    /// <summary>
    /// Affects the speed of the animator. Used for traveling particles.
    /// </summary>
    public static float FeedbackAnimatorScaler(float aInput)
    {
        // The inverse of FeedbackDurationScaler: speed 2 doubles the animator speed, which halves
        // the animation length and stays consistent with the scaled durations.
        return aInput * ApplicationManager.Instance.Configuration.Settings.AnimationSpeedFactor.Value.speed;
    }

    #endregion

    #region Events callbacks

    /// <summary>
    /// Returns -1 for a null event or any event other than the two volume events.
    /// </summary>
    public float GetFloatSettingValueByEvent(GameEvent aGameEvent)
    {
        if (aGameEvent != null)
        {
            if (aGameEvent == SoundVolumeEvent)
            {
                return Configuration.Settings.SoundVolumePercentage;
            }
            else if (aGameEvent == MusicVolumeEvent)
            {
                return Configuration.Settings.MusicVolumePercentage;
            }
        }

        return -1;
    }

    /// <summary>
    /// Returns false for a null or unmatched event, which looks the same to a caller as a setting
    /// that is off.
    /// </summary>
    public bool GetBoolSettingValueByEvent(GameEvent aGameEvent)
    {
        if (aGameEvent != null)
        {
            if (aGameEvent == DisableConfirmEvent)
            {
                return Configuration.Settings.DoDisableConfirmDialogs;
            }
            else if (aGameEvent == AutomaticallyEndTurnEvent)
            {
                return Configuration.Settings.DoAutomaticallyEndTurn;
            }
            else if (aGameEvent == AutomaticallySwitchToCurrentPlayerEvent)
            {
                return Configuration.Settings.DoAutomaticallySwitchToCurrentPlayer;
            }
            else if (aGameEvent == ShowOpponentEndTurnEvent)
            {
                return Configuration.Settings.DoShowOpponentEndTurn;
            }
            else if (aGameEvent == EnablePlanetShiftEvent)
            {
                return Configuration.Settings.DoEnablePlanetShift;
            }

        }

        return false;
    }

    /// <summary>
    /// Applies the volume to audio during the drag without touching Configuration or saving; the
    /// release handler stores the value.
    /// </summary>
    public void OnSoundVolumeChange(UnityEngine.Object aSender, UnityEngine.Object aArgs)
    {
        SliderSettingsChangedArgs sliderSettingsChangedArgs = aArgs as SliderSettingsChangedArgs;
        if (sliderSettingsChangedArgs == null)
        {
            Debug.LogError("Arguments sent were null or were unable to casted to SliderSettingsChangedArgs!");
            return;
        }

        AudioInterface.ChangeCategoryVolume("SFX", sliderSettingsChangedArgs.NewValue);
    }

    /// <summary>
    /// Only stores and saves the value; the audible change already came from OnSoundVolumeChange.
    /// </summary>
    public void OnSoundVolumeChangeWhenRelease(UnityEngine.Object aSender, UnityEngine.Object aArgs)
    {
        SliderSettingsChangedArgs sliderSettingsChangedArgs = aArgs as SliderSettingsChangedArgs;
        if (sliderSettingsChangedArgs == null)
        {
            Debug.LogError("Arguments sent were null or were unable to casted to SliderSettingsChangedArgs!");
            return;
        }

        Configuration.Settings.SoundVolumePercentage = sliderSettingsChangedArgs.NewValue;
        SaveGameConfiguration();
    }

    /// <summary>
    /// Same split as sound: live audio change here, storage on release below.
    /// </summary>
    public void OnMusicVolumeChange(UnityEngine.Object aSender, UnityEngine.Object aArgs)
    {
        SliderSettingsChangedArgs sliderSettingsChangedArgs = aArgs as SliderSettingsChangedArgs;
        if (sliderSettingsChangedArgs == null)
        {
            Debug.LogError("Arguments sent were null or were unable to casted to SliderSettingsChangedArgs!");
            return;
        }

        AudioInterface.ChangeCategoryVolume("Music", sliderSettingsChangedArgs.NewValue);
    }

    public void OnMusicVolumeChangeWhenRelease(UnityEngine.Object aSender, UnityEngine.Object aArgs)
    {
        SliderSettingsChangedArgs sliderSettingsChangedArgs = aArgs as SliderSettingsChangedArgs;
        if (sliderSettingsChangedArgs == null)
        {
            Debug.LogError("Arguments sent were null or were unable to casted to SliderSettingsChangedArgs!");
            return;
        }

        Configuration.Settings.MusicVolumePercentage = sliderSettingsChangedArgs.NewValue;
        SaveGameConfiguration();
    }

    /// <summary>
    /// Each toggle handler casts the args, logs and returns on a mismatch, otherwise writes one
    /// setting and saves the whole configuration.
    /// </summary>
    public void OnDisableConfirmChange(UnityEngine.Object aSender, UnityEngine.Object aArgs)
    {
        ToggleSettingsChangedArgs toggleSettingsChangedArgs = aArgs as ToggleSettingsChangedArgs;
        if (toggleSettingsChangedArgs == null)
        {
            Debug.LogError("Arguments sent were null or were unable to casted to ToggleSettingsChangedArgs!");
            return;
        }

        Configuration.Settings.DoDisableConfirmDialogs = toggleSettingsChangedArgs.NewValue;
        SaveGameConfiguration();
    }

    public void OnAutomaticallyEndTurnChange(UnityEngine.Object aSender, UnityEngine.Object aArgs)
    {
        ToggleSettingsChangedArgs toggleSettingsChangedArgs = aArgs as ToggleSettingsChangedArgs;
        if (toggleSettingsChangedArgs == null)
        {
            Debug.LogError("Arguments sent were null or were unable to casted to ToggleSettingsChangedArgs!");
            return;
        }

        Configuration.Settings.DoAutomaticallyEndTurn = toggleSettingsChangedArgs.NewValue;
        SaveGameConfiguration();
    }

    public void OnShowOpponentEndTurnPopupChange(UnityEngine.Object aSender, UnityEngine.Object aArgs)
    {
        ToggleSettingsChangedArgs toggleSettingsChangedArgs = aArgs as ToggleSettingsChangedArgs;
        if (toggleSettingsChangedArgs == null)
        {
            Debug.LogError("Arguments sent were null or were unable to casted to ToggleSettingsChangedArgs!");
            return;
        }

        Configuration.Settings.DoShowOpponentEndTurn = toggleSettingsChangedArgs.NewValue;
        SaveGameConfiguration();
    }
    public void OnAutomaticallySwitchToCurrentPlayerChange(UnityEngine.Object aSender, UnityEngine.Object aArgs)
    {
        ToggleSettingsChangedArgs toggleSettingsChangedArgs = aArgs as ToggleSettingsChangedArgs;
        if (toggleSettingsChangedArgs == null)
        {
            Debug.LogError("Arguments sent were null or were unable to casted to ToggleSettingsChangedArgs!");
            return;
        }

        Configuration.Settings.DoAutomaticallySwitchToCurrentPlayer = toggleSettingsChangedArgs.NewValue;
        SaveGameConfiguration();
    }

    public void OnEnablePlanetShiftChange(UnityEngine.Object aSender, UnityEngine.Object aArgs)
    {
        ToggleSettingsChangedArgs toggleSettingsChangedArgs = aArgs as ToggleSettingsChangedArgs;
        if (toggleSettingsChangedArgs == null)
        {
            Debug.LogError("Arguments sent were null or were unable to casted to ToggleSettingsChangedArgs!");
            return;
        }

        Configuration.Settings.DoEnablePlanetShift = toggleSettingsChangedArgs.NewValue;
        SaveGameConfiguration();
    }

    /// <summary>
    /// Replacing AnimationSpeedFactor changes what the static scalers return from then on, since
    /// they read Settings on every call.
    /// </summary>
    public void OnAnimationSpeedChange(UnityEngine.Object aSender, UnityEngine.Object aArgs)
    {
        AnimationSpeedSettingsChangedArgs animationSpeedChangedArgs = aArgs as AnimationSpeedSettingsChangedArgs;
        if (animationSpeedChangedArgs == null)
        {
            Debug.LogError("Arguments sent were null or were unable to casted to AnimationSpeedSettingsChangedArgs!");
            return;
        }

        Configuration.Settings.AnimationSpeedFactor = animationSpeedChangedArgs.NewValue;
        SaveGameConfiguration();
    }

    #endregion
}
