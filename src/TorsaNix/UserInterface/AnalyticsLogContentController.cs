/*
 * Shows the entries of a bound analytics log as a list in a table view, with a details panel for a
 * single entry and an export to a text file. Assigning the log binds three callbacks that reload
 * the table or insert or remove one cell, and only while the component is active and enabled. The
 * controller also acts as the table's data source, so each row is read from the log by index.
 * Selecting a row builds a rich-text description of that item and swaps the list panel for the
 * details panel; closing it swaps back.
 */
using System;
using System.IO;
using System.Text;
using TorsaNix.Analytics;
using TorsaNix.Foundation;
using TorsaNix.Utils;
using TorsaNix.Utils.Extensions;
using TMPro;
using UnityEngine;

namespace TorsaNix.UserInterface
{
	public class AnalyticsLogContentController : MonoBehaviour, ITableViewDataSource
	{
		#region Private Enums
		private enum ContentType
		{
			/// <summary>
			/// Which of the two panels is visible; the setter of DisplayedContent maps each value
			/// to one GameObject.
			/// </summary>
			Log    = 0,
			Details = 1
		}
		#endregion
		
		#region Events - Editor
		[SerializeField] private TableView _tableView       = null;
		[SerializeField] private TextMeshProUGUI _messageLabel = null;
		[SerializeField] private TextMeshProUGUI _detailsLabel = null;

		/// <summary>
		/// Only shown on desktop, as set in Start, because the export opens Windows Explorer.
		/// </summary>
		[SerializeField] private GameObject _exportToFileButton = null;

		[Space]
		[SerializeField] private AnalyticsLogTableViewCell _analyticsLogTableViewCellReceivedPrefab = null;

		[Space]
		[SerializeField] private GameObject _logContent     = null;
		[SerializeField] private GameObject _detailsContent = null;

		[Space]
		[SerializeField] private Color _defaultPropertyColor;
		[SerializeField] private Color _headerPropertyColor;
		[SerializeField] private Color _standardPropertyColor;
		[SerializeField] private Color _customPropertyColor;
		#endregion

		#region Private Properties
		private ContentType? _displayedContent = null;
		/// <summary>
		/// Setting this activates the panel that matches the value and deactivates the other one.
		/// Setting null hides both panels, and a missing panel reference is skipped.
		/// </summary>
		private ContentType? DisplayedContent
		{
			get { return _displayedContent; }
			set
			{
				_displayedContent = value;
				bool isLogDisplayed     = _displayedContent.HasValue && _displayedContent.Value == ContentType.Log;
				bool isDetailsDisplayed = _displayedContent.HasValue && _displayedContent.Value == ContentType.Details;
				if (_logContent != null)     { _logContent.SetActive(isLogDisplayed); }
				if (_detailsContent != null) { _detailsContent.SetActive(isDetailsDisplayed); }
			}
		}
		#endregion

		#region Public Properties
		private AnalyticsLog _analyticsLog = null;
		/// <summary>
		/// Assigning a new log unbinds the previous one first, so at most one log drives the table
		/// at a time. Assigning null leaves the table as it was.
		/// </summary>
		public AnalyticsLog AnalyticsLog
		{
			get { return _analyticsLog; }
			set
			{
				if (_analyticsLog != null) { _analyticsLog.UnBind(); }
				_analyticsLog = value;
				
				if (_analyticsLog != null)
				{
					_analyticsLog.Bind(
						// AnalyticsLogDidReload
						() =>
						{
							// Callbacks that arrive while the object is inactive are dropped, so
							// the table is not changed while hidden. Start and a later assignment
							// rebuild it with Reload.
							if (!isActiveAndEnabled) { return; }
							Reload();
						},
						// AnalyticsLogDidInsertAtIndex
						(idx, item) =>
						{
							if (!isActiveAndEnabled) { return; }
							// The count label is refreshed before the cell is inserted, so the
							// label already includes the new entry. The log reports the count
							// through Size.
							UpdateMessage();
							_tableView.InsertCellAtIndex(idx);
						},
						// AnalyticsLogDidRemoveAtIndex
						(idx, item) =>
						{
							if (!isActiveAndEnabled) { return; }
							UpdateMessage();
							_tableView.RemoveCellAtIndex(idx);
						});
				
					// reload if enabled
					if (isActiveAndEnabled)
					{
						// A log assigned while the object is inactive is loaded later by Start
						// instead.
						Reload();
					}
				}
			}
		}
		#endregion

