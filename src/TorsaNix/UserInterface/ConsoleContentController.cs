/*
 * Shows a console's items in a TableView, filtered by a minimum severity, with running counts of
 * infos, warnings and errors, and a details pane that swaps with the log pane. Assigning Console
 * binds three callbacks: a full recount and reload, and two per-item callbacks that insert or
 * remove the matching table cell. The counts always cover every console item, while _items holds
 * only the items that pass the severity filter. Table indices refer to _items, so it must be
 * rebuilt before the table is reloaded or edited. Buttons wired in the inspector show key-value
 * store contents, reveal files, clear the console or close the details pane.
 */
using System;
using System.Collections.Generic;

using TorsaNix.Foundation;
using TorsaNix.Utils;

using UnityEngine;
using UnityEngine.UI;

using TMPro;
using Application = UnityEngine.Application;
using Console = TorsaNix.Foundation.Console;

namespace TorsaNix.UserInterface
{
    /// <summary>
    /// Acts as the table's data source: the table asks it for the row count, each row's cell and
    /// the row height.
    /// </summary>
    public class ConsoleContentController : MonoBehaviour, ITableViewDataSource
    {
        #region Enum

        private enum ContentType
        {
            Log,
            Details
        }

        #endregion


        #region Mono

        private void Awake()
        {
            // Wired in Awake so the table already has its data source when Start calls Reload.
            _tableView.DataSource    = this;
            _tableView.OnCellSelected += OnCellSelected;
        }

        private void Start()
        {
            // Opens on the log pane; the setter also hides the details pane.
            DisplayedContent = ContentType.Log;

            CoreApplicationDelegate applicationDelegate = CoreApplication.Instance.CoreApplicationDelegate;
            // If debugToolsParameters is missing, the null-conditional yields null and the button
            // is hidden.
            _showPlayerPrefsButton.SetActive(applicationDelegate.debugToolsParameters?.trackKeyValueStoreUsage ?? false);
            // The file-reveal buttons appear only on desktop, as reported by Preferences.
            _revealLogFileButton.SetActive(CoreApplication.Instance.Preferences.IsDesktop);
            _revealLocalFilesButton.SetActive(CoreApplication.Instance.Preferences.IsDesktop);

            _tableView.ScrollingStartingOrder = TableView.ScrollAnchor.Bottom;

            // This first Reload shows items that the console held before the component started.
            Reload();
        }

        #endregion

        #region Inspector Events

        public void OnDeletePlayerPrefButtonClicked()
        {
            // Deletes every stored key without refreshing the view; if details are shown, they
            // keep listing the old values until reopened.
            KeyValueStore.DeleteAll();
        }

        public void OnDisplayPlayerPrefButtonClicked()
        {
            // The keys are copied into a new dictionary, so the loop walks this copy rather than
            // the store's own collection.
            Dictionary<string, Type> allKeys = new Dictionary<string, Type>(KeyValueStore.Instance.Keys);

            string log = $"\n<b>Key Value Store</b>\n";
            foreach (KeyValuePair<string, Type> kvp in allKeys)
            {
                string key = kvp.Key;
                Type type = kvp.Value;

                string value;
                // Values are read with the getter that matches the recorded type; a key of any
                // other type is shown as "???".
                if (type == typeof(int))
                {
                    value = $"{KeyValueStore.GetInt(key, 0)} <i>(int)</i>";
                }
                else if (type == typeof(float))
                {
                    value = $"{KeyValueStore.GetFloat(key, 0)} <i>(float)</i>";
                }
                else if (type == typeof(string))
                {
                    value = $"{KeyValueStore.GetString(key, "")} <i>(string)</i>";
                }
                else
                {
                    value = "???";
                }

                // Keys that were recorded but are no longer in the store are drawn in grey. For
                // example, a deleted int key shows "0 (int)" in grey, because GetInt falls back to
                // 0.
                if (KeyValueStore.HasKey(key))
                    log += $"\n[ <b>{key}</b> = {value} ]";
                else
                    log += $"\n<color=#{"808080FF"}>[ <b>{key}</b> = {value} ]</color>";
            }

            _detailsLabel.text = log;
            DisplayedContent = ContentType.Details;
        }

        public void RevealLogFileInFinderButtonClicked()
        {
            CoreApplicationDelegate.RevealInFinder(Application.consoleLogPath);
        }

        public void RevealLocalFilesInFinderButtonClicked()
        {
            CoreApplicationDelegate.RevealInFinder(Application.persistentDataPath);
        }

        public void OnClearButtonClicked()
        {
            _console?.Clear();
        }

