/*
 * Presents the server log as a filtered, scrollable table with a details panel, acting as the
 * TableView's data source. Assigning ScalableServerLog binds three callbacks (full reload, item
 * added, item removed), which refilter the log into _items and update the table. Table row indexes
 * always refer to _items, not to the log. The severity slider sets the minimum severity the filter
 * keeps. Selecting a row swaps the log panel for the details panel, and the export button writes
 * the filtered items to a text file.
 */
using System.Collections.Generic;
using System.IO;
using System.Text;
using TorsaNix.Foundation;
using TorsaNix.Network.ScalableServer;
using TorsaNix.Utils;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

namespace TorsaNix.UserInterface
{
    public class ScalableServerLogContentController : MonoBehaviour, ITableViewDataSource
    {
        [SerializeField] private TableView           _tableView;
        [SerializeField] private TextMeshProUGUI     _messageLabel;
        [SerializeField] private TextMeshProUGUI     _detailsLabel;
        [SerializeField] private TextMeshProUGUI     _severityLabel;
        [SerializeField] private Slider              _severitySlider;
        [SerializeField] private GameObject          _exportToFileButton;
        [Space(20)]
        [SerializeField] private ScalableServerLogTableViewCell      _scalableServerLogTableViewCellReceivedPrefab;
        [SerializeField] private ScalableServerLogTableViewCell      _scalableServerLogTableViewCellSentPrefab;
        [SerializeField] private ScalableServerLogTableViewCell      _scalableServerLogTableViewCellMessagePrefab;
        [Space(20)]
        [SerializeField] private GameObject          _logContent;
        [SerializeField] private GameObject          _detailsContent;
        
        private enum ContentType
        {
            Log,
            Details
        };
        private ContentType? _displayedContent;
        
        /// <summary>
        /// Minimum severity that FilterLogItems keeps. It holds the enum's default value until the
        /// slider moves.
        /// </summary>
        private GalterixLogger.Severity _severity;
        /// <summary>
        /// Null shows neither panel. Otherwise the setter activates the panel matching the new
        /// value and hides the other.
        /// </summary>
        private ContentType? DisplayedContent
        {
            get => _displayedContent;
            set
            {
                _displayedContent = value;
                bool logContentIsDisplayed = _displayedContent.HasValue && _displayedContent.Value == ContentType.Log;
                bool detailsContentIsDisplayed = _displayedContent.HasValue && _displayedContent.Value == ContentType.Details;
                if(_logContent != null) _logContent.SetActive( logContentIsDisplayed);
                if(_detailsContent != null) _detailsContent.SetActive( detailsContentIsDisplayed);
            }
        }
  
        ScalableServerLog _scalableServerLog;
        public ScalableServerLog ScalableServerLog
        {
            get  => _scalableServerLog;
            set
            {
                // Releases the callbacks bound to the previously assigned log before switching, so
                // only the current log drives this table.
                if (_scalableServerLog != null)
                {
                    _scalableServerLog.UnBind();
                }

                _scalableServerLog = value;

                if (_scalableServerLog != null)
                {
                    // Each callback returns early while this component is not active and enabled.
                    // Changes made while it is hidden appear at the next Reload.
                    _scalableServerLog.Bind(
                        () =>
                        {
                            if(!isActiveAndEnabled) return;
                            
                            Reload();
                        },
                        (idx, item) =>
                        {
                            if(!isActiveAndEnabled) return;
                            
                            // Refilters before searching, so the new item's position among the
                            // filtered items is known. An item below the severity threshold gets
                            // index -1, and no cell is inserted.
                            FilterLogItemsAndUpdateMessage();

                            int index = _items.IndexOf(item);
                            if (index >= 0)
                            {
                                _tableView.InsertCellAtIndex(index);
                            }
                        },
                        (idx, item) =>
                        {
                            if(!isActiveAndEnabled) return;
                            
                            // The position is looked up before refiltering, because the removed
                            // item is no longer in _items afterwards.
                            int index = _items.IndexOf(item);

                            FilterLogItemsAndUpdateMessage();

                            if (index >= 0)
                            {
                                _tableView.RemoveCellAtIndex(index);
                            }
                        });
                                    
                    // Reloads at once only when visible; otherwise a later Reload fills the table.
                    if (isActiveAndEnabled)
                    {
                        Reload();
                    }
                }
            }
        }
        
