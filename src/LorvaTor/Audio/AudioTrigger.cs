/*
 * Plays a configured audio id when a UI Button on the same object is clicked. Start attaches
 * TriggerSound to the button at run time, and TriggerSound routes the id by category to
 * AudioInterface as a sound, music or ambience.
 */
using Object = UnityEngine.Object;

using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

namespace LorvaTor.Audio
{
	public class AudioTrigger : MonoBehaviour
	{
        /// <summary>
        /// Selects which AudioInterface channel TriggerSound uses for AudioID.
        /// </summary>
        public enum EAudioType
        {
            Sound,
            Music,
            Ambience

        }

        [SerializeField] private EAudioType SoundCategory;

        [SerializeField] private string AudioID;

        /// <summary>
        /// Read only for Music and Ambience; PlaySound ignores it.
        /// </summary>
        [SerializeField]
        private bool StopPreviousSound = true;

        public void Start()
        {
            Button button = GetComponent<Button>();
            if (button != null)
            {
                int persistentEventCount = button.onClick.GetPersistentEventCount();
                for (int i = 0; i < persistentEventCount; ++i)
                {
                    // The check matches only the method name, not the target object. A listener
                    // bound in the inspector to TriggerSound already plays on click, so adding
                    // another would play the audio twice per click.
                    if (button.onClick.GetPersistentMethodName(i).Equals("TriggerSound"))
                    {
                        return;
                    }
                }

                button.onClick.AddListener(TriggerSound);
            }
        }

        private void TriggerSound()
        {
            // A null or empty id makes a click do nothing.
            if (string.IsNullOrEmpty(AudioID))
            {
                return;
            }

            switch (SoundCategory)
            {
                case EAudioType.Sound:
                    PlaySound();
                    break;
                case EAudioType.Music:
					PlayMusic();  
					break;
                case EAudioType.Ambience:
					PlayAmbience();
					break;
            }
        }

        private void PlaySound()
        {
            AudioInterface.PlaySound(AudioID);
        }

        private void PlayMusic()
        {
            // Only a track with this same id is stopped, so it restarts from the beginning. A
            // different track is left to AudioController.PlayMusic.
            if (AudioInterface.IsMusicPlaying(AudioID) && StopPreviousSound)
            {
                AudioInterface.StopMusic();
            }

            AudioInterface.PlayMusic(AudioID);
        }

        private void PlayAmbience()
        {
            if (AudioInterface.IsAmbiencePlaying(AudioID) && StopPreviousSound)
            {
                // Stops with no fade-out before the same ambience id is started again.
                AudioInterface.StopAmbience(0f);
            }

            AudioInterface.PlayAmbience(AudioID);
        }
    }
}
