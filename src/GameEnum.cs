/*
 * Serializable data types saved as the app configuration. BaseConfiguration extends BaseSave and
 * groups the online filters and parameters, local game saves, achievement progress,
 * ApplicationSettings and UserData. Every list and nested object starts non-null.
 * ApplicationSettings also turns its animation speed variable into skip decisions, and
 * UserGameData turns a color order into one preferred color.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using UnityEngine;
using LorvaTor.SaveModule;
using LorvaTor.Variables;

[Serializable]
public class BaseConfiguration : BaseSave
{
    public string BaseProfileName;
    public string DeviceId;

    public int LocalGamesCount = 0;
    public OnlineGameParameters OnlineFilter = new OnlineGameParameters();
    public OnlineGameParameters OnlineGameParameters = new OnlineGameParameters();
    public ApplicationSettings Settings = new ApplicationSettings();
    public List<LocalGameSave> LocalGames = new List<LocalGameSave>();
    public List<long> GameToIgnore = new List<long>();
    public List<AchievementProgression> AchievementProgression = new List<AchievementProgression>();
    public UserData UserData = new UserData();

    public string StartVersionName = "";
}

[Serializable]
public class ApplicationSettings
{
    public bool NotificationsOn = false;
    public int BootCount = 0;
    public int TotalGamesPlayed = 0;
    /// <summary>
    /// Unlike the other settings, this field has no explicit initial value.
    /// </summary>
    public int LastRateCheck;
    public bool HasRated = false;
    public bool TutorialDone = false;
    public bool PreludeDone = false;
    public bool HellasDone = false;
    public bool ElysiumDone = false;

    public bool DoDisableConfirmDialogs = false;
    public bool DoAutomaticallyEndTurn = false;
    public bool DoShowOpponentEndTurn = false;
    public AnimationSpeedVariable AnimationSpeedFactor;
    public float MusicVolumePercentage = 1f;
    public float SoundVolumePercentage = 1f;
    public string Language = "";
    public bool DoAutomaticallySwitchToCurrentPlayer = true;
    public bool DoEnablePlanetShift = true;

    [Serializable]
    public enum EAnimationSkipType
    {
        None,
        Mine,
        All
    }

    /// <summary>
    /// Points AnimationSpeedFactor at the entry of the given list that has the same name, so it
    /// refers to an object from that list. A null field or an unmatched name falls back to the
    /// first entry, index 0.
    /// </summary>
    public void RebindScriptableVariables(AnimationSpeedVariableList aAnimationSpeedList)
    {
        if (AnimationSpeedFactor == null)
        {
            AnimationSpeedFactor = aAnimationSpeedList[0];
        }
        else
        {
            AnimationSpeedVariable animationSpeedVariable = aAnimationSpeedList.List.Find(animSpeed => animSpeed.name == AnimationSpeedFactor.name);
            AnimationSpeedFactor = animationSpeedVariable ?? aAnimationSpeedList[0];
        }
    }

    /// <summary>
    /// Throws if AnimationSpeedFactor is null, so RebindScriptableVariables has to run first. All
    /// skips for every player, while Mine skips only when isOppponent is false, e.g. Mine with
    /// isOppponent false returns true.
    /// </summary>
    public bool ShouldSkipAnimation(bool isOppponent)
    {
        if (AnimationSpeedFactor.Value.skip == EAnimationSkipType.All )
        {
            return true;
        }
        return AnimationSpeedFactor.Value.skip == EAnimationSkipType.Mine && !isOppponent;
    }
}

[Serializable]
public class UserGameData
{
    [JsonProperty]
    public EPlayerColor[] ColorOrderPreference;
    [JsonProperty]
    public bool RandomColor = true;

    /// <summary>
    /// Returns None when random is chosen or when the order is null or empty; otherwise returns the
    /// first color of the order.
    /// </summary>
    public EPlayerColor GetPreferredColor()
    {
        if (ColorOrderPreference == null || RandomColor || ColorOrderPreference.Length == 0)
        {
            return EPlayerColor.None;
        }
        return ColorOrderPreference[0];
    }
}

[Serializable]
public class UserData
{
    // Donations
    public bool FullAwardsElysium = false;
    public bool FullAwardsHellas = false;
    public bool FullMilestonesElysium = false;
    public bool FullMilestonesHellas = false;
    public bool HellasSoloWin = false;
    public bool ElysiumSoloWin = false;
    public bool IsTutorialComplete = false;

    public float TotalTimeInApp = 0f;
    public float TotalTimeInGame = 0f;

    /// <summary>
    /// default makes these the enum's zero value and 0.
    /// </summary>
    public ESortingMethod CardSortingMethod = default;
    public ESortingMethod PlayedCardSortingMethod = default;
    public int CardSortingModifier = default;
    public int PlayedCardSortingModifier = default;

    public List<EGridTileType> UsedTileTypes = new List<EGridTileType>();
    public List<string> PreludeCardsPlayed = new List<string>();
}
