/*
 * A notification panel that shows either a title and message or custom content supplied by the
 * caller, with an optional close button. Calling one of the two Init overloads chooses the content
 * type. ComputePreferredSize starts from a default size for each display mode, built in Awake, and
 * resizes it to fit the content when adaptation is on. Font resizes and changes in the custom
 * content's size raise OnToasterRequiresDimensionUpdate, so an owner can ask for the size again.
 * Closing goes through ToasterController, destruction raises OnToasterWillBeRemoved, and FadeOut
 * fades a CanvasGroup before running a callback.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using TMPro;

using TorsaNix.Foundation;
using TorsaNix.Foundation.Preferences;
using TorsaNix.Utils;
using TorsaNix.UserInterface;

public class Toaster : MonoBehaviour
{
    // Constants.

    private const string _kModuleName = "Toaster";

    /// <summary>
    /// An entry set in the Inspector that pairs a display mode with its default toaster size.
    /// </summary>
    [Serializable]
    public struct DisplayModeDefaultSize
    {
        public DisplayMode displayMode;
        public Vector2 defaultSize;
    }

    // Components.

    [SerializeField] private TextMeshProUGUI _titleLabel;
    [SerializeField] private TextMeshProUGUI _messageLabel;
    [SerializeField] private Button _closeButton;
    [SerializeField] private RectTransform _customContentContainer;

    // Settings.

    [Space]
    [SerializeField] private Vector2 _defaultSize;
    [Space]
    [SerializeField] private float fadeDuration = 0.15f;
    [SerializeField] private DisplayModeDefaultSize[] _displayModeDefaultSizes;

    // Attributes.

    public event Action<Toaster> OnToasterClicked;
    /// <summary>
    /// Raised when the message font resizes or when the custom content's measured size changes.
    /// </summary>
    public event Action<Toaster> OnToasterRequiresDimensionUpdate;
    /// <summary>
    /// Raised from OnDestroy, whatever caused the destruction.
    /// </summary>
    public event Action<Toaster> OnToasterWillBeRemoved;

    /// <summary>
    /// The component is looked up on the message label on first access and then cached. If the
    /// label has none, the lookup repeats on each access and null is returned.
    /// </summary>
    public ResponsiveFont ResponsiveFont
    {
        get
        {
            if (_responsiveFont == null)
            {
                _responsiveFont = _messageLabel.GetComponent<ResponsiveFont>();
            }
            return _responsiveFont;
        }
    }

    // Internal.

    private Dictionary<DisplayMode, Vector2> _displayModeToDefaultSize;
    private enum ContentType { Message, Custom }
    private ContentType _contentType;
    private bool _adaptSizeToContent;
    private string _message;
    private RectTransform _customContent;
    private Vector2 _customContentReferenceSize;
    private ResponsiveFont _responsiveFont;

    void Awake()
    {
        // Setup.

        _displayModeToDefaultSize = new Dictionary<DisplayMode, Vector2>(_displayModeDefaultSizes.Length);

        foreach (DisplayModeDefaultSize displayModeDefaultSize in _displayModeDefaultSizes)
        {
            // If two entries share a display mode, the later one overwrites the earlier one.
            _displayModeToDefaultSize[displayModeDefaultSize.displayMode] = displayModeDefaultSize.defaultSize;
        }

        // After Awake, the dictionary is the only size table used.
        _displayModeDefaultSizes = null;
    }

    void OnDestroy()
    {
        // Events.

        OnToasterWillBeRemoved?.Invoke(this);
    }

    // Use this for initialization
    void Start()
    {
        ResponsiveFont responsiveFont = ResponsiveFont;
        if (responsiveFont != null)
        {
            // When the font is resized, listeners are told to recompute the toaster's dimensions.
            responsiveFont.OnFontIsResized += _RequireDimensionUpdate;
        }
    }

    // Update is called once per frame
    void Update()
    {
        // Only custom content is polled here; message content relies on the font resize event
        // instead.
        if (_contentType == ContentType.Custom)
        {
            Vector2 customContentSize = _customContent.rect.size;
            if (!MathUtils.Approximately(_customContentReferenceSize, customContentSize))
            {
                // Recording the new size means the event fires once per change, not on every
                // frame.
                _customContentReferenceSize = customContentSize;
                _RequireDimensionUpdate();
            }
        }
    }

    // Setup.

    /// The title and message can be null or empty.
    public void Init(string title, string message, bool showCloseButton, bool adaptSizeToContent)
    {
        _contentType = ContentType.Message;
        _adaptSizeToContent = adaptSizeToContent;
        _message = message;

        if (!string.IsNullOrEmpty(title))
        {
            _titleLabel.text = title;
        }
        else
        {
            // An empty title hides its label rather than showing blank text. Nothing here re-shows
            // a hidden label.
            _titleLabel.gameObject.SetActive(false);
        }

        if (!string.IsNullOrEmpty(message))
        {
            _messageLabel.text = message;
        }
        else
        {
            _messageLabel.gameObject.SetActive(false);
        }

        _closeButton.gameObject.SetActive(showCloseButton);
        // The custom container is hidden in message mode.
        _customContentContainer.gameObject.SetActive(false);
    }

    public void Init(RectTransform customContent, bool showCloseButton)
    {
        _contentType = ContentType.Custom;
        // Custom content always adapts the size, because ComputePreferredSize measures it.
        _adaptSizeToContent = true;
        _customContent = customContent;

        _titleLabel.gameObject.SetActive(false);
        _messageLabel.gameObject.SetActive(false);
        _closeButton.gameObject.SetActive(showCloseButton);

        // Passing false keeps the content's local layout values relative to the container instead
        // of preserving its world position.
        customContent.SetParent(_customContentContainer, false);

        // This baseline lets Update detect later size changes.
        _customContentReferenceSize = _customContent.rect.size;
    }

    public void Dismiss()
    {
        // Dismissal is handed to ToasterController, the same path the close button uses.
        ToasterController.DismissToaster(this);
    }

    public Vector2 ComputePreferredSize()
    {
        // Get default size.

        DisplayMode displayMode = CoreApplication.Instance.Preferences.InterfaceDisplayMode;
        // If the current display mode has no entry, the size falls back to _defaultSize. This
        // relies on Awake having already filled the dictionary.
        if (!_displayModeToDefaultSize.TryGetValue(displayMode, out Vector2 preferredSize))
        {
            preferredSize = _defaultSize;
        }

        // Update result if necessary.

        if (_adaptSizeToContent)
        {
            switch (_contentType)
            {
                case ContentType.Message:
                    ResponsiveFont responsiveFont = ResponsiveFont;
                    if (responsiveFont != null)
                    {
                        // The font size is applied before measuring, so the measured height
                        // matches the size that will be shown.
                        _messageLabel.fontSize = responsiveFont.FontSizeForDisplayMode(CoreApplication.Instance.Preferences.InterfaceDisplayMode);
                    }

                    Vector2 preferredValues = Vector2.zero;

                    // This takes the label's width inside its margins. For example, a width of 400
                    // with offsetMin.x 20 and offsetMax.x -20 gives 400 - 20 - 20 = 360. If the
                    // text then measures 100 high with vertical offsets of 10 and -10, the result
                    // is 400 by 120.
                    preferredValues.x = preferredSize.x - _messageLabel.rectTransform.offsetMin.x + _messageLabel.rectTransform.offsetMax.x;
                    preferredValues.y = _messageLabel.GetPreferredValues(_message, preferredValues.x, float.MaxValue).y;

                    preferredSize.x = preferredValues.x + _messageLabel.rectTransform.offsetMin.x - _messageLabel.rectTransform.offsetMax.x;
                    preferredSize.y = preferredValues.y + _messageLabel.rectTransform.offsetMin.y - _messageLabel.rectTransform.offsetMax.y;
                    break;

                case ContentType.Custom:
                    // The size is the last recorded content size plus the container's inset
                    // margins.
                    preferredSize.x = _customContentReferenceSize.x + _customContentContainer.offsetMin.x - _customContentContainer.offsetMax.x;
                    preferredSize.y = _customContentReferenceSize.y + _customContentContainer.offsetMin.y - _customContentContainer.offsetMax.y;
                    break;
            }
        }

        return preferredSize;
    }

    // Events.

    public void OnCloseButtonClicked()
    {
        ToasterController.DismissToaster(this);
    }

    public void OnToasterContentClicked()
    {
        OnToasterClicked?.Invoke(this);
    }

    private void _RequireDimensionUpdate()
    {
        OnToasterRequiresDimensionUpdate?.Invoke(this);
    }

    // Animations.

    public void FadeOut(Action completion = null)
    {
        StartCoroutine(_FadeOutAnimation(completion));
    }

    private IEnumerator _FadeOutAnimation(Action completion)
    {
        CanvasGroup canvasGroup = GetComponent<CanvasGroup>();
        // Without a CanvasGroup, a warning is logged and the completion callback still runs at
        // once, so callers waiting on the fade carry on.
        if (!AsmoTester.Test(canvasGroup != null, AsmoLogger.Severity.Warning, _kModuleName, "FadeOut requires a CanvasGroup"))
        {
            completion?.Invoke();
            yield break;
        }

        // The fade always starts from fully opaque.
        canvasGroup.alpha = 1.0f;
        float invDuration = 1.0f / fadeDuration;

        while (canvasGroup.alpha > 0.0f)
        {
            // With a fadeDuration of 0.15, alpha falls by about 6.67 per second. At 60 fps that is
            // roughly 0.11 per frame, so the fade takes about nine frames.
            canvasGroup.alpha -= Time.deltaTime * invDuration;

            yield return null;
        }

        completion?.Invoke();
    }
}
