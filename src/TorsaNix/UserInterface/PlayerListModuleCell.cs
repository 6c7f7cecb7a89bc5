/*
 * Displays one player row in a table. SetData fills the name, avatar, game ownership, pick button,
 * presence, karma dot, buddy or ignored marker and ranking texts from a Player, skipping any
 * component left unassigned. While enabled, the row listens for interface display mode changes
 * from preferences and reports a fixed height per mode. Clean aborts any pending avatar load and
 * forgets the player; it runs on disable and at the start of each SetData, so a reused row does
 * not keep an earlier load running.
 */
using System;

using TorsaNix.Foundation;
using Preferences = TorsaNix.Foundation.Preferences;
using TorsaNix.Network;
using TorsaNix.Network.ScalableServer;
using TorsaNix.Utils;

using com.zenmerix;

using TMPro;

using UnityEngine;
using UnityEngine.UI;

namespace TorsaNix.UserInterface
{
    public class PlayerListModuleCell : TableViewCell
    {
        [SerializeField] private TextMeshProUGUI _playerName = null;
        [SerializeField] private Image _avatarImage = null;
        [SerializeField] private GameObject _gameOwnershipIndicator = null;
        [SerializeField] private Button _pickPlayerButton = null;
        [SerializeField] private PresenceUI _presenceUI = null;

        [Header("Online Gaming")]
        [SerializeField] private Image _karmaImage = null;
        [SerializeField] private Sprite[] _karmaSprites = null;
        [SerializeField] private TextMeshProUGUI _rankText = null;
        [SerializeField] private TextMeshProUGUI _scoreText = null;
        [SerializeField] private TextMeshProUGUI _gameCountText = null;

        [Header("Buddy / Ignored")]
        [SerializeField] private Image _linkWithCurrentPlayerImage = null;
        [SerializeField] private Sprite _linkDefaultSprite = null;
        [SerializeField] private Sprite _linkBuddySprite = null;
        [SerializeField] private Sprite _linkIgnoredSprite = null;

        [Header("Responsive")]
        [SerializeField] private float _smallDisplayModeHeight = 0.0f;
        [SerializeField] private float _regularDisplayModeHeight = 0.0f;
        [SerializeField] private float _bigDisplayModeHeight = 0.0f;

        private Player _player = null;
        /// <summary>
        /// Handle of the avatar load in progress; it is cleared by the load callback on completion
        /// and by Clean after an abort.
        /// </summary>
        private AvatarManager.RetrievalHandle _avatarHandle = null;
        /// <summary>
        /// Null when no handler was given, which also hides the pick button.
        /// </summary>
        private Action<Player> _pickPlayerAction;
        /// <summary>
        /// Set once Start has subscribed, so OnEnable knows whether to subscribe.
        /// </summary>
        private bool _started = false;
        public Player Player { get { return _player; } }

        private void Start()
        {
            var preferences = CoreApplication.Instance.Preferences;
            // Subscribes first in Start, again in OnEnable after a re-enable, and unsubscribes in
            // OnDisable, so a reused row keeps getting display mode changes.
            preferences.InterfaceDisplayModeDidChange += RequireDimensionUpdate;
            _started = true;
        }

        private void OnEnable()
        {
            // Unity calls OnEnable before Start on first activation; without this guard that first
            // call would subscribe in addition to Start, registering the handler twice.
            if (!_started)
            {
                return;
            }
            var preferences = CoreApplication.Instance.Preferences;
            preferences.InterfaceDisplayModeDidChange += RequireDimensionUpdate;
        }

        private void OnDisable()
        {
            // While the application quits, the row skips both the avatar abort and the access to
            // preferences.
            if (CoreApplication.IsQuitting)
            {
                return;
            }
            Clean();

            var preferences = CoreApplication.Instance.Preferences;
            preferences.InterfaceDisplayModeDidChange -= RequireDimensionUpdate;
        }

        public override void Clean()
        {
            _avatarHandle?.Abort();
            _avatarHandle = null;
            _player = null;
        }