        private List<ScalableServerLog.Item> _items = new List<ScalableServerLog.Item> { };

        void Awake()
        {
            // Set in Awake so the table has its data source before the first Reload in Start.
            _tableView.DataSource = this;
            _tableView.OnCellSelected += OnCellSelected;
        }

        void Start()
        {
            DisplayedContent = ContentType.Log;
            // The export button is shown only when the IsDesktop preference is set.
            _exportToFileButton.SetActive( CoreApplication.Instance.Preferences.IsDesktop);
            _tableView.ScrollingStartingOrder = TableView.ScrollAnchor.Bottom;
            Reload();
        }
        
        public void OnExportToFileButtonClicked()
        {
            // Output goes to a Debug folder under Application.persistentDataPath, created if
            // absent, in the single file ServerLog.txt, which each export overwrites.
            var folderPath = Application.persistentDataPath + "/Debug/";
            if (!Directory.Exists(folderPath))
            {
                Directory.CreateDirectory(folderPath);
            }
            
            var filePath = folderPath + "ServerLog.txt";

                // The file is first created empty. A failure here is logged and rethrown, which
                // ends the export.
                if (!File.Exists(filePath))
                {
                    // Create a file to write to.
                    try
                    {
                        var tmp = File.CreateText(filePath);
                        tmp.Close();
                    }
                    catch (System.Exception e)
                    {
                        Debug.Log(e);
                        throw;
                    }
                }

                StringBuilder text = new StringBuilder();
                text.AppendLine("Product: " + Application.productName);
                text.AppendLine("Version: " + Application.version);
                text.AppendLine("Unity Version: " + Application.unityVersion);
                text.AppendLine("Unity SDK Version: " + SDKVersionManager.Version());
                text.AppendLine($"Date: {System.DateTime.Now:yyyy-MM-dd HH:mm:ss}");
                text.AppendLine();
                
                // Only the filtered _items are exported, not the whole log. They are written from
                // last to first, each followed by a blank line, after a header with product,
                // version, Unity and SDK versions and the local time.
                for (int i = _items.Count-1; i >= 0; i--)
                {
                    var item = _items[i];
                    text.AppendLine(item.PrettyPrint());
                    text.AppendLine();
                }

                var finalText = text.ToString();
                File.WriteAllText( filePath, finalText);
            
            CoreApplicationDelegate.RevealInFinder(filePath);
        }
        
        public void OnClearButtonClicked()
        {
            _scalableServerLog?.Clear();
        }
        
        public void OnServeritySliderValueChanged()
        {
            // The slider's float value is cast to the severity enum, which truncates toward zero,
            // so 2.6 selects the severity with underlying value 2. Reload then refilters with the
            // new threshold.
            _severity = (GalterixLogger.Severity) _severitySlider.value;
            _severityLabel.text = $"Verbose: {_severity}";
            Reload();
        }
        
        public void OnCloseDetailsButtonClicked()
        {
            _detailsLabel.text = "";
            DisplayedContent = ContentType.Log;
        }

        /// <summary>
        /// Refilters and rebuilds every row. It is used for the initial fill, severity changes, tab
        /// selection and the log's reload callback.
        /// </summary>
        public void Reload()
        {
            FilterLogItemsAndUpdateMessage();
            _tableView.ReloadData();
        }

        private void FilterLogItemsAndUpdateMessage()
        {
            FilterLogItems();
            UpdateMessage();
        }
        
        private void FilterLogItems()
        {
            // The list is rebuilt from scratch each time; with no log assigned it stays empty.
            _items.Clear();
            
            if (_scalableServerLog == null) return;
            
            for (int i = 0; i < _scalableServerLog.Size; i++)
            {
                var item = _scalableServerLog.ItemAtIndex(i);
                // Keeps items at or above the chosen severity, in log order.
                if (item.Severity >= _severity)
                {
                    _items.Add(item);
                }
            }
        }

