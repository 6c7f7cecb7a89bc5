/*
 * Shows a panel for one player. It fades in while sliding up from below, fades out while sliding
 * back down, and its buttons match the current player's link to that player. Show fills the cell
 * and buttons, then starts the fade-in unless one is already running; Hide cancels a running
 * fade-in and starts the fade-out. The two coroutine fields are the only record of which animation
 * is running, so each coroutine clears its own field when it ends. The buddy and ignore actions
 * post a notification with the shown player and then hide the panel, leaving the server work to
 * whoever observes the notification.
 */
using System;
using System.Collections;
using TorsaNix.Foundation;
using UnityEngine;
using UnityEngine.UI;
using Time = UnityEngine.Time;
using com.zenmerix;
using CoreApplication = TorsaNix.Foundation.CoreApplication;

#pragma warning disable 618

namespace TorsaNix.UserInterface
{
    public class PlayerOverlayManager : MonoBehaviour
    {
        /// <summary>
        /// Vertical anchored offset of the panel when fully hidden; both fades move it linearly
        /// between this value and 0 as alpha goes from 0 to 1.
        /// </summary>
        private const float _kPositionYHidden = -800f;
        
        [SerializeField]
        private CanvasGroup _canvasGroup;
        [SerializeField]
        private PlayerListModuleCell _playerListModuleCell;
        [SerializeField]
        private Image _linkWithCurrentPlayerImage;
        [SerializeField]
        private Button _addBuddyButton;
        [SerializeField]
        private Button _removeBuddyButton;
        [SerializeField]
        private Button _addIgnoredButton;
        [SerializeField]
        private Button _removeIgnoredButton;
        
        [SerializeField]
        private float _fadeTime = 0.4f;

        /// <summary>
        /// Non-null while a fade-in runs; Show returns early on it, so a second Show during a
        /// fade-in only refreshes the data.
        /// </summary>
        private Coroutine _coroutineIn;
        private Coroutine _coroutineOut;
        private LayoutElement _virtualObject;
        private RectTransform _canvasRectTransform;

        /// <summary>
        /// Active state alone is not enough; the cell must also hold a player.
        /// </summary>
        public bool IsShown => gameObject.activeSelf && Player != null;

        public Player Player => _playerListModuleCell == null ? null : _playerListModuleCell.Player;

        /// <summary>
        /// Starts inactive and transparent, so the first fade-in begins from alpha 0 at the hidden
        /// offset.
        /// </summary>
        private void Awake()
        {
            gameObject.SetActive(false);
            _canvasGroup.alpha = 0;
            _canvasRectTransform = _canvasGroup.GetComponent<RectTransform>();
        }

        public void Show(Player player, LinkWithPlayer linkWithPlayer, Action<Player> pickPlayerHandler)
        {
            // Data is updated before the early return, so calling Show during a fade-in still
            // switches the displayed player and buttons.
            UpdateData(player, linkWithPlayer, pickPlayerHandler);
            
            if (_coroutineIn != null) return;
            // A running fade-out is stopped rather than finished, so the fade-in continues from
            // the current alpha. The object is reactivated below because FadeOut only deactivates
            // it at its end.
            if (_coroutineOut != null)
            {
                StopCoroutine(_coroutineOut);
                _coroutineOut = null;
            }

            gameObject.SetActive(true);
            _coroutineIn = StartCoroutine(FadeIn());
        }

        private void UpdateData(Player player, LinkWithPlayer linkWithPlayer, Action<Player> pickPlayerHandler)
        {
            // Each link state shows its own button set: NotApplicable shows none; None shows the
            // link image plus add buddy and add ignore; Buddy shows only remove buddy; Ignored
            // shows only remove ignore. Any other value throws before the cell is updated.
            switch (linkWithPlayer)
            {
                case LinkWithPlayer.NotApplicable:
                    _linkWithCurrentPlayerImage.gameObject.SetActive(false);
                    _addBuddyButton.gameObject.SetActive(false);
                    _addIgnoredButton.gameObject.SetActive(false);
                    _removeBuddyButton.gameObject.SetActive(false);
                    _removeIgnoredButton.gameObject.SetActive(false);
                    break;
                case LinkWithPlayer.None:
                    _linkWithCurrentPlayerImage.gameObject.SetActive(true);
                    _addBuddyButton.gameObject.SetActive(true);
                    _addIgnoredButton.gameObject.SetActive(true);
                    _removeBuddyButton.gameObject.SetActive(false);
                    _removeIgnoredButton.gameObject.SetActive(false);
                    break;
                case LinkWithPlayer.Buddy:
                    _linkWithCurrentPlayerImage.gameObject.SetActive(false);
                    _addBuddyButton.gameObject.SetActive(false);
                    _addIgnoredButton.gameObject.SetActive(false);
                    _removeBuddyButton.gameObject.SetActive(true);
                    _removeIgnoredButton.gameObject.SetActive(false);
                    break;
                case LinkWithPlayer.Ignored:
                    _linkWithCurrentPlayerImage.gameObject.SetActive(false);
                    _addBuddyButton.gameObject.SetActive(false);
                    _addIgnoredButton.gameObject.SetActive(false);
                    _removeBuddyButton.gameObject.SetActive(false);
                    _removeIgnoredButton.gameObject.SetActive(true);
                    break;
                default:
                    throw new ArgumentOutOfRangeException(nameof(linkWithPlayer), linkWithPlayer, null);
            }
            
            _playerListModuleCell.SetData(player, linkWithPlayer, pickPlayerHandler);
        }