        public virtual void SetData(Player player, LinkWithPlayer linkWithPlayer, Action<Player> pickPlayerHandler)
        {
            // Clearing first aborts any avatar load started for a previous player before the row
            // is rebound.
            Clean();

            _player = player;

            if (_playerName)
            {
                _playerName.text = player.Name;
            }

            if (_avatarImage)
            {
                _avatarHandle?.Abort();
                // The completion callback clears the handle, so a later Clean does not try to
                // abort a finished load.
                _avatarHandle = CoreApplication.Instance.AvatarManager.LoadPlayerAvatar(player, _avatarImage, (success) =>
                {
                    _avatarHandle = null;
                });
            }

            if (_gameOwnershipIndicator != null)
            {
                bool ownGame = ScalableServerHelper.OwnThisGame(player);
                _gameOwnershipIndicator.SetActive(ownGame);
            }

            _pickPlayerAction = pickPlayerHandler;
            if (_pickPlayerButton != null)
            {
                // The pick button is shown only when a handler was supplied.
                _pickPlayerButton.gameObject.SetActive(_pickPlayerAction != null);
            }

            if (_presenceUI != null)
            {
                _presenceUI.InitWithPlayerGlobalId(player.WWWId);
            }

            if (_karmaImage)
            {
                // The helper's value is treated as 1-based against the sprite array: a value of 3
                // selects _karmaSprites[2], while 0 or anything above the array length gives an
                // out-of-range index and clears the sprite.
                var indexInSpriteArray = PlayersListsHelper.DotIndexFromKarma(player.Karma) - 1;
                if ((indexInSpriteArray < 0) || (indexInSpriteArray >= _karmaSprites.Length))
                {
                    // leave the sprite empty
                    _karmaImage.sprite = null;
                }
                else
                {
                    _karmaImage.sprite = _karmaSprites[indexInSpriteArray];
                }
            }

            if (_linkWithCurrentPlayerImage)
            {
                // None hides the marker. Otherwise the marker is shown with the Buddy or Ignored
                // sprite, and an undefined enum value throws ArgumentOutOfRangeException.
                if (linkWithPlayer == LinkWithPlayer.None)
                {
                    _linkWithCurrentPlayerImage.gameObject.SetActive(false);
                }
                else
                {
                    _linkWithCurrentPlayerImage.gameObject.SetActive(true);

                    Sprite sprite = null;
                    switch (linkWithPlayer)
                    {
                        case LinkWithPlayer.None:
                            sprite = _linkDefaultSprite;
                            break;
                        case LinkWithPlayer.Buddy:
                            sprite = _linkBuddySprite;
                            break;
                        case LinkWithPlayer.Ignored:
                            sprite = _linkIgnoredSprite;
                            break;
                        default:
                            throw new ArgumentOutOfRangeException(nameof(linkWithPlayer), linkWithPlayer, null);
                    }

                    _linkWithCurrentPlayerImage.sprite = sprite;
                }
            }

            if (_rankText != null)
            {
                _rankText.text = player.Rank.ToString();
            }

            if (_scoreText != null)
            {
                // If the score carries a fraction, the cast truncates it toward zero; for example,
                // 1234.9 shows as 1234.
                _scoreText.text = ((int) player.RankScore).ToString();
            }

            if (_gameCountText != null)
            {
                _gameCountText.text = player.NbGames.ToString();
            }
        }

        public void OnPickPlayerButtonClicked()
        {
            _pickPlayerAction?.Invoke(_player);
        }

        /// <summary>
        /// The height comes only from the serialized value for the current display mode; modes not
        /// listed fall back to the regular height.
        /// </summary>
        public float ComputePreferredHeight(string playerName, float width)
        {
            var displayMode = CoreApplication.Instance.Preferences.InterfaceDisplayMode;
            switch (displayMode)
            {
                case Preferences.DisplayMode.Small:
                    return _smallDisplayModeHeight;

                case Preferences.DisplayMode.Regular:
                    return _regularDisplayModeHeight;

                case Preferences.DisplayMode.Big:
                    return _bigDisplayModeHeight;

                default:
                    return _regularDisplayModeHeight;
            }
        }
    }
}
