/*
 * Shows one of several GameObjects according to a player's presence. The presence comes either
 * from the lobby presence manager for a global id, or from the game workflow's in-game presence
 * event for a local id. An Init method stores one id and clears the other.
 * StartListeningToPresence then subscribes to the matching source and pushes the current status at
 * once, and StopListeningToPresence removes that subscription. OnEnable and OnDisable repeat the
 * start and stop, and both sources end in UpdateDisplay.
 */
using System.Collections.Generic;
using TorsaNix.Foundation;
using TorsaNix.Network.ScalableServer;
using UnityEngine;

namespace TorsaNix.UserInterface
{
    public class PresenceUI : MonoBehaviour, IPresenceSubscriber
    {
        [System.Serializable]
        public struct Item
        {
            public PresenceStatus PresenceStatus;
            public GameObject     Target;
        }

        [SerializeField] private Item[] _items;

        int? _localId;
        int? _globalId;

        public void InitWithPlayerGlobalId(int globalId)
        {
            if (CoreApplication.Instance.ScalableServerManager == null ||
                CoreApplication.Instance.ScalableServerManager.LobbyPresenceManager == null)
            {
                return;
            }

            // Unsubscribe with the old id before it is overwritten, otherwise the earlier
            // subscription could no longer be removed.
            StopListeningToPresence();
            _localId = null;
            _globalId = globalId;

            StartListeningToPresence();
        }

        public void InitWithPlayerLocalId(int localId)
        {
            if (CoreApplication.Instance.ScalableServerManager == null ||
                CoreApplication.Instance.ScalableServerManager.LobbyPresenceManager == null)
            {
                return;
            }

            StopListeningToPresence();
            // The value is stored one above what was passed in, so 0 becomes 1. This stored value
            // is both the key matched in presence dictionaries and the id given to
            // PlayerInGamePresence.
            _localId = localId + 1;
            _globalId = null;

            StartListeningToPresence();
        }

        void OnEnable()
        {
            StartListeningToPresence();
        }

        void OnDisable()
        {
            if(CoreApplication.IsQuitting) return;
            
            StopListeningToPresence();
        }

        void StartListeningToPresence()
        {
            // A disabled component does not subscribe here. OnEnable calls this method again later
            // with whatever id is stored by then.
            if (!enabled) return;
            
            if (_globalId != null)
            {
                CoreApplication.Instance.ScalableServerManager.LobbyPresenceManager.Subscribe( _globalId.Value, this);
                UpdatePresence( _globalId.Value, CoreApplication.Instance.ScalableServerManager.LobbyPresenceManager.GetPresenceStatus( _globalId.Value));
            }
            else if (_localId != null)
            {
                CoreApplication.Instance.ScalableServerManager.GameWorkflow.PresenceDidChange += GameWorkflowOnPresenceDidChange;
            
                var presence = CoreApplication.Instance.ScalableServerManager.GameWorkflow.PlayerInGamePresence( _localId.Value);
            
                // Sends the current presence through the same handler as live changes, as a
                // one-entry dictionary, so the display is set without waiting for an event.
                GameWorkflowOnPresenceDidChange(new Dictionary<int, GameWorkflow.Presence> {{ _localId.Value, presence }});
            }
        }

        void StopListeningToPresence()
        {
            if (_globalId != null)
            {
                CoreApplication.Instance.ScalableServerManager.LobbyPresenceManager.Unsubscribe(_globalId.Value, this);
            }
            else if (_localId != null)
            {
                CoreApplication.Instance.ScalableServerManager.GameWorkflow.PresenceDidChange -= GameWorkflowOnPresenceDidChange;
            }
        }

        public void UpdatePresence(int playerWWWId, PresenceStatus newStatus)
        {
            UpdateDisplay(newStatus);
        }

        void GameWorkflowOnPresenceDidChange(Dictionary<int, GameWorkflow.Presence> presences)
        {
            foreach (var kvp in presences)
            {
                // Only the entry for the stored local id is used. Other players in the same
                // notification are ignored, and the loop stops at the first match.
                if (kvp.Key == _localId.Value)
                {
                    // Maps game-workflow presence onto display statuses: present shows Away,
                    // inGame shows Present, absent shows Absent, and unknown or any other value
                    // shows Unknown.
                    switch (kvp.Value)
                    {
                            case GameWorkflow.Presence.present:
                                UpdateDisplay(PresenceStatus.Away);
                                break;
                            case GameWorkflow.Presence.inGame:
                                UpdateDisplay(PresenceStatus.Present);
                                break;
                            case GameWorkflow.Presence.absent:
                                UpdateDisplay(PresenceStatus.Absent);
                                break;
                            case GameWorkflow.Presence.unknown:
                            default :
                                UpdateDisplay(PresenceStatus.Unknown);
                            break;
                    }
                    return;
                }
            }
        }

        /// <summary>
        /// Hides every target first, then activates the Target of the first item whose status
        /// matches. If no item matches, all targets stay hidden, and later items with the same
        /// status are never shown.
        /// </summary>
        void UpdateDisplay(PresenceStatus status)
        {
            foreach (var item in _items)
            {
                if (item.Target != null)
                {
                    item.Target.SetActive(false);
                }
            }

            foreach (var item in _items)
            {
                if (item.PresenceStatus == status)
                {
                    if (item.Target != null)
                    {
                        item.Target.SetActive(true);
                    }
                    return;
                }
            }
        }
    }
}
