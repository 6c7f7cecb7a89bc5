// Stand-in for the Audio Toolkit plug-in's AudioObject: one pooled playing instance of an audio item. It
// plays nothing; it keeps its state (volume, paused, start time) and, once its item's length has passed
// (a looping item never ends), calls completelyPlayedDelegate and goes back to the pool.
using UnityEngine;

public class AudioObject : MonoBehaviour
{
    public delegate void AudioEventDelegate(AudioObject audioObject);

    public AudioEventDelegate completelyPlayedDelegate;
    public string audioID { get; private set; }
    public AudioItem audioItem { get; private set; }
    public AudioSubItem subItem { get; private set; }
    public float volume { get; set; }
    public double startedPlayingAtTime { get; private set; }
    private bool m_Playing;
    private bool m_Paused;
    private double m_PausedAt;

    public float timeUntilEnd
    {
        get
        {
            double elapsed = (m_Paused ? m_PausedAt : AudioController.systemTime) - startedPlayingAtTime;
            return Mathf.Max(0f, (subItem != null ? subItem.ClipLength : 0f) - (float)System.Math.Max(elapsed, 0));
        }
    }

    internal void Setup(string aAudioId, AudioItem aItem, float aVolume)
    {
        audioID = aAudioId;
        audioItem = aItem;
        subItem = aItem.subItems.Length > 0 ? aItem.subItems[0] : null;
        volume = aVolume;
        completelyPlayedDelegate = null;
        m_Paused = false;
    }

    public void Play(float delay = 0f)
    {
        startedPlayingAtTime = AudioController.systemTime + delay;
        m_Playing = true;
        m_Paused = false;
    }

    public void Stop() { Finish(false); }
    /// <summary>
    /// Both fade overloads stop the object at once and ignore their fade arguments, whereas Audio
    /// Toolkit's AudioObject fades the sound out first.
    /// </summary>
    public void Stop(float fadeOutLength) { Finish(false); }
    public void Stop(float fadeOutLength, float startToFadeTime) { Finish(false); }

    public void Pause() { Pause(0f); }

    /// <summary>
    /// fadeOutTime is ignored and the pause is immediate, unlike Audio Toolkit, which fades out
    /// before pausing.
    /// </summary>
    public void Pause(float fadeOutTime)
    {
        if (!m_Playing || m_Paused) return;
        m_Paused = true;
        m_PausedAt = AudioController.systemTime;
    }

    public void Unpause(float fadeInTime = 0f)
    {
        if (!m_Paused) return;
        m_Paused = false;
        startedPlayingAtTime += AudioController.systemTime - m_PausedAt;
    }

    public bool IsPaused(bool returnTrueIfStillFadingOut = true) { return m_Paused; }

    public bool IsPlaying() { return m_Playing && !m_Paused; }

    private void Update()
    {
        bool looping = audioItem != null && (audioItem.Loop == AudioItem.LoopMode.LoopSubitem || (audioItem.Loop == AudioItem.LoopMode.LoopSequence && audioItem.loopSequenceCount == 0));
        if (m_Playing && !m_Paused && !looping && AudioController.systemTime >= startedPlayingAtTime && timeUntilEnd <= 0f)
            Finish(true);
    }

    private void Finish(bool aCompletelyPlayed)
    {
        if (!m_Playing) return;
        m_Playing = false;
        m_Paused = false;
        if (aCompletelyPlayed) completelyPlayedDelegate?.Invoke(this);
        gameObject.SetActive(false);
    }
}
