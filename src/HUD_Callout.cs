using LorvaTor;
using LorvaTor.Audio;
using System;
using System.Collections;
using System.Collections.Generic;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Shows one banner at a time; further calls wait in a FIFO queue and every callback is invoked
/// once.
/// </summary>
public class HUD_Callout : MonoBehaviour {
	[SerializeField] private float CenteredAnchorY = 0.5f;
	[SerializeField] private float TopAnchorY = 0.85f;
	[SerializeField] RectTransform CalloutLineContainer = null;
	[SerializeField] HUD_CalloutLine CalloutLinePrefab = null;
	[SerializeField] int MaxCharactersPerLine = 40;
	[SerializeField] float FadeSpeed = 0.25f;

	private List<HUD_CalloutLine> m_Lines = new List<HUD_CalloutLine>();

	private CalloutInfo m_CalloutBeingHandled = null;
	private Queue<CalloutInfo> m_PendingCallouts = new Queue<CalloutInfo>();
	public bool Showing = false;

	private class CalloutInfo {
		public string Message = "";
		public bool IsCentered = false;
		public float Duration = -1 ;
		public EPlayerColor Color = EPlayerColor.None;
		public Action Callback = null;
		public string AudioID = "";
		public Coroutine DelayedHide = null;

		/// <summary>
		/// A duration of zero or less keeps the callout up until Hide or HideWithTransition.
		/// </summary>
		public CalloutInfo(string aMessage, bool aIsCentered, float aDuration = -1, EPlayerColor aColor = EPlayerColor.None, System.Action aCallback = null, string aAudioID = "") {
			Message = aMessage;
			IsCentered = aIsCentered;
			Duration = aDuration;
			Color = aColor;
			Callback = aCallback;
			AudioID = aAudioID;
		}
	}

	/// <summary>
	/// Callout with message on top or center.
	/// Queue system is in place.
	/// </summary>
	/// <param name="aMessage">Message reflected in the callout.</param>
	/// <param name="aIsCentered">There are two possible positions:
	/// Centered or on top, just under the "TOP BAR"</param>
	/// <param name="aDuration">How long callout will be visible.</param>
	public void Show(string aMessage, bool aIsCentered = true, float aDuration = -1,
		EPlayerColor aColor = EPlayerColor.None, System.Action aCallback = null, string aAudioID = "")
    {
		// If the game is reloading, then the callout will never appear.
		// We need to notify callback with no delay and return.
		if (MonoSingleton<GameManager>.Instance.Game.GameFlow.IsReloadingGame) {
			// Skipped callouts still invoke their callback, so waiting callers never stall.
			aCallback?.Invoke();
			return;
		}

		m_PendingCallouts.Enqueue(new CalloutInfo(aMessage, aIsCentered, aDuration, aColor, aCallback, aAudioID));
		// A callout only starts directly when none is in progress; otherwise OnHideComplete picks
		// it up.
		if (m_CalloutBeingHandled == null)
			ShowNextQueuedCallout();
	}

	public void ShowNextQueuedCallout() {
		if (m_PendingCallouts.Count > 0) {
			// The dequeued callout stays handled until OnHideComplete clears it.
			m_CalloutBeingHandled = m_PendingCallouts.Dequeue();
			CreateCalloutLines(m_CalloutBeingHandled.Message);
			ShowCallout(m_CalloutBeingHandled);
		} else {
			Showing = false;
		}
	}


	private void ShowCallout(CalloutInfo aCalloutInfo) {
		// Set RectTransform.
		RectTransform myRectTransform = this.transform as RectTransform;
		myRectTransform.anchorMin = new Vector2(0, aCalloutInfo.IsCentered ? CenteredAnchorY : TopAnchorY);
		myRectTransform.anchorMax = new Vector2(1, aCalloutInfo.IsCentered ? CenteredAnchorY : TopAnchorY);
		myRectTransform.anchoredPosition = Vector2.zero;

		// During a reload the lifetime drops to zero, so no timed hide is started.
		float ActualLifeTime = MonoSingleton<GameManager>.Instance.Game.GameFlow.IsReloadingGame ? 0 : aCalloutInfo.Duration;

		Showing = true;

		for (int i = 0; i < m_Lines.Count; i++) {
			m_Lines[i].Show(FadeSpeed, aCalloutInfo.Color);
		}

		// Play sound.
        if (!string.IsNullOrEmpty(aCalloutInfo.AudioID))
            AudioInterface.PlaySound(aCalloutInfo.AudioID);
        
		// Hide callout.
		if (ActualLifeTime > 0)
			aCalloutInfo.DelayedHide = StartCoroutine(HideWithAnimation(ActualLifeTime));
	}

