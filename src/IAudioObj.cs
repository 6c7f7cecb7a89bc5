using System;

using UnityEngine;

/// <summary>
/// An audio obj could be on derived from Unity Sound class or from other unity event like button, tween etc.
/// </summary>
public interface IAudioObj
{
	/// <summary>
	/// Notify when a sound is completely finished playing
	/// </summary>
	event Action<IAudioObj> CompletelyPlayed;

	/// <summary>
	/// Get or set volume
	/// </summary>
	float Volume { get; set; }

	/// <summary>
	/// Retrieve the audio IDs
	/// </summary>
	string AudioID { get; }

	/// <summary>
	/// Has a valid Object in the game
	/// </summary>
	bool IsValid { get; }

	/// <summary>
	/// Play the audio regardless of its state but use it properly
	/// </summary>
	/// <param name="aDelay">Simple forwarding of Unity Audio API. Set to 0 if unsure</param>
	void Play(float aDelay = 0);

	/// <summary>
	/// Stop the audio and mark it as being able to unregistering
	/// </summary>
	void Stop();

	/// <summary>
	/// Stop the audio with fade-out effect and mark it as being able to unregister
	/// </summary>
	/// <param name="aFadeOutLength"></param>
	void Stop(float aFadeOutLength);

	/// <summary>
	/// Stop the audio with fade-out effect and start from a precise time within the fade-out
	/// </summary>
	/// <param name="aFadeOutLength"></param>
	/// <param name="aStartToFadeTime"></param>
	void Stop(float aFadeOutLength, float aStartToFadeTime);

	/// <summary>
	/// Pause the audio but it may still be registered &amp; can be resumed
	/// </summary>
	void Pause();

	/// <summary>
	/// Softer pause which occur with fade-out
	/// </summary>
	/// <param name="aFadeOutTime"></param>
	void Pause(float aFadeOutTime);

	/// <summary>
	/// Resume a paused audio but doesn't start if its play
	/// </summary>
	/// <remarks>
	/// Use Play function for the later case
	/// </remarks>
	/// <param name="aFadeInTime"></param>
	void Resume(float aFadeInTime);

	/// <summary>
	/// Check if the audio is paused
	/// </summary>
	/// <returns>Paused</returns>
	bool IsPaused();

	/// <summary>
	/// Check if the looping section is going
	/// </summary>
	/// <returns>Looping Audio</returns>
	bool IsLooping();

	/// <summary>
	/// Check if the current audio is scheduled to play
	/// </summary>
	/// <returns>Scheduled to play</returns>
	bool IsWaitingToPlay();

	/// <summary>
	/// Ask to Unity Audio for the time remaining from the current sample
	/// </summary>
	/// <returns>Time remaining from the current sample</returns>
	float GetRemainingPlayTime();

	/// <summary>
	/// Check whether the audio object is still playing
	/// </summary>
	/// <returns>The audio may still be heard</returns>
	bool IsPlaying();
}