		#region Private Methods
		/// <summary>
		/// Runs before Start, so the data source is in place before the first Reload asks it for
		/// rows.
		/// </summary>
		private void Awake()
		{
			// dataSource
			_tableView.DataSource   = this;
			_tableView.OnCellSelected += OnCellSelected;
		}

		/// <summary>
		/// The bottom anchor makes the list start from its last rows.
		/// </summary>
		private void Start()
		{
			// displayed content
			DisplayedContent = ContentType.Log;
			
			// export button
			_exportToFileButton.SetActive(CoreApplication.Instance.Preferences.IsDesktop);
			
			// init direction
			_tableView.ScrollingStartingOrder = TableView.ScrollAnchor.Bottom;
			
			// reload
			Reload();
		}
		
		/// <summary>
		/// Writes the whole log to AnalyticsLog.txt in a Debug folder under the persistent data
		/// path, replacing any earlier content. It then opens Explorer with the file selected.
		/// </summary>
		public void OnExportToFileButtonClicked()
		{
			// create export directory if not existing
			string folderPath = Application.persistentDataPath + "/Debug/";
			if (!System.IO.Directory.Exists(folderPath))
			{
				System.IO.Directory.CreateDirectory(folderPath);
			}

			// create export file if not existing
			string filePath = folderPath + "AnalyticsLog.txt";
			if (!System.IO.File.Exists(filePath))
			{
				try
				{
					// An empty file is created and closed at once; a failure is logged and
					// rethrown, which ends the export.
					System.IO.File.CreateText(filePath).Close();
				}
				catch (Exception e)
				{
					Debug.Log(e);
					throw;
				}
			}
			
			// compute export content
			StringBuilder stringBuilder = new StringBuilder();
			
			// - headers
			stringBuilder.AppendLine("Product: " + Application.productName);
			// The header block holds the product, the versions and the local time as yyyy-MM-dd
			// HH:mm:ss, then a blank line.
			stringBuilder.AppendLine("Version: " + Application.version);
			stringBuilder.AppendLine("Unity Version: " + Application.unityVersion);
			stringBuilder.AppendLine("Unity SDK Version: " + SDKVersionManager.Version());
			stringBuilder.AppendLine($"Date: {DateTime.Now:yyyy-MM-dd HH:mm:ss}");
			stringBuilder.AppendLine();
			
			// - log
			for (int idx = _analyticsLog.Size-1; idx >= 0; idx--)
			{
				// Items are read from the last index down to zero, so the file lists them in
				// reverse index order, one PrettyPrint result per line.
				AnalyticsLog.Item item = _analyticsLog.ItemAtIndex(idx);

				stringBuilder.AppendLine(item.PrettyPrint());
			}
			
			var content = stringBuilder.ToString();
			
			// export
			File.WriteAllText(filePath, content);

			// open explorer
			string argument = filePath.Replace("/", "\\");
			// Slashes become backslashes so Explorer accepts the path in its "/select," argument.
			System.Diagnostics.Process.Start("explorer.exe", "/select," + argument);
		}

		public void OnClearButtonClicked()
		{
			// With no log assigned this does nothing; otherwise the log's reload or remove
			// callbacks update the table.
			_analyticsLog?.Clear();
		}

		public void OnSendFindMeButtonClicked()
		{
			AnalyticsEvents.LogFindMeEvent();
		}
		
