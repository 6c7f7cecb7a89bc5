/*
 * Settings panel that lets the player step through the screen resolutions the display reports and
 * toggle full screen. Start copies Screen.resolutions, selects the entry matching the current
 * resolution and reads the full-screen flag. Each later change updates the label and calls Apply,
 * which sends the selected resolution and full-screen mode to Screen.
 */
using System.Collections.Generic;
using UnityEngine;
using System.Linq;
using TMPro;

namespace TFM
{
    public class ResolutionScreenPanel : MonoBehaviour
    {
        private const string ANIMATOR_PARAM_ACTIVE = "IsActive";

        [SerializeField]
        private TextMeshProUGUI _label;
        [SerializeField]
        [Tooltip("Check this if the toggle should display the opposite flag value.")]
        private bool _doInvertFlagValue = false;
        [SerializeField]
        private Animator _toggleAnimator;

        private List<Resolution> _resolutionAvailableFiltered = new List<Resolution>();
        /// <summary>
        /// The animator's IsActive bool equals _fullScreenMode XOR _doInvertFlagValue, e.g. with
        /// inversion on, full screen shows the toggle as inactive.
        /// </summary>
        private bool _fullScreenMode;
        private int _currentResolutionIndex;

        #region Unity functions

        private void Start()
        {
            var currentResolution = Screen.currentResolution;
            var resolutions = Screen.resolutions;
            _fullScreenMode = Screen.fullScreen;

            if (_toggleAnimator != null)
            {
                SetToggleAnimatorActive(_toggleAnimator, _doInvertFlagValue ^ _fullScreenMode);
            }

            foreach (var resolution in resolutions)
            {
                _resolutionAvailableFiltered.Add(resolution);
            }

            _currentResolutionIndex = _resolutionAvailableFiltered.IndexOf(currentResolution);

            if (_currentResolutionIndex == -1)
            {
                // If the current mode is not in the list, the last reported resolution is selected
                // instead.
                _currentResolutionIndex = _resolutionAvailableFiltered.Count - 1;
            }

            UpdateResolutionText();
        }


        #endregion



        public void SetNextResolution()
        {
            // Wraps past the last entry back to index 0.
            if (++_currentResolutionIndex >= _resolutionAvailableFiltered.Count)
            {
                _currentResolutionIndex = 0;
            }
            UpdateResolutionText();
            Apply();
        }


        public void SetPreviousResolution()
        {
            if (--_currentResolutionIndex < 0)
            {
                _currentResolutionIndex = _resolutionAvailableFiltered.Count - 1;
            }
            UpdateResolutionText();
            Apply();
        }


        private void UpdateResolutionText()
        {
            var resolution = _resolutionAvailableFiltered[_currentResolutionIndex];
            _label.text = string.Format("{0}x{1}:{2}Hz", resolution.width, resolution.height, resolution.refreshRate);
        }

        /// <summary>
        /// Reapplies the selected resolution with the stored full-screen flag; it does not reread
        /// Screen.fullScreen.
        /// </summary>
        public void FullScreenModeUpdated()
        {
            Apply();
        }


        private void SetToggleAnimatorActive(Animator aAnimator, bool aIsActive)
        {
            aAnimator.SetBool(ANIMATOR_PARAM_ACTIVE, aIsActive);
        }

        public void OnToggleChanged(Animator aAnimator)
        {
            bool isActive = aAnimator.GetBool(ANIMATOR_PARAM_ACTIVE);

            // Flips the toggle. The new active value is !isActive, and full screen becomes that
            // value XOR the inversion flag, e.g. inactive with no inversion turns full screen on.
            _fullScreenMode = _doInvertFlagValue ^ !isActive;
            SetToggleAnimatorActive(aAnimator, !isActive);

            Apply();
        }

        public void Apply()
        {
            var resolution = _resolutionAvailableFiltered[_currentResolutionIndex];
            Screen.fullScreen = _fullScreenMode;
            Screen.SetResolution(resolution.width, resolution.height, _fullScreenMode, resolution.refreshRate);
        }

    }
}