        public void OnServeritySliderValueChanged()
        {
            // The slider's float value is cast to the severity enum through its underlying
            // integer, so a value of 2 selects the member numbered 2. Reload then applies the new
            // threshold.
            _severity = (GalterixLogger.Severity) _severitySlider.value;
            _severityLabel.text = String.Format("Verbose: {0}", _severity);
            Reload();
        }

        public void OnCloseDetailsButtonClicked()
        {
            // The details text is cleared on close, so stale details never remain in the hidden
            // pane.
            _detailsLabel.text = "";
            DisplayedContent = ContentType.Log;
        }

        #endregion

        #region Methods

        /// <summary>
        /// Counts are recomputed only when a console is bound. Filtering then rebuilds _items, and
        /// ReloadData must come last because it reads _items through the data-source methods.
        /// </summary>
        public void Reload()
        {
            if (_console != null)
                ComputeStats();
            FilterLogItemsAndUpdateMessage();

            _tableView.ReloadData();
        }

        private void FilterLogItemsAndUpdateMessage()
        {
            // Filtering must come before UpdateMessage, which reads the counts but also checks for
            // a console.
            FilterLogItems();

            UpdateMessage();
        }

        /// <summary>
        /// Rebuilds _items from scratch in console order. With no console the list stays empty.
        /// </summary>
        private void FilterLogItems()
        {
            _items.Clear();

            if (_console == null)
                return;

            for (int idx = 0; idx < _console.Size; idx++)
            {
                Console.Item item = _console.ItemAtIndex(idx);

                // The comparison uses the enum's numeric order: with _severity at 3, an item of
                // severity 2 is skipped and items of 3 or more are kept.
                if (item.Severity < _severity)
                    continue;

                _items.Add(item);
            }
        }

        /// <summary>
        /// Resets all three counters and recounts every console item, whatever the current filter.
        /// </summary>
        private void ComputeStats()
        {
            _infosCount = _errorsCount = _warningsCount = 0;
            for (int idx = 0; idx < _console.Size; idx++)
            {
                Console.Item item = _console.ItemAtIndex(idx);
                AddItemToStats(item);
            }
        }

        private void AddItemToStats(Console.Item item)
        {
            switch (item.Severity)
            {
                case GalterixLogger.Severity.Notice:
                case GalterixLogger.Severity.Info:
                case GalterixLogger.Severity.Debug:
                case GalterixLogger.Severity.Trace:
                // default shares the info branch, so any severity not listed is counted as an
                // info.
                default:
                    _infosCount++;
                    break;

                case GalterixLogger.Severity.Warning:
                    _warningsCount++;
                    break;

                case GalterixLogger.Severity.Error:
                case GalterixLogger.Severity.Fatal:
                    _errorsCount++;
                    break;
            }
        }

        /// <summary>
        /// Mirrors AddItemToStats case by case; the two switches must stay in step, or removals
        /// will decrement a different counter than the addition increased.
        /// </summary>
        private void RemoveItemFromStats(Console.Item item)
        {
            switch (item.Severity)
            {
                case GalterixLogger.Severity.Notice:
                case GalterixLogger.Severity.Info:
                case GalterixLogger.Severity.Debug:
                case GalterixLogger.Severity.Trace:
                default:
                    _infosCount--;
                    break;

                case GalterixLogger.Severity.Warning:
                    _warningsCount--;
                    break;

                case GalterixLogger.Severity.Error:
                case GalterixLogger.Severity.Fatal:
                    _errorsCount--;
                    break;
            }
        }

        private void UpdateMessage()
        {
            if (_console == null)
            {
                // With no console the summary is blank rather than showing stale counts.
                _messageLabel.text = "";
                return;
            }
            
            _messageLabel.text = $"Info: {_infosCount}  <color=#{"EA9D00"}>Warning: {_warningsCount}</color>  <color=#{"FF2E00"}>Error: {_errorsCount}</color>";
        }

        #endregion

        #region Table View Data Source

        public TableViewCell GetCellForIndexInTableView(TableView tableView, int index)
        {
            // The index refers to the filtered list, not to the console.
            Console.Item item = _items[index];

            // A free cell with the prefab's reuse identifier is reused. A new one is instantiated
            // only when none is free.
            ConsoleTableViewCell consoleTableViewCell = tableView.GetReusableCell(_consoleTableViewCellPrefab.ReuseIdentifier) as ConsoleTableViewCell;
            if (consoleTableViewCell == null)
            {
                consoleTableViewCell = Instantiate(_consoleTableViewCellPrefab);
            }

            consoleTableViewCell.Setup(item);
            return consoleTableViewCell;
        }

