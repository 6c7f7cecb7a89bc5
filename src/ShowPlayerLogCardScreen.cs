/*
 * Card screen opened from the player log, replacing the opponent-card screen's animations. On show
 * it resets the card fade and slides the card container in from 100 units to the left over 0.6 s.
 * On close it slides 25 units left while fading over 0.25 s, then hides the screen. HideScreen
 * kills any running sequence, runs and clears the completion callback once, and asks ScreenManager
 * to hide this screen.
 */
using DG.Tweening;
using UnityEngine;
using LorvaTor;
using LorvaTor.Audio;
using LorvaTor.ScreenModule;

public class ShowPlayerLogCardScreen : ShowOpponentCardScreen
{
	#region METHODS

	#region ShowScreenAnimation
	// Animation to display the card when we show screen
	protected override void Animate()
	{
		_canClose = true;

		_animTransform.DOKill();
		if (_cardCanvasGroup != null)
		{
			_cardCanvasGroup.DOKill();
			_cardCanvasGroup.alpha = 1f;
		}

		_animTransform = m_CardContainer.GetComponent<RectTransform>();
		// From() makes the tween start 100 units left of the current position and end at it.
		_animTransform.DOAnchorPosX(_animTransform.anchoredPosition.x - 100f, 0.6f).From().SetEase(Ease.OutQuint).OnComplete(() =>
		{

		});
	}
	#endregion

	#region HideScreenAnimation
	protected override void Close()
	{
		// Ignores repeated close requests while the close tween is running.
		if (_isClosing)
		{
			return;
		}

		_isClosing = true;
		_animTransform.DOKill();

		_animTransform.DOAnchorPosX(_animTransform.anchoredPosition.x - 25f, 0.25f).SetEase(Ease.InQuint).OnComplete(() =>
		{
			HideScreen();
		});
		if (_cardAnimator != null && _isBlueCard)
		{
			_cardAnimator.SetTrigger("Close");
		}
		if (_cardCanvasGroup != null)
		{
			_cardCanvasGroup.DOFade(0f, 0.25f).SetEase(Ease.InSine);
		}

		if (!string.IsNullOrEmpty(m_SoundOut))
		{
			AudioInterface.PlaySound(m_SoundOut, 1f, 0f, 0f, null);
		}
	}

	// Overrided - Hide screen when user hit the button
	public override void HideScreen()
	{
		if (_sequence != null)
		{
			_sequence.Kill();
		}
		if (_OnComplete != null)
		{
			_OnComplete();
		}
		_OnComplete = null;
		_sequence = null;
		MonoSingleton<ScreenManager>.Instance.HideScreen(this, false);
	}
	#endregion

	// When player click back button
	public override bool OnBackButtonClick()
	{
		HideScreen();

		return true;
	}
	#endregion
}
