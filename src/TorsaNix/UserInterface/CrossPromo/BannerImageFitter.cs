/*
 * Sizes and anchors a banner's RectTransform inside its parent: the height is one eighth of the
 * parent's longer side, the width is five times that, and the banner is centered horizontally on
 * the top or bottom edge. The layout is recomputed when Position is set to a new value, on enable,
 * and on every aspect-change event, which is subscribed in OnEnable and removed in OnDisable.
 */
using TorsaNix.Foundation;
using UnityEngine;

namespace TorsaNix.UserInterface.CrossPromo
{
    public class BannerImageFitter : MonoBehaviour
    {
        BannerPosition       _position;
        public BannerPosition Position
        {
            get { return _position; }
            set
            {
                // Setting the same position again skips the relayout.
                if (_position == value)
                    return;
                _position = value;
                _RefreshUI();
            }
        }

        void _RefreshUI()
        {
            RectTransform parentRectTransform = transform.parent as RectTransform;

            // For example, a 1080x1920 parent gives a height of 240 and a size of 1200x240, in
            // either orientation.
            float height = Mathf.Max(parentRectTransform.rect.width, parentRectTransform.rect.height) / 8f;
            RectTransform rTransform = transform as RectTransform;
            rTransform.sizeDelta = new Vector2(height * 5, height);
            switch (Position)
            {
                case BannerPosition.Bottom:
                    rTransform.anchorMax = new Vector2(0.5f, 0f);
                    rTransform.anchorMin = new Vector2(0.5f, 0f);
                    // With a centered pivot, shifting up by half the height puts the banner's
                    // lower edge on the parent's bottom edge; Top mirrors this downward.
                    rTransform.anchoredPosition = new Vector2(0f, rTransform.rect.height / 2f);
                    break;
                case BannerPosition.Top:
                    rTransform.anchorMax = new Vector2(0.5f, 1f);
                    rTransform.anchorMin = new Vector2(0.5f, 1f);
                    rTransform.anchoredPosition = new Vector2(0f, -rTransform.rect.height / 2f);
                    break;
                default:
                    break;
            }
        }

        void OnEnable()
        {
            CoreApplication.Instance.Preferences.AspectDidChange += _RefreshUI;
            _RefreshUI();
        }

        private void OnDisable()
        {
            // While the application quits, unsubscribing is skipped.
            if (CoreApplication.IsQuitting)
            {
                return;
            }

            CoreApplication.Instance.Preferences.AspectDidChange -= _RefreshUI;
        }

        public enum BannerPosition
        {
            Top,
            Bottom
        }
    }
}
