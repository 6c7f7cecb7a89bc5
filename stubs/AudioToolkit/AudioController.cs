// Stand-in for the Audio Toolkit plug-in's AudioController: the scene's controller holds the audio
// categories and items; its static calls start pooled AudioObjects for known items (an unknown item or
// a missing controller plays nothing and gives null), track the current music and ambience, pause,
// stop, mute and keep category and global volumes. No sound is produced.
using System.Collections.Generic;
using UnityEngine;

public class AudioController : MonoBehaviour
{
    public AudioCategory[] AudioCategories = new AudioCategory[0];

    private static AudioController s_Instance;
    private static readonly List<AudioObject> s_Pool = new List<AudioObject>();
    private static readonly Dictionary<string, float> s_CategoryVolumes = new Dictionary<string, float>();
    private static AudioObject s_Music;
    private static AudioObject s_Ambience;
    private static bool s_MusicEnabled = true;
    private static bool s_AmbienceEnabled = true;
    private static bool s_SoundMuted;
    private static float s_GlobalVolume = 1f;

    public static double systemTime { get { return Time.realtimeSinceStartup; } }

    private void Awake()
    {
        if (s_Instance == null) s_Instance = this;
    }

    private void OnDestroy()
    {
        if (s_Instance == this) s_Instance = null;
    }

    /// <summary>
    /// startTime is ignored by this stub and no clip sounds. In Audio Toolkit, startTime gives the
    /// position in the clip where playback begins.
    /// </summary>
    public static AudioObject Play(string audioID, float volume = 1f, float delay = 0f, float startTime = 0f)
    {
        return s_SoundMuted ? null : StartItem(audioID, volume, delay);
    }

    public static AudioObject PlayMusic(string audioID, float volume = 1f, float delay = 0f, float startTime = 0f)
    {
        if (!s_MusicEnabled) return null;
        StopMusic(0f);
        return s_Music = StartItem(audioID, volume, delay);
    }

    public static AudioObject PlayAmbienceSound(string audioID, float volume = 1f, float delay = 0f, float startTime = 0f)
    {
        if (!s_AmbienceEnabled) return null;
        StopAmbienceSound(0f);
        return s_Ambience = StartItem(audioID, volume, delay);
    }

    public static AudioObject GetCurrentMusic() { return Live(s_Music); }
    public static AudioObject GetCurrentAmbienceSound() { return Live(s_Ambience); }

    /// <summary>
    /// The fade lengths are ignored in this stub, so music and ambience stop at once, whereas Audio
    /// Toolkit fades them out over that many seconds.
    /// </summary>
    public static bool StopMusic(float fadeOut = 0f) { return StopCurrent(ref s_Music); }
    public static bool StopAmbienceSound(float fadeOut = 0f) { return StopCurrent(ref s_Ambience); }

    /// <summary>
    /// Fade times are ignored here too, so pausing and unpausing take effect at once, where Audio
    /// Toolkit fades the volume out or in.
    /// </summary>
    public static bool PauseMusic(float fadeOut = 0f) { return PauseCurrent(s_Music, true); }
    public static bool UnpauseMusic(float fadeIn = 0f) { return PauseCurrent(s_Music, false); }
    public static bool PauseAmbienceSound(float fadeOut = 0f) { return PauseCurrent(s_Ambience, true); }
    public static bool UnpauseAmbienceSound(float fadeIn = 0f) { return PauseCurrent(s_Ambience, false); }

    public static bool IsMusicPaused() { return Live(s_Music) != null && s_Music.IsPaused(true); }
    public static bool IsAmbienceSoundPaused() { return Live(s_Ambience) != null && s_Ambience.IsPaused(true); }

    public static void PauseAll(float fadeOut = 0f)
    {
        foreach (AudioObject audioObject in GetPlayingAudioObjects(null, false)) audioObject.Pause(fadeOut);
    }

    public static void UnpauseAll(float fadeIn = 0f)
    {
        foreach (AudioObject audioObject in GetPlayingAudioObjects(null, true)) audioObject.Unpause(fadeIn);
    }

    /// <summary>The playing objects of that item (every item for null), the paused ones too if asked.</summary>
    public static List<AudioObject> GetPlayingAudioObjects(string audioID, bool includePausedAudio)
    {
        return s_Pool.FindAll(o => o != null && o.gameObject.activeSelf && (audioID == null || o.audioID == audioID) && (o.IsPlaying() || (includePausedAudio && o.IsPaused(true))));
    }

    public static void Stop(string audioID, float fadeOutLength = -1f)
    {
        foreach (AudioObject audioObject in GetPlayingAudioObjects(audioID, true)) audioObject.Stop(fadeOutLength);
    }

    public static bool IsPlaying(string audioID) { return GetPlayingAudioObjects(audioID, false).Count > 0; }

    public static void EnableMusic(bool enable)
    {
        s_MusicEnabled = enable;
        if (!enable) StopMusic(0f);
    }

    public static void EnableAmbienceSound(bool enable)
    {
        s_AmbienceEnabled = enable;
        if (!enable) StopAmbienceSound(0f);
    }

    public static void MuteSound(bool mute) { s_SoundMuted = mute; }

    public static void SetCategoryVolume(string name, float volume) { s_CategoryVolumes[name] = volume; }

    public static float GetCategoryVolume(string name)
    {
        if (s_CategoryVolumes.TryGetValue(name, out float volume)) return volume;
        AudioCategory category = s_Instance == null ? null : System.Array.Find(s_Instance.AudioCategories, c => c.Name == name);
        return category != null ? category.Volume : 0f;
    }

    public static void SetGlobalVolume(float volume) { s_GlobalVolume = volume; }
    public static float GetGlobalVolume() { return s_GlobalVolume; }

    private static AudioObject StartItem(string audioID, float volume, float delay)
    {
        if (s_Instance == null) return null;
        s_Pool.RemoveAll(o => o == null);
        foreach (AudioCategory category in s_Instance.AudioCategories)
        {
            AudioItem item = System.Array.Find(category.AudioItems, i => i.Name == audioID);
            if (item == null) continue;
            AudioObject audioObject = s_Pool.Find(o => o != null && !o.gameObject.activeSelf);
            if (audioObject == null)
            {
                GameObject host = new GameObject("AudioObject");
                host.transform.SetParent(s_Instance.transform, false);
                audioObject = host.AddComponent<AudioObject>();
                s_Pool.Add(audioObject);
            }
            audioObject.gameObject.SetActive(true);
            audioObject.Setup(audioID, item, volume);
            audioObject.Play(delay);
            return audioObject;
        }
        return null;
    }

    private static AudioObject Live(AudioObject aAudioObject)
    {
        return aAudioObject != null && aAudioObject.gameObject.activeSelf && (aAudioObject.IsPlaying() || aAudioObject.IsPaused(true)) ? aAudioObject : null;
    }

    private static bool StopCurrent(ref AudioObject aCurrent)
    {
        AudioObject current = Live(aCurrent);
        aCurrent = null;
        if (current == null) return false;
        current.Stop();
        return true;
    }

    private static bool PauseCurrent(AudioObject aCurrent, bool aPause)
    {
        AudioObject current = Live(aCurrent);
        if (current == null || current.IsPaused(true) == aPause) return false;
        if (aPause) current.Pause(); else current.Unpause();
        return true;
    }
}