        private void UpdateMessage()
        {
            // Shows the filtered count over the total, for example "12 / 40 messages", and is
            // blank when no log is assigned.
            _messageLabel.text = _scalableServerLog == null ? "" : $"{_items.Count} / {_scalableServerLog.Size} messages";
        }
        
        public TableViewCell GetCellForIndexInTableView(TableView tableView, int index)
        {
            ScalableServerLogTableViewCell cell = null;
            
            var item = _items[index];
            // The three sent-side types share one prefab, while received requests and plain
            // messages each have their own. Each case reuses a pooled cell by the prefab's
            // ReuseIdentifier before instantiating a new one. A type outside these cases returns
            // null.
            switch (item.Type)
            {
                    case ScalableServerLog.Item.ItemType.RequestToBeSent:
                    case ScalableServerLog.Item.ItemType.RequestBeingSent:
                    case ScalableServerLog.Item.ItemType.RequestSent:
                        cell = tableView.GetReusableCell(_scalableServerLogTableViewCellSentPrefab.ReuseIdentifier) as ScalableServerLogTableViewCell;
                        if (cell == null)
                        {
                            cell = Instantiate(_scalableServerLogTableViewCellSentPrefab);
                        }
                        cell.Setup( item);
                        break;
                    case ScalableServerLog.Item.ItemType.RequestReceived:
                        cell = tableView.GetReusableCell(_scalableServerLogTableViewCellReceivedPrefab.ReuseIdentifier) as ScalableServerLogTableViewCell;
                        if (cell == null)
                        {
                            cell = Instantiate(_scalableServerLogTableViewCellReceivedPrefab);
                        }
                        cell.Setup( item);
                        break;
                    case ScalableServerLog.Item.ItemType.Message:
                        cell = tableView.GetReusableCell(_scalableServerLogTableViewCellMessagePrefab.ReuseIdentifier) as ScalableServerLogTableViewCell;
                        if (cell == null)
                        {
                            cell = Instantiate(_scalableServerLogTableViewCellMessagePrefab);
                        }
                        cell.Setup( item);
                        break;
            }

            return cell;
        }

        public float GetHeightForCellIndexInTableView(TableView tableView, int index)
        {
            // Height is measured on the prefab chosen by the same type mapping as
            // GetCellForIndexInTableView. It uses the item's Summary at the table's content width,
            // so rows can be sized before a cell exists.
            var item = _items[index];

            ScalableServerLogTableViewCell cellPrefab = null;
                        
            switch (item.Type)
            {
                    case ScalableServerLog.Item.ItemType.RequestToBeSent:
                    case ScalableServerLog.Item.ItemType.RequestBeingSent:
                    case ScalableServerLog.Item.ItemType.RequestSent:
                        cellPrefab = _scalableServerLogTableViewCellSentPrefab;
                    break;
                    
                    case ScalableServerLog.Item.ItemType.RequestReceived:
                        cellPrefab = _scalableServerLogTableViewCellReceivedPrefab;
                        break;
                    
                    case ScalableServerLog.Item.ItemType.Message:
                        cellPrefab = _scalableServerLogTableViewCellMessagePrefab;
                        break;
            }
            
            return cellPrefab.ComputePreferredHeight( item.Summary, tableView.ContentWidth);
        }

        public int GetNumberOfCellsInTableView(TableView tableView)
        {
            return _items.Count;
        }
        
        private void OnCellSelected(int index)
        {
            // The details text is the request name and number, the packet id, a blank line, then
            // the full Details. Showing it hides the log panel until OnCloseDetailsButtonClicked.
            var item = _items[index];

            var text = $"{item.RequestName} ({item.RequestNumber})\n" +
                       $"#{item.PacketId}\n" +
                       $"\n" +
                       $"{item.Details}";
            
            _detailsLabel.text = text;
            DisplayedContent = ContentType.Details;
        }
    }
}
