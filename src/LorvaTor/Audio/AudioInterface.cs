using Object = UnityEngine.Object;

namespace LorvaTor.Audio
{
    using UnityEngine;
    using System;
    using System.Collections.Generic;

    /// <summary>
    /// Audio Interface
    /// Unified Interface for the Sound System. All scripts should use
    /// this class to access and use the sound system.
    /// </summary>
    public static class AudioInterface
    {
        #region public properties
        /// <summary>
        /// Set only by PauseAllAudio and ResumeAllAudio, so pausing music, ambience or single
        /// sounds through the other methods leaves it unchanged.
        /// </summary>
        public static bool IsAudioPaused { get; private set; }
        #endregion

        #region Public methods

        /// <summary>
        /// Resume playing all sound items 
        /// </summary>
        public static void ResumeAllAudio(float aFadeIn = 0f)
        {
            AudioController.UnpauseAll(aFadeIn);
            // The flag is cleared after the controller call, so it tracks the last request, not
            // whether anything was actually paused.
            IsAudioPaused = false;
        }

        /// <summary>
        /// Pause playing all sound items. Pause is independent on update cycles
        /// </summary>
        public static void PauseAllAudio(float aFadeOut = 0f)
        {
            AudioController.PauseAll(aFadeOut);
            IsAudioPaused = true;
        }

        /// <summary>
        /// Play background music 
        /// </summary>
        /// <param name="aVolume">audio source main volume</param>
        /// <param name="aDelay">delay before playing</param>
        public static IAudioObj PlayMusic(string aAudioId, float aVolume = 1f, float aDelay = 0f, float aStartTime = 0f)
        {
            // A null result from the controller is passed on as null, so callers must check before
            // using the handle.
            AudioObject audioObject = AudioController.PlayMusic(aAudioId, aVolume, aDelay, aStartTime);

            if (audioObject == null)
            {
                return null;
            }

            return AudioObj.Create(audioObject);
        }

        public static bool IsMusicPlaying()
        {
            return AudioController.GetCurrentMusic() != null;
        }

        public static bool IsMusicPlaying(string aMusicID)
        {
            // The current music is fetched twice; a paused track still counts as playing here,
            // unlike IsAmbiencePlaying.
            return AudioController.GetCurrentMusic() != null && AudioController.GetCurrentMusic().audioID.Equals(aMusicID);
        }
        	
        /// <summary>
        /// Stop playing the background music
        /// </summary>

        public static void StopMusic(float aFadeOut = 0f)
        {
           // StopMusic reports false when nothing is playing; only a warning is logged and no
           // exception is raised.
           if(!AudioController.StopMusic(aFadeOut))
            {
                Debug.LogWarning("Stop Music was called but no music was playing");
            }
            
        }

        /// <summary>
        /// Resumes the currently paused background music
        /// </summary>
        /// <param name="fadeIn">fade-in time to unpause music</param>
        public static void ResumeMusic(float fadeIn = 0f)
        {

            if(!AudioController.UnpauseMusic(fadeIn))
            {
                Debug.LogWarning("Resume Music was called but no music was paused");
            }
           
        }

        /// <summary>
        /// Pauses music sound item
        /// </summary>
        /// <param name="fadeOut">fade-out time to starte pausing music</param>
        public static void PauseMusic(float fadeOut = 0f)
        {
            if (!AudioController.PauseMusic(fadeOut))
            {
                // This warning text mentions resuming although it is logged from PauseMusic.
                Debug.LogWarning("Resume Music was called but no music was paused");
            }
        }

        /// <summary>
        /// Is Music paused or currently playing a pausing transition
        /// </summary>
        public static bool IsMusicPaused()
        {
            return AudioController.IsMusicPaused();
        }

        /// <summary>
        /// Play an ambience sound file
        /// </summary>
        /// <param name="audioID">audioID</param>
        /// <param name="volume">master volume to be played with</param>
        /// <param name="delay">play delay</param>
        public static IAudioObj PlayAmbience(string audioID, float volume = 1f, float delay = 0f, float startTime = 0f)
        {
            AudioObject audioObject = AudioController.PlayAmbienceSound(audioID, volume, delay, startTime);

            if (audioObject == null)
            {
                return null;
            }

            return AudioObj.Create(audioObject);
        }