	/// <summary>
	/// Hide callout message without transition.
	/// </summary>
    public void Hide()
    {
		if (m_CalloutBeingHandled == null)
			return;
		// A pending timed hide is stopped first so it cannot complete the next callout too.
		if (m_CalloutBeingHandled.DelayedHide != null)
			StopCoroutine(m_CalloutBeingHandled.DelayedHide);
		HideImmediately();
    }

	/// <summary>
	/// Hide callout message with transition.
	/// Nothing happens if the Coroutine is already running.
	/// </summary>
	public void HideWithTransition()
	{
		// A running DelayedHide means a hide is already under way; starting a second would
		// complete twice.
		if (m_CalloutBeingHandled == null || m_CalloutBeingHandled.DelayedHide != null)
			return;
		m_CalloutBeingHandled.DelayedHide = StartCoroutine(HideWithAnimation(0));
	}

    public void ClearPending() {
        while (m_PendingCallouts.Count > 0) {
			var lId = m_PendingCallouts.Dequeue();
            // Queued callouts are dropped without showing, but their callbacks still run.
            lId?.Callback?.Invoke();
        }
    }

	private void CreateCalloutLines(string aMessage) {
		List<string> lines = SplitMessageInLines(aMessage);
		// A fresh list keeps references to lines still fading out away from the new callout.
		m_Lines = new List<HUD_CalloutLine>();
		foreach (var line in lines) {
			HUD_CalloutLine CalloutLineClone = UnityEngine.Object.Instantiate(CalloutLinePrefab, CalloutLineContainer);
			CalloutLineClone.Initialize(line);
			m_Lines.Add(CalloutLineClone);
		}
	}

	/// <summary>
	/// Counts word lengths only, not spaces. With a limit of 10, "aaaa bbbb cc" gives " aaaa bbbb"
	/// (4, 8) and "cc" (10 is not below 10). Lines added to the seeded first line get a leading
	/// space; if the first word alone reaches the limit, that first line stays empty.
	/// </summary>
	private List<String> SplitMessageInLines(string aMessage) {
		List<string> lines = new List<string>();
		lines.Add("");
		string[] words = aMessage.Split(' ');
		int currentLength = 0;
		for (int i = 0; i < words.Length; i++) {
			currentLength += words[i].Length;
			if (currentLength < MaxCharactersPerLine) { 
				lines[lines.Count - 1] += " " + words[i];
			} else {
				currentLength = words[i].Length;
				lines.Add(words[i]);
			}
		}
		return lines;
	}

	private IEnumerator HideWithAnimation(float aDuration = 0) {
		// Waits out the fade-in before the visible time counts.
		yield return new WaitForSeconds(FadeSpeed);
		if (aDuration > 0)
			yield return new WaitForSeconds(aDuration);
		HideLines();
		// Waits for the fade-out before moving on, so the next callout does not overlap.
		yield return new WaitForSeconds(FadeSpeed);
		OnHideComplete();
	}


	private void HideImmediately() {
		HideLines();
		OnHideComplete();
	}

	/// <summary>
	/// Notifies the callback of the handled callout, so callers are never left waiting,
	/// and moves on to the next queued callout.
	/// </summary>
	private void OnHideComplete() {
		if (m_CalloutBeingHandled != null && m_CalloutBeingHandled.Callback != null)
			m_CalloutBeingHandled.Callback();
		// Cleared before the next callout so ShowNextQueuedCallout sets a new one.
		m_CalloutBeingHandled = null;
		ShowNextQueuedCallout();
	}

	private void HideLines() {
		// no need to check if the game is loading, lines' logic shouldn't fail upon hiding.
		foreach (var line in m_Lines) {
			if (line != null && line.gameObject != null) {
				line.Hide(FadeSpeed);
			}
		}
		// Each line destroys itself after fading; clearing the list only drops the references.
		m_Lines.Clear();
	}
}
