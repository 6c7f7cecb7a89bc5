/*
 * Settings panel that steps through three graphic quality levels and shows the localized name of
 * the selected one. The index starts from Unity's current quality level. Next and previous wrap
 * around, refresh the label and apply the level to both QualitySettings and the shared
 * post-process quality settings. The label is also refreshed when the language changes while the
 * panel is enabled.
 */
using UnityEngine;
using DG.Tweening;
using I2.Loc;
using TMPro;

namespace TFM
{
    public class GraphicQualityPanel : MonoBehaviour
    {
        /// <summary>
        /// Localization term keys indexed by quality level, so index 0 is low and 2 is high; their
        /// count bounds the cycling.
        /// </summary>
        static string[] QualityLevelNames = { "Menus/GraphicQuality-Low", "Menus/GraphicQuality-Middle", "Menus/GraphicQuality-High" };

        [SerializeField]
        private TextMeshProUGUI _label;

        private int _currentQualityIndex;

        #region Unity functions

        private void Start()
        {
            _currentQualityIndex = QualitySettings.GetQualityLevel();
            if (_currentQualityIndex == -1)
            {
                _currentQualityIndex = 0;
            }

            UpdateQualityText();
        }


        private void OnEnable()
        {
            LocalizationManager.OnLocalizeEvent += LocalizationManager_OnLocalizeEvent;
        }

        private void OnDisable()
        {
            LocalizationManager.OnLocalizeEvent -= LocalizationManager_OnLocalizeEvent;
        }

        void LocalizationManager_OnLocalizeEvent()
        {
            UpdateQualityText();
        }

        #endregion


        public void SetNextQuality()
        {
            // Wraps around: from index 2, the next step goes to 0.
            if (++_currentQualityIndex >= QualityLevelNames.Length)
            {
                _currentQualityIndex = 0;
            }
            UpdateQualityText();
            Apply();
        }


        public void SetPreviousQuality()
        {
            // Wraps the other way: from index 0, the previous step goes to 2.
            if (--_currentQualityIndex < 0)
            {
                _currentQualityIndex = QualityLevelNames.Length - 1;
            }
            UpdateQualityText();
            Apply();
        }


        private void UpdateQualityText()
        {
            _label.text = LocalizationManager.GetTermTranslation(QualityLevelNames[_currentQualityIndex]);
        }

        public void Apply()
        {
            QualitySettings.SetQualityLevel(_currentQualityIndex);
            LorvaTor.EltaVio.TerraformingMarsApplicationDelegate.Instance.PostProcessQualitySettings.SetQualityLevel(_currentQualityIndex);
        }
    }
}
