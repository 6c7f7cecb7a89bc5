/*
 * Shows either the content or the activity indicator and sets the button's interactable from two
 * flags, so it can be clicked only when Interactable is true and Waiting is false. Each setter and
 * Awake apply the flags at once, and any reference left unassigned is skipped.
 */
using UnityEngine;
using UnityEngine.UI;

namespace TorsaNix.UserInterface
{
    /// <summary>
    /// Button that shows an activity indicator in place of its content while a request it started
    /// is waiting for an answer. While waiting it cannot be clicked again.
    /// </summary>
    public class ActivityIndicatorButton : MonoBehaviour
    {
        /// <summary>
        /// When left unassigned, Awake takes it from the same GameObject.
        /// </summary>
        [SerializeField] private Button _button = null;
        [SerializeField] private GameObject _content = null;
        [SerializeField] private GameObject _activityIndicator = null;

        private bool _waiting = false;
        private bool _interactable = true;

        public bool Waiting
        {
            get
            {
                return _waiting;
            }
            set
            {
                _waiting = value;
                _UpdateDisplay();
            }
        }

        public bool Interactable
        {
            get
            {
                return _interactable;
            }
            set
            {
                _interactable = value;
                _UpdateDisplay();
            }
        }

        void Awake()
        {
            if (_button == null)
            {
                _button = GetComponent<Button>();
            }
            _UpdateDisplay();
        }

        private void _UpdateDisplay()
        {
            if (_button != null)
            {
                // Interactable keeps its own value while waiting, so clearing Waiting restores
                // whatever callers last asked for.
                _button.interactable = _interactable && !_waiting;
            }
            if (_content != null)
            {
                _content.SetActive(!_waiting);
            }
            if (_activityIndicator != null)
            {
                _activityIndicator.SetActive(_waiting);
            }
        }
    }
}
