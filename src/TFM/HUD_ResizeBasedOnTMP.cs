/*
 * Keeps a RectTransform's height equal to the rendered height of a TextMeshPro text. It recomputes
 * when enabled and then about every 0.8 seconds in Update, and leaves the width unchanged.
 */
namespace TFM
{
    using TMPro;
    using UnityEngine;

    public class HUD_ResizeBasedOnTMP : MonoBehaviour
    {
        private const float DELAY_FOR_CHECK = 0.8f;

        [SerializeField]
        private TMP_Text _text;

        [SerializeField]
        private RectTransform _rectTransform;

        private float _lastCheckTime;

        #region Unity functions

        private void OnEnable()
        {
            UpdateSize();
        }

        private void Update()
        {
            if (Time.timeSinceLevelLoad - _lastCheckTime > DELAY_FOR_CHECK)
            {
                UpdateSize();
            }
        }


        #endregion



        public void UpdateSize()
        {
            // The timestamp is stored before the null check, so missing references still wait the
            // same interval before the next attempt.
            _lastCheckTime = Time.timeSinceLevelLoad;
            if (_text == null || _rectTransform == null)
            {
                return;
            }

            Vector2 size = _rectTransform.sizeDelta;
            size.y = _text.GetRenderedValues(false).y;
            _rectTransform.sizeDelta = size;

        } 
    }
}