        public static void StopAmbience(float fadeOut)
        {
            if(!AudioController.StopAmbienceSound(fadeOut))
            {
                Debug.LogWarning("Stop Ambience was called but no ambience sound was playing");
            }
        }
        /// <summary>
        /// Resumes the currently paused ambience sound
        /// </summary>
        /// <param name="fadeIn">fade-in time to unpause ambience sound</param>
        public static void ResumeAmbience(float fadeIn = 0f)
        {

            if(!AudioController.UnpauseAmbienceSound(fadeIn))
            {
                Debug.LogWarning("Resume Ambience was called but no ambience sound was paused");
            }
           
        }

        /// <summary>
        /// Pauses all playing ambience sounds
        /// </summary>
        /// <param name="fadeOut">fade-out time to starte pausing ambience sound</param>
        public static void PauseAmbience(float fadeOut = 0f)
        {
            if (! AudioController.PauseAmbienceSound(fadeOut))
            {
                Debug.LogWarning("Resume Ambience was called but no ambience sound was paused");
            }          
        }


        /// <summary>
        /// Is Ambience paused or currently playing a pausing transition
        /// </summary>
        public static bool IsAmbiencePaused()
        {
            return AudioController.IsAmbienceSoundPaused();
        }

        public static bool IsAmbiencePlaying()
        {
            AudioObject currentAmbienceSound = AudioController.GetCurrentAmbienceSound();
            if ( currentAmbienceSound == null)
            {
                return false;
            }

            // A paused ambience track counts as not playing, which differs from IsMusicPlaying.
            return ! currentAmbienceSound.IsPaused(true);        
        }

        public static bool IsAmbiencePlaying(string aAmbianceID)
        {
            AudioObject currentAmbienceSound = AudioController.GetCurrentAmbienceSound();
            return currentAmbienceSound != null && !currentAmbienceSound.IsPaused(true) && currentAmbienceSound.audioID.Equals(aAmbianceID);
        }

        public static IAudioObj PlaySound(string aAudioID, float aVolume = 1f, float aDelay = 0f, float aStartTime = 0f, Action<IAudioObj> aCompletelyPlayedCallback = null)
        {
            AudioObject audioObject = AudioController.Play(aAudioID, aVolume, aDelay, aStartTime);

            if (audioObject == null)
            {
                return null;
            }

            // Create returns null only for a null argument, and that case has already returned
            // above.
            AudioObj audio = AudioObj.Create(audioObject);
            // The callback is attached only after Create, which always resets CompletelyPlayed, so
            // a caller's handler is never wiped by reuse of the wrapper.
            if(audio != null 
                && aCompletelyPlayedCallback != null)
            {
                audio.CompletelyPlayed += aCompletelyPlayedCallback;
            }

            return audio;
        }

        /// <summary>
        /// Pause a given sound item
        /// </summary>
        /// <param name="aAudioId">audio Id</param>
        public static void PauseSound(string aAudioId)
        {
            // The flag passed is false here and true in ResumeSound, so the two methods may see
            // different sets of objects.
            List<AudioObject> playingAudioObjects = AudioController.GetPlayingAudioObjects(aAudioId, false);
            for(int i= 0 ; i < playingAudioObjects.Count; i ++)
            {
                playingAudioObjects[i].Pause();
            }
        }


        /// <summary>
        /// Resume a given sound item (if pasued)
        /// </summary>
        /// <param name="aAudioId">audio Id</param>
        public static void ResumeSound(string aAudioId)
        {
            List<AudioObject> playingAudioObjects = AudioController.GetPlayingAudioObjects(aAudioId, true);
            for(int i= 0 ; i < playingAudioObjects.Count; i ++)
            {
                // Only paused objects are unpaused, so calling this on sounds that are already
                // playing has no effect.
                if( playingAudioObjects[i].IsPaused(true)) 
                {
                    playingAudioObjects[i].Unpause();
                }
            }
        }
        
        /// <summary>
        /// Stop playing a sound item
        /// </summary>
        /// <param name="audioID">audio Id</param>
        public static void StopSound(string audioID, float fadeOutLength = -1)
        {
            // The default of -1 is passed through unchanged to the controller.
            AudioController.Stop(audioID, fadeOutLength);
        }