        public float GetHeightForCellIndexInTableView(TableView tableView, int index)
        {
            // Every row gets the same height, chosen by the current interface display mode.
            return _consoleTableViewCellPrefab.ComputePreferredHeight();
        }

        public int GetNumberOfCellsInTableView(TableView tableView)
        {
            return _items.Count;
        }

        private void OnCellSelected(int index)
        {
            // Selecting a row shows that item's full log string and full stack trace in the
            // details pane.
            Console.Item item = _items[index];

            string msg = $"\n\n{item.CompleteLogString}\n\n{item.CompleteStackTrace}";
            _detailsLabel.text = msg;
            DisplayedContent = ContentType.Details;
        }

        #endregion

        #region Attributes

        [SerializeField] private TableView       _tableView;
        [SerializeField] private TextMeshProUGUI _messageLabel;
        [SerializeField] private TextMeshProUGUI _detailsLabel;

        [SerializeField] private TextMeshProUGUI _severityLabel;
        [SerializeField] private Slider          _severitySlider;

        [SerializeField] private GameObject _showPlayerPrefsButton;
        [SerializeField] private GameObject _revealLogFileButton;
        [SerializeField] private GameObject _revealLocalFilesButton;
        
        [Space]
        [SerializeField] private ConsoleTableViewCell _consoleTableViewCellPrefab;
        [Space]
        [SerializeField] private GameObject _logContent;
        [SerializeField] private GameObject _detailsContent;

        /// <summary>
        /// The filtered view of the console that the table rows refer to.
        /// </summary>
        private List<TorsaNix.Foundation.Console.Item> _items = new List<TorsaNix.Foundation.Console.Item>();

        /// <summary>
        /// Null until Start. A null value hides both panes.
        /// </summary>
        private ContentType? _displayedContent;

        /// <summary>
        /// Starts at the enum's zero value until the slider first changes it.
        /// </summary>
        private GalterixLogger.Severity _severity;

        private int _infosCount;
        private int _errorsCount;
        private int _warningsCount;

        #endregion
        
        #region Getters / Setters

        private ContentType? DisplayedContent
        {
            get { return _displayedContent; }
            set
            {
                _displayedContent = value;

                // Each pane is shown only when the value names it, so at most one pane is active
                // at a time.
                bool mustShowLog = _displayedContent.HasValue && _displayedContent.Value == ContentType.Log;
                bool mustShowDetails = _displayedContent.HasValue && _displayedContent.Value == ContentType.Details;
                
                if (_logContent != null)
                {
                    _logContent.SetActive(mustShowLog);
                }

                if (_detailsContent != null)
                {
                    _detailsContent.SetActive(mustShowDetails);
                }
            }
        }

        /// <summary>
        /// Assigning a console unbinds the previous one, then binds the new one. Events that arrive
        /// while this object is inactive are dropped, and Reload rebuilds the counts.
        /// </summary>
        public Console Console
        {
            get { return _console; }
            set
            {
                // The previous console is unbound before the field changes, so it stops calling
                // into this view.
                if (_console != null)
                {
                    _console.UnBind();
                }

                _console = value;
                if (_console != null)
                {
                    // A no-argument callback that recounts everything and reloads the table.
                    _console.Bind(() =>
                                  {
                                      if (!isActiveAndEnabled)
                                          return;

                                      ComputeStats();
                                      Reload();
                                  },
                                  (idx, item) =>
                                  {
                                      if (!isActiveAndEnabled)
                                          return;

                                      // Counts are updated by one step, but _items is fully
                                      // refiltered. IndexOf then returns -1 when the new item
                                      // falls below the threshold, and no cell is inserted.
                                      AddItemToStats(item);
                                      FilterLogItemsAndUpdateMessage();

                                      int cellIdx = _items.IndexOf(item);
                                      if (cellIdx >= 0)
                                      {
                                          _tableView.InsertCellAtIndex(cellIdx);
                                      }
                                  },
                                  (idx, item) =>
                                  {
                                      if (!isActiveAndEnabled)
                                          return;

                                      // The index is taken before refiltering, because the removed
                                      // item will no longer be in the rebuilt _items.
                                      int cellIdx = _items.IndexOf(item);

                                      RemoveItemFromStats(item);
                                      FilterLogItemsAndUpdateMessage();

                                      if (cellIdx >= 0)
                                      {
                                          _tableView.RemoveCellAtIndex(cellIdx);
                                      }
                                  });

                    // When inactive, the recount is left to Reload, which OnTabSelected or Start
                    // calls later.
                    if (isActiveAndEnabled)
                    {
                        ComputeStats();
                        Reload();
                    }
                }
            }
        }

        private Console _console;

        #endregion
    }
}