        public void Hide()
        {
            // Hiding an inactive panel does nothing, since Unity cannot start a coroutine on an
            // inactive object.
            if (!gameObject.activeSelf) return;
            // A fade-out already in progress is left to finish.
            if (_coroutineOut != null) return;
            if (_coroutineIn != null)
            {
                StopCoroutine(_coroutineIn);
                _coroutineIn = null;
            }
            
            _coroutineOut = StartCoroutine(FadeOut());
            // The cell is cleaned at once, while the panel is still fading out.
            _playerListModuleCell.Clean();
        }

        IEnumerator FadeIn()
        {
            // The current x is kept; only y is driven by the fade.
            Vector2 localRect = _canvasRectTransform.anchoredPosition;
            localRect.y = _kPositionYHidden;
            // Each frame alpha rises by deltaTime/_fadeTime. With the default 0.4 s at 60 fps that
            // is about 0.042 per frame, or roughly 24 frames. y follows as (1 - alpha) * -800, so
            // alpha 0.5 places the panel at -400.
            while (_canvasGroup.alpha < 1)
            {
                float amount = Time.deltaTime/_fadeTime;
                _canvasGroup.alpha += amount;
                
                //Set position
                localRect.y = (1 - _canvasGroup.alpha) * _kPositionYHidden;
                _canvasRectTransform.anchoredPosition = localRect;
                yield return null;
            }
            _coroutineIn = null;
        }

        IEnumerator FadeOut()
        {
            // The loop overwrites this y from the current alpha before assigning it. If alpha is
            // already 0, the loop is skipped and the position is left as it was.
            Vector2 localRect = _canvasRectTransform.anchoredPosition;
            localRect.y = 0;
            while (_canvasGroup.alpha > 0)
            {
                float amount = Time.deltaTime/_fadeTime;
                _canvasGroup.alpha -= amount;
                
                //Set position
                localRect.y = (1 - _canvasGroup.alpha) * _kPositionYHidden;
                _canvasRectTransform.anchoredPosition = localRect;
                yield return null;
            }
            // Deactivation happens only after the fade completes, which is why Show must
            // reactivate the object after stopping this coroutine early.
            gameObject.SetActive(false);
            _coroutineOut = null;
        }
        
        /// <summary>
        /// The notification is built from Player before Hide, which cleans the cell.
        /// </summary>
        public void AddToBuddy(IBuddyInteraction buddyInteraction)
        {
            CoreApplication.Instance.NotificationCenter.PostNotification (new BuddyLinkModifiedNotification(buddyInteraction,Player,true));
            Hide();
        }

        public void RemoveFromBuddy(IBuddyInteraction buddyInteraction)
        {
            CoreApplication.Instance.NotificationCenter.PostNotification (new BuddyLinkModifiedNotification(buddyInteraction,Player,false));
            Hide();
        }
        
        public void AddToIgnored(IIgnoredInteraction ignoredInteraction)
        {
            CoreApplication.Instance.NotificationCenter.PostNotification (new IgnoredLinkModifiedNotification(ignoredInteraction,Player,true));
            Hide();
        }

        /// <summary>
        /// Posts the removal with add false; the observer decides the outcome and calls back into
        /// the interaction.
        /// </summary>
        public void RemoveToIgnored(IIgnoredInteraction ignoredInteraction)
        {
            CoreApplication.Instance.NotificationCenter.PostNotification (new IgnoredLinkModifiedNotification(ignoredInteraction,Player,false));
            Hide();
        }
    }
}