        ///<summary>
        ///checks if the given sound item is playing
        ///</summary>
        public static bool IsPlaying(string audioID)
        {
            return AudioController.IsPlaying(audioID);
        }

        /// <summary>
        /// Enable playing music
        /// </summary>
        public static void EnableMusic()
        {
            AudioController.EnableMusic(true);
        }

        /// <summary>
        /// Disable playing music
        /// </summary>
        public static void DisableMusic()
        {
            AudioController.EnableMusic(false);
        }

        /// <summary>
        /// Enable playing an ambience sound
        /// </summary>
        public static void EnableAmbience()
        {
            AudioController.EnableAmbienceSound(true);
        }

        /// <summary>
        /// Disable playing ambience sound
        /// </summary>
        public static void DisableAmbience()
        {
            AudioController.EnableAmbienceSound(false);
        }

        /// <summary>
        /// Mutes playing sound effects 
        /// </summary>
        public static void MuteSounds()
        {
            AudioController.MuteSound(true);
        }



        /// <summary>
        /// Unmute the sound effects
        /// </summary>
        public static void UnmuteSounds()
        {
            AudioController.MuteSound(false);
        }


        

        /// <summary>
        /// Change the volume of all sound items with the specified item ID
        /// </summary>
        public static void ChangePlayingItemVolume(string aAudioFileName, float aVolume, int aSubItemID = -1)
        {
            // The volume is clamped to 0..1 before use, for example 1.4 becomes 1 and -0.2 becomes
            // 0.
            float volume = AdjustingVolume(aVolume);

            // A sub-item ID of -1 means every playing instance is changed, whatever its sub-item.
            bool allSubItems = aSubItemID == -1;

            List<AudioObject> playingAudioObjects = AudioController.GetPlayingAudioObjects(aAudioFileName, false);
            for (int i = 0; i < playingAudioObjects.Count; ++i)
            {
                if (allSubItems || playingAudioObjects[i].subItem._subItemID == aSubItemID)
                {
                    playingAudioObjects[i].volume = volume;
                }
            }
        } 

        /// <summary>
        /// Change the volume scale for a certain category
        /// </summary>
        /// <param name="aName">the name of the category</param>
        /// <param name="aVolume">the volume scalar (0-1)  </param>
        public static void ChangeCategoryVolume(string aName, float aVolume)
        {
            AudioController.SetCategoryVolume(aName, aVolume);
        }

        /// <summary>
        /// Access to category volume settings
        /// </summary>
        /// <param name="aName">the name of the category</param>
        public static float GetCategoryVolume(string aName)
        {
            return AudioController.GetCategoryVolume(aName);
        }

        /// <summary>
        /// Set global volume for all audio categories 
        /// </summary>
        /// <param name="aVolume">the volume scalar (0-1)  </param>
        public static void ChangeGlobalVolume(float aVolume)
        {
            AudioController.SetGlobalVolume(aVolume);
        }

        public static float GetGlobalVolume()
        {
            return AudioController.GetGlobalVolume();
        }

        /// <summary>
        /// Clamps to the range 0..1; a value inside the range is returned as is.
        /// </summary>
        private static float AdjustingVolume(float aVolume)
        {
            if( aVolume < 0)
            {
                return 0;
            }
            if( aVolume > 1)
            {
                return 1f;
            }
            else return aVolume;
        }


        /// <summary>
        /// The wrapper is a component on the pooled object's GameObject; each play gets a new one
        /// and the wrapper of an earlier play is invalidated and removed.
        /// </summary>
        private class AudioObj : MonoBehaviour, IAudioObj
        {
            #region IAudioObj
            public event Action<IAudioObj> CompletelyPlayed;

