/*
 * Collects Unity log messages into a bounded, newest-first list and reports each change through
 * callbacks set with Bind. StartListening subscribes to Unity's threaded log event, which can fire
 * on any thread, so incoming messages are parsed into Items and only queued under a lock.
 * HandleThreadedLogMessages must then be called to move queued Items into the visible list through
 * _Push. _Push inserts at index 0, trims the oldest entries from the end, and may ask the
 * application delegate to show the console for error-level entries. Clear empties the list and
 * signals a full reload instead of per-item removals.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using Stopwatch = System.Diagnostics.Stopwatch;
using Timer = System.Timers.Timer;

using UnityEngine;
using UnityEngine.UI;

using TorsaNix.Utils;

namespace TorsaNix.Foundation
{
    public class Console {

        public delegate void ConsoleDidReload();
        public delegate void ConsoleDidInsertAtIndex(int index, Console.Item item);
        public delegate void ConsoleDidRemoveAtIndex(int index, Console.Item item);

        private const string _kModuleName = "Console";

        private int _maximumSize;
        private List<Item> _items = new List<Item>();
        private List<Item> _threadedItems = new List<Item>();

        private ConsoleDidReload _consoleDidReload;
        private ConsoleDidInsertAtIndex _consoleDidInsertAtIndex;
        private ConsoleDidRemoveAtIndex _consoleDidRemoveAtIndex;

        public Console(int maximumSize) {
            _maximumSize = maximumSize;
        }

        /// <summary>
        /// Replaces all three callbacks at once; _Push and Clear invoke them synchronously, and a
        /// null callback is skipped.
        /// </summary>
        public void Bind(ConsoleDidReload didReload,
            ConsoleDidInsertAtIndex didInsertAtIndex,
            ConsoleDidRemoveAtIndex didRemoveAtIndex) {
            _consoleDidReload = didReload;
            _consoleDidInsertAtIndex = didInsertAtIndex;
            _consoleDidRemoveAtIndex = didRemoveAtIndex;
        }

        public void UnBind() {
            _consoleDidReload = null;
            _consoleDidInsertAtIndex = null;
            _consoleDidRemoveAtIndex = null;
        }

        public void StartListening() {
            Application.logMessageReceivedThreaded += DidReceiveLogMessageThreaded;
        }

        public void StopListening() {
            Application.logMessageReceivedThreaded -= DidReceiveLogMessageThreaded;
        }

        private void DidReceiveLogMessage(string logString, string stackTrace, LogType type) {
            _Push(Item.CreateItem(logString, stackTrace, type));
        }

        /// <summary>
        /// The lock is needed because this runs on whatever thread logged, while the queue is
        /// drained elsewhere.
        /// </summary>
        private void DidReceiveLogMessageThreaded(string logString, string stackTrace, LogType type) {
            var item = Item.CreateItem(logString, stackTrace, type);
            lock (_threadedItems) {
                _threadedItems.Add(item);
            }
        }

        /// <summary>
        /// Holds the same lock for the whole drain, so loggers on other threads wait until it
        /// finishes. Items are pushed in arrival order, so the last one queued ends at index 0.
        /// </summary>
        public void HandleThreadedLogMessages() {
            lock (_threadedItems) {
                for (int i = 0; i < _threadedItems.Count; i++) {
                    var item = _threadedItems[i];
                    _Push(item);
                }
                _threadedItems.Clear();
            }
        }

        private void _Push(Item item) {
            var index = 0;
            _items.Insert(index, item);
            _consoleDidInsertAtIndex?.Invoke(index, item);
            // Drops entries from the end, which holds the oldest. With _maximumSize 3 and a fourth
            // push, index 3 is removed and reported. With 0, the new item is removed right after
            // its insert callback.
            while (_items.Count > _maximumSize) {
                var removeIndex = _items.Count - 1;
                var removedItem = ItemAtIndex(removeIndex);
                _items.RemoveAt(removeIndex);
                _consoleDidRemoveAtIndex?.Invoke(removeIndex, removedItem);
            }

            // Compares by enum order. The console opens only when the debug tools parameters exist
            // and showConsoleOnError is true.
            if (item.Severity >= GalterixLogger.Severity.Error) {
                if (CoreApplication.Instance.CoreApplicationDelegate.debugToolsParameters?.showConsoleOnError == true) {
                    CoreApplication.Instance.CoreApplicationDelegate.DisplayConsoleContent();
                }
            }
        }

        public int Size => _items.Count;

        public Item ItemAtIndex(int idx) {
            return _items[idx];
        }

        /// <summary>
        /// Items still queued by other threads are kept and will appear on the next drain.
        /// </summary>
        public void Clear() {
            _items.Clear();
            _consoleDidReload?.Invoke();
        }

        [Serializable]
        public class Item {

            public string CompleteLogString { get; private set; }
            public string CompleteStackTrace { get; private set; }
            public string GalterixLoggerModule { get; private set; }
            public string GalterixLoggerMessage { get; private set; }
            public string TopOfStackTrace { get; private set; }
            public GalterixLogger.Severity Severity { get; private set; }

            /// <summary>
            /// Builds a parsed snapshot of one log message.
            /// </summary>
            public static Item CreateItem(string logString, string stackTrace, LogType type) {
                var item = new Item();
                item.CompleteLogString = logString;
                item.CompleteStackTrace = stackTrace;

                GalterixLogger.Severity? severity = null;

                // GalterixLogger splits
                var GalterixLoggerComponents = logString.Split(new char[] { '[', ']' }).Where(component => !String.IsNullOrEmpty(component)).ToList();
                // Example: "[x][Error][Net] lost" splits to "x", "Error", "Net", " lost" once
                // empty pieces are dropped. That gives Severity Error, module "Net" (untrimmed)
                // and message "lost". Message pieces are trimmed and joined with no separator.
                if (GalterixLoggerComponents.Count > 3) {
                    foreach (var value in Enum.GetNames(typeof(GalterixLogger.Severity))) {
                        if (GalterixLoggerComponents[1].Trim() == value) {
                            severity = (GalterixLogger.Severity)Enum.Parse(typeof(GalterixLogger.Severity), value);
                        }
                    }
                    item.GalterixLoggerModule = GalterixLoggerComponents[2];
                    item.GalterixLoggerMessage = "";
                    for (var i = 3; i < GalterixLoggerComponents.Count; i++) {
                        item.GalterixLoggerMessage += GalterixLoggerComponents[i].Trim();
                    }
                }

                // Used when fewer than four bracket components exist or component 1 names no
                // Severity.
                if (severity == null) {
                    switch (type) {
                        case LogType.Error:
                        case LogType.Assert:
                        case LogType.Exception:
                            severity = GalterixLogger.Severity.Error;
                            break;
                        case LogType.Warning:
                            severity = GalterixLogger.Severity.Warning;
                            break;
                        default:
                            severity = GalterixLogger.Severity.Debug;
                            break;
                    }
                }
                item.Severity = severity.Value;

                // Picks the first line that does not come from the logger or UnityEngine.Debug.
                // TopOfStackTrace stays null when every line matches.
                foreach (var component in stackTrace.Split(new char[] { '\r', '\n' }).ToList()) {
                    if (component.Contains("GalterixLogger") || component.Contains("UnityEngine.Debug")) {
                        continue;
                    }
                    item.TopOfStackTrace = component;
                    break;
                }

                return item;
            }

            public string PrettyPrint() {
                return $"{CompleteLogString}\n{CompleteStackTrace}";
            }
        }
    }
}