		public void OnCloseDetailsButtonClicked()
		{
			// The details text is emptied before the list panel is shown again; OnCellSelected
			// rebuilds it on the next selection.
			_detailsLabel.text = "";
			DisplayedContent = ContentType.Log;
		}

		/// <summary>
		/// Updates the count label, then asks the table for all rows again through the data source
		/// methods below.
		/// </summary>
		private void Reload()
		{
			UpdateMessage();
			_tableView.ReloadData();
		}

		private void UpdateMessage()
		{
			// Shows, for example, "12 events" for a log of Size 12, and an empty label when no log
			// is set.
			_messageLabel.text = _analyticsLog == null ? "" : $"{_analyticsLog.Size} events";
		}
		#endregion

		#region ITableViewDataSource implementation
		/// <summary>
		/// Reuses a pooled cell with the prefab's reuse identifier when the table has one, and
		/// instantiates the prefab otherwise.
		/// </summary>
		public TableViewCell GetCellForIndexInTableView(TableView tableView, int index)
		{
			// retrieve item
			AnalyticsLog.Item item = _analyticsLog.ItemAtIndex(index);
			
			// receiver
			AnalyticsLogTableViewCell cell =
				tableView.GetReusableCell(_analyticsLogTableViewCellReceivedPrefab.ReuseIdentifier) as AnalyticsLogTableViewCell;
			if (cell == null)
			{
				cell = Instantiate(_analyticsLogTableViewCellReceivedPrefab);
			}
			
			// fill
			cell.Setup(item);
		
			// return
			return cell;
		}
		
		public float GetHeightForCellIndexInTableView(TableView tableView, int index)
		{
			// Every row gets the same height, which depends only on the current interface display
			// mode.
			return _analyticsLogTableViewCellReceivedPrefab.ComputePreferredHeight();
		}
		
		public int GetNumberOfCellsInTableView(TableView tableView)
		{
			// Requires a log to be assigned: unlike UpdateMessage, this reads _analyticsLog
			// without a null check.
			return _analyticsLog.Size;
		}
		#endregion
		
		#region Cell Selection
		/// <summary>
		/// Builds the details text for the selected row: the event type in bold, one line per
		/// property, then the item's free-form details.
		/// </summary>
		private void OnCellSelected(int index)
		{
			// item
			AnalyticsLog.Item item = _analyticsLog.ItemAtIndex(index);
			
			// details
			string details = "<b>" + item.EventType + "</b>\n";
			if (item.Properties != null)
			{
				foreach (var kvp in item.Properties)
				{
					Color color;
					// The log classifies each key against the event type, and any type other than
					// Header, Standard or Custom falls back to the default colour.
					AnalyticsLog.Item.PropertyType type = AnalyticsLog.Item.TypeForPropertyOfEvent(kvp.Key, item.EventType);
					switch (type)
					{
						case AnalyticsLog.Item.PropertyType.Header:
							color = _headerPropertyColor;
							break;
						case AnalyticsLog.Item.PropertyType.Standard:
							color = _standardPropertyColor;
							break;
						case AnalyticsLog.Item.PropertyType.Custom:
							color = _customPropertyColor;
							break;
						default:
							color = _defaultPropertyColor;
							break;
					}

					// The value is also the link id, so clicking it passes the value itself to
					// OnHyperlinkClicked.
					details += $"\n[ <color=#{color.ToHex()}>{kvp.Key}</color> = <link={kvp.Value}><u>{kvp.Value}</u></link> ]";
				}
			}

			if (!string.IsNullOrEmpty(item.Details))
			{
				details += "\n" + item.Details;
			}

			_detailsLabel.text = details;
			DisplayedContent = ContentType.Details;
		}
		
		/// <summary>
		/// Copies the clicked link id, which is a property value from the details text, to the
		/// system clipboard.
		/// </summary>
		public void OnHyperlinkClicked(string linkId)
		{
			//save to clipboard
			GUIUtility.systemCopyBuffer = linkId;
		}
		#endregion
	}
}
