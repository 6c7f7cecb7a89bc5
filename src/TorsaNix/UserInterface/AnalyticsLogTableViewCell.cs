/*
 * Fills one analytics log row: a bold event type followed by the item's main info, in a bubble
 * coloured by the item's severity. The height of the row comes from the current interface display
 * mode, and the controller uses that one value for every row.
 */
using TorsaNix.Analytics;
using TorsaNix.Foundation;
using TorsaNix.Utils;
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using Preferences = TorsaNix.Foundation.Preferences;

namespace TorsaNix.UserInterface
{
    public class AnalyticsLogTableViewCell : TableViewCell
	{
		#region Events - Inspector
		[SerializeField] private Image _bubble = null;
		
		[Space]
		[SerializeField] private TextMeshProUGUI _messageLabel = null;

		[Space]
		[SerializeField] private Color _defaultBubbleColor;
		[SerializeField] private Color _defaultTextColor;

		[Header("Responsive")]
		[SerializeField] private float _smallDisplayModeHeight;
		[SerializeField] private float _regularDisplayModeHeight;
		[SerializeField] private float _bigDisplayModeHeight;

		/// <summary>
		/// Severity-to-colour table searched in Setup; severities that are not listed keep the
		/// default colours.
		/// </summary>
		[SerializeField] private ColorSetting[] _bubbleColorSettings;
		#endregion

		#region Public Properties
		/// <summary>
		/// The item last passed to Setup, kept while the cell is reused.
		/// </summary>
		public AnalyticsLog.Item Item { get; private set; }
		#endregion

		#region Public Structures
		[System.Serializable]
		public struct ColorSetting
		{
			public GalterixLogger.Severity severity;
			public Color bubbleColor;
			public Color textColor;
		}
		#endregion

		#region Public Methods
		/// <summary>
		/// Can be called again on a reused cell, and it overwrites the text and both colours every
		/// time.
		/// </summary>
		public void Setup(AnalyticsLog.Item item)
		{
			// save model
			Item = item;

			// message
			string message = "<b>" + Item.EventType + "</b>";
			if (!string.IsNullOrEmpty(Item.MainInfo))
			{
				message += " " + Item.MainInfo;
			}
			_messageLabel.text = message;

			// color
			Color bubbleColor = _defaultBubbleColor;
			Color textColor   = _defaultTextColor;
			// The whole list is scanned without stopping, so if two settings share a severity, the
			// later one wins.
			foreach (var colorSetting in _bubbleColorSettings)
			{
				if (colorSetting.severity == item.Severity)
				{
					bubbleColor = colorSetting.bubbleColor;
					textColor   = colorSetting.textColor;
				}
			}
			_bubble.color       = bubbleColor;
			_messageLabel.color = textColor;
		}

		/// <summary>
		/// Reads the display mode from the application preferences on every call, so a mode change
		/// applies the next time the table asks for row heights.
		/// </summary>
		public float ComputePreferredHeight()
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
				// Any mode other than the three listed gets the regular height.
				default: 
					return _regularDisplayModeHeight;
			}
		}
		#endregion
	}
}