            public static AudioObj Create(AudioObject aObj)
            {
                if (aObj == null)
                {
                    return null;
                }

                // Wrappers from an earlier use of the pooled object are invalidated and removed.
                AudioObj[] previous = aObj.gameObject.GetComponents<AudioObj>();
                for (int i = 0; i < previous.Length; i++)
                {
                    previous[i].m_AudioObject = null;
                    Destroy(previous[i]);
                }
                AudioObj audioObj = aObj.gameObject.AddComponent<AudioObj>();

                audioObj.m_AudioObject = aObj;
                audioObj.m_AudioId = aObj.audioID;
                // The new wrapper starts with no handlers.
                audioObj.CompletelyPlayed = null;
                // This assignment replaces any completion delegate the object held before.
                aObj.completelyPlayedDelegate = audioObj.OnSoundCompleted;

                return audioObj;
            }

            /// <summary>
            /// The ID is captured at creation so IsValid can detect when the pooled object has been
            /// reassigned to another sound.
            /// </summary>
            private string m_AudioId;
            /// <summary>
            /// This reads the live object, not m_AudioId, and throws once the handle has been
            /// invalidated by IsValid.
            /// </summary>
            public string AudioID { get { return m_AudioObject.audioID; } }

            private AudioObject m_AudioObject;

            /// <summary>
            /// Once the check fails the reference is cleared, so the handle stays invalid for good;
            /// the other members do not check it and will throw.
            /// </summary>
            public bool IsValid
            {
                get
                {
                    if (m_AudioObject != null)
                    {
                        if (!m_AudioObject.gameObject.activeSelf || m_AudioObject.audioID != m_AudioId)
                        {
                            // This object is already recycled by another object, I have be invalid
                            m_AudioObject = null;
                        }
                    }

                    return m_AudioObject != null;
                }
            }

            public float Volume
            {
                get { return m_AudioObject.volume; }
                set { m_AudioObject.volume = value; }
            }

            public void Play(float aDelay = 0)
            {
                m_AudioObject.Play(aDelay);
            }

            public void Stop()
            {
                m_AudioObject.Stop();
            }
            public void Stop(float aFadeOutLength)
            {
                m_AudioObject.Stop(aFadeOutLength);
            }

            public void Stop(float aFadeOutLength, float aStartToFadeTime)
            {
                m_AudioObject.Stop(aFadeOutLength, aStartToFadeTime);
            }

            public void Pause()
            {
               m_AudioObject.Pause();
            }

            public void Pause(float aFadeOutTime)
            {
                m_AudioObject.Pause(aFadeOutTime);
            }

            public void Resume(float aFadeInTime)
            {
                m_AudioObject.Unpause(aFadeInTime);

            }

            public bool IsPaused()
            {
                return m_AudioObject.IsPaused(true);
            }

            /// <summary>
            /// LoopSubitem always loops and NoLoop never does. For the remaining modes it loops
            /// only when loopSequenceCount is 0, which is treated as endless.
            /// </summary>
            public bool IsLooping()
            {
                AudioItem.LoopMode loop = m_AudioObject.audioItem.Loop;
                if (loop == AudioItem.LoopMode.LoopSubitem)
                {
                    return true;
                }
                else if (loop == AudioItem.LoopMode.NoLoop)
                {
                    return false;
                }
                else
                {
                    if (m_AudioObject.audioItem.loopSequenceCount == 0)
                    {
                        return true;
                    }

                    return false;
                }
            }

            public bool IsWaitingToPlay()
            {
                // A start time still in the future means a play delay has not yet run out.
                return m_AudioObject.startedPlayingAtTime - AudioController.systemTime > 0;
            }

            public float GetRemainingPlayTime()
            {
                // Any delay still pending is added, for example 2 s of delay and 5 s of clip gives
                // 7. A past start time is clamped to 0 so it does not reduce the total.
                double delayDuration = Math.Max(m_AudioObject.startedPlayingAtTime - AudioController.systemTime, 0);
                return m_AudioObject.timeUntilEnd + (float)delayDuration;
            }

            public bool IsPlaying()
            {
                return m_AudioObject.IsPlaying();
            }
            #endregion

            private void OnSoundCompleted(AudioObject aCompleted)
            {
                if(CompletelyPlayed != null 
                    && CompletelyPlayed != null)
                {
                    CompletelyPlayed(this);
                }
                // The delegate is unhooked after the first completion, so the callback fires at
                // most once per Create.
                m_AudioObject.completelyPlayedDelegate -= OnSoundCompleted;
            }
        }
        #endregion

    }
}
