/*
 * Sets a RectTransform's height to the sum of the heights of a list of other RectTransforms. It
 * recomputes when enabled and then about every 0.8 seconds, and leaves the width unchanged.
 */
namespace TFM
{
    using UnityEngine;

    public class HUD_ResizeFromRectTransforms : MonoBehaviour
    {
        private const float DELAY_FOR_CHECK = 0.8f;

        [SerializeField]
        private RectTransform _rectTransform;

        [SerializeField]
        private RectTransform[] _transformList;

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
            _lastCheckTime = Time.timeSinceLevelLoad;
            if (_transformList == null || _rectTransform == null)
            {
                return;
            }

            Vector2 size = _rectTransform.sizeDelta;
            size.y = 0;

            for (int i = 0; i < _transformList.Length; i++)
            {
                // Null entries count as zero, e.g. heights 40, null and 60 give 100. The sum is
                // then clamped so negative heights cannot push it below zero.
                size.y += _transformList[i]?.sizeDelta.y ?? 0;
            }

            size.y = Mathf.Max(0, size.y);
            _rectTransform.sizeDelta = size;

        } 
    }
}
