/*
 * Tracks the presence status of players that local subscribers ask about, and pushes changes to
 * them. Subscribe creates a cached entry for each player, registers the new ids with the general
 * workflow and hooks the lobby and presence events once. Each of those events recomputes every
 * cached status and calls the subscribers whose player changed. When a player's last subscriber
 * leaves, the entry is dropped at once, but the id waits in a pending set. A repeating timer,
 * started on authentication and stopped on deauthentication, flushes that set by unregistering the
 * ids. Init must run first, since it wires the authentication handlers that drive the timer.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Timers;
using com.zenmerix;
using TorsaNix.Foundation;


namespace TorsaNix.Network.ScalableServer
{
    public class LobbyPresenceManager : IDisposable
    {
        #region Private class

        /// <summary>
        /// Cache for one player: the subscribers to notify and the status last sent to them, which
        /// each update compares against so only changes are pushed.
        /// </summary>
        private class SubscriptionItem
        {
            public HashSet<IPresenceSubscriber> Subscribers;

            public PresenceStatus LastStatus;
        }

        #endregion

        #region Constants and members

        /// <summary>
        /// Holds one entry per player with at least one subscriber; an entry is removed as soon as
        /// its subscriber set empties, so a count of zero means no player is watched.
        /// </summary>
        private readonly Dictionary<int, SubscriptionItem> _playerToSubscriptionItems = new Dictionary<int, SubscriptionItem>();

        /// <summary>
        /// Ids whose last subscriber left and which wait for the next timer tick to be
        /// unregistered; a new subscription removes its id from here, so an id resubscribed before
        /// the tick is not unregistered.
        /// </summary>
        private HashSet<int> _playerWWWIdsToUnregisterAfterDelay = new HashSet<int>();
        private Timer _unsubscribeTimer;

        /// <summary>
        /// Keeps the lobby and presence handlers from being attached twice; set by
        /// SubscribePresenceService and cleared by UnsubscribePresenceService.
        /// </summary>
        private bool _isListeningToWorkflows;

        private ServerConnection _serverConnection;
        private AuthenticationWorkflow _authenticationWorkflow;

        #endregion

        #region Public methods

        /// <summary>
        /// Must run before any other member and before Dispose, which uses _authenticationWorkflow;
        /// it reads the connection and authentication workflow from the manager, so those must
        /// already exist there.
        /// </summary>
        public void Init(ScalableServerManager scalableServerManager)
        {
            _serverConnection = scalableServerManager.ServerConnection;

            _authenticationWorkflow = scalableServerManager.AuthenticationWorkflow;

            _authenticationWorkflow.Authenticated += AuthenticationWorkflowDidAuthenticate;
            _authenticationWorkflow.DeAuthenticated += AuthenticationWorkflowDidDeAuthenticate;
        }

        /// <summary>
        /// Detaches the two authentication handlers attached in Init.
        /// </summary>
        public void Dispose ()
        {
            _authenticationWorkflow.Authenticated -= AuthenticationWorkflowDidAuthenticate;
            _authenticationWorkflow.DeAuthenticated -= AuthenticationWorkflowDidDeAuthenticate;
        }

        /// <summary>
        /// Pending unregistrations are flushed only while authenticated: the timer lives from
        /// Authenticated until DeAuthenticated.
        /// </summary>
        private void AuthenticationWorkflowDidAuthenticate ()
        {
            StartUnsubscribeTimer();
        }

        /// <summary>
        /// Stopping also discards every pending id without unregistering it.
        /// </summary>
        private void AuthenticationWorkflowDidDeAuthenticate ()
        {
            StopUnsubscribeTimer();
        }

        /// <summary>
        /// Adding the same subscriber twice has no effect because subscribers are kept in a
        /// HashSet. Registration and event hooking happen only when the player has no entry yet; an
        /// existing entry just gains the subscriber.
        /// </summary>
        public void Subscribe(int playerWWWId, IPresenceSubscriber subscriber)
        {
            SubscriptionItem dictionaryItem;

            if (!_playerToSubscriptionItems.TryGetValue(playerWWWId, out dictionaryItem))
            {
                dictionaryItem = CreateSubscriptionItem(playerWWWId);
                AddNewPlayerSubscription(playerWWWId);
            }

            dictionaryItem.Subscribers.Add(subscriber);
        }

        /// <summary>
        /// Batch form: ids without an entry are collected and registered in one call. Example: ids
        /// [1, 2] with 1 already watched registers [2] and adds the subscriber to both entries. If
        /// no id is new, AddNewPlayerSubscription still runs with an empty list.
        /// </summary>
        public void Subscribe(List<int> playerWWWIds, IPresenceSubscriber subscriber)
        {
            var newSubscriptions = new List<int>(playerWWWIds.Count);

            foreach(var playerWWWId in playerWWWIds)
            {
                SubscriptionItem dictionaryItem;

                if (!_playerToSubscriptionItems.TryGetValue(playerWWWId, out dictionaryItem))
                {
                    dictionaryItem = CreateSubscriptionItem(playerWWWId);
                    newSubscriptions.Add(playerWWWId);
                }

                dictionaryItem.Subscribers.Add(subscriber);
            }
            
            AddNewPlayerSubscription(newSubscriptions);
        }

        private SubscriptionItem CreateSubscriptionItem(int playerWWWId)
        {
            var subscriptionItem = new SubscriptionItem ();

            // Seeds LastStatus with the status at subscription time, so the first update notifies
            // only if the status has moved away from it.
            subscriptionItem.LastStatus = ComputeCurrentPresenceStatus(playerWWWId);

            subscriptionItem.Subscribers = new HashSet<IPresenceSubscriber> ();

            _playerToSubscriptionItems[playerWWWId] = subscriptionItem;

            return subscriptionItem;
        }

        /// <summary>
        /// Does nothing if the player has no entry or the subscriber was not in it; the entry is
        /// dropped only when this removal empties it.
        /// </summary>
        public void Unsubscribe(int playerWWWId, IPresenceSubscriber subscriber)
        {
            SubscriptionItem dictionaryItem;

            bool foundSubscription = _playerToSubscriptionItems.TryGetValue(playerWWWId, out dictionaryItem);

            if(foundSubscription)
            {
                var removed = dictionaryItem.Subscribers.Remove(subscriber);

                if(removed && dictionaryItem.Subscribers.Count == 0)
                {
                    _playerToSubscriptionItems.Remove(playerWWWId);
                    // Unregistration is deferred to the timer tick instead of being sent now.
                    RemoveSubscriptionAfterDelay(playerWWWId);
                }
            }
        }

        /// <summary>
        /// Batch form: every id whose last subscriber left is collected, then the whole list is
        /// queued together.
        /// </summary>
        public void Unsubscribe(List<int> playerWWWIds, IPresenceSubscriber subscriber)
        {
            var removeSubscriptions = new List<int>(playerWWWIds.Count);
            foreach(var playerWWWId in playerWWWIds)
            {
                SubscriptionItem dictionaryItem;

                bool foundSubscription = _playerToSubscriptionItems.TryGetValue(playerWWWId, out dictionaryItem);

                if(foundSubscription)
                {
                    var removed = dictionaryItem.Subscribers.Remove(subscriber);

                    if(removed && dictionaryItem.Subscribers.Count == 0)
                    {
                        _playerToSubscriptionItems.Remove(playerWWWId);
                        removeSubscriptions.Add(playerWWWId);
                    }
                }
            }

            RemoveSubscriptionAfterDelay(removeSubscriptions);
        }

        private void AddNewPlayerSubscription(int playerWWWId)
        {
            var list = new List<int>(){playerWWWId};
            AddNewPlayerSubscription(list);
        }

        /// <summary>
        /// Removes these ids from the pending set before registering, so a later tick does not
        /// unregister a player who is watched again.
        /// </summary>
        private void AddNewPlayerSubscription(List<int> playerWWWIds)
        {
            _playerWWWIdsToUnregisterAfterDelay.ExceptWith(playerWWWIds);

            CoreApplication.Instance.ScalableServerManager.GeneralWorkflow.RegisterPresence (playerWWWIds);

            SubscribePresenceService ();
        }

        private void RemoveSubscriptionAfterDelay(int playerWWWId)
        {
            var list = new List<int>(){playerWWWId};
            RemoveSubscriptionAfterDelay(list);
        }

        private void RemoveSubscriptionAfterDelay(List<int> playerWWWIds)
        {
            // UnionWith ignores duplicates, so an id queued twice is unregistered once.
            _playerWWWIdsToUnregisterAfterDelay.UnionWith (playerWWWIds);
        }

        private void StartUnsubscribeTimer()
        {
            // The null check makes repeated Authenticated events keep the running timer instead of
            // creating a second one.
            if (_unsubscribeTimer == null)
            {
                // Create a timer with a 10 secondes interval
                _unsubscribeTimer = new Timer (10000);
                // AutoReset defaults to true on System.Timers.Timer, so the handler fires at every
                // interval while authenticated.
                _unsubscribeTimer.Elapsed += ReceiveUnsubscribeTimerElapsed;
                _unsubscribeTimer.Enabled = true;
            }
        }

        private void StopUnsubscribeTimer()
        {
            // Pending ids are dropped without an UnregisterPresence call.
            _playerWWWIdsToUnregisterAfterDelay.Clear();

            if (_unsubscribeTimer != null)
            {
                _unsubscribeTimer.Stop ();
                _unsubscribeTimer.Dispose ();
                _unsubscribeTimer = null;
            }
        }

        private void ReceiveUnsubscribeTimerElapsed(object sender, ElapsedEventArgs e)
        {
            // Elapsed runs on a thread-pool thread, so the work is handed to the event manager
            // queue; the pending set is read when the queued action runs, not when the timer
            // fired, and an empty set still produces an UnregisterPresence call with an empty
            // list.
            CoreApplication.Instance.EventManager.QueueEvent (() =>
                {
                    CoreApplication.Instance.ScalableServerManager.GeneralWorkflow.UnregisterPresence (_playerWWWIdsToUnregisterAfterDelay.ToList());

                    // ToList handed the workflow a copy, so clearing the set here does not empty
                    // the list just passed.
                    _playerWWWIdsToUnregisterAfterDelay.Clear();

                    // Presence and lobby events are unhooked on a tick only when no subscribed
                    // players remain; they are hooked again by the next new subscription.
                    if (_playerToSubscriptionItems.Count == 0)
                        UnsubscribePresenceService ();
                });
        }

        #endregion

        #region Private methods

        private void SubscribePresenceService()
        {
            if (!_isListeningToWorkflows) {
                _isListeningToWorkflows = true;

                CoreApplication.Instance.ScalableServerManager.LobbyWorkflow.LobbyPlayersUpdated += LobbyPlayersUpdated;
                CoreApplication.Instance.ScalableServerManager.GeneralWorkflow.PresenceDidChange += PresenceDidChange;
            }
        }

        private void UnsubscribePresenceService()
        {
            if (_isListeningToWorkflows) {
                _isListeningToWorkflows = false;
                CoreApplication.Instance.ScalableServerManager.LobbyWorkflow.LobbyPlayersUpdated -= LobbyPlayersUpdated;
                CoreApplication.Instance.ScalableServerManager.GeneralWorkflow.PresenceDidChange -= PresenceDidChange;
            }
        }

        #region Callbacks

        /// <summary>
        /// Both events ignore their payload and trigger a full recompute, because a status depends
        /// on both presence and lobby membership.
        /// </summary>
        private void PresenceDidChange (IDictionary<int, GeneralWorkflow.Presence> updatedPresences)
        {
            UpdatePresence ();
        }

        private void LobbyPlayersUpdated (IList<Player> lobbyPlayers)
        {
            UpdatePresence ();
        }

        /// <summary>
        /// The lobby ids are read once per update and passed to each computation instead of being
        /// rebuilt for every player. LastStatus is updated before subscribers are called, and they
        /// are called only when the recomputed status differs.
        /// </summary>
        private void UpdatePresence()
        {
            var lobbyPlayerWWWIds = CoreApplication.Instance.ScalableServerManager.LobbyWorkflow.LobbyPlayers.Select(player => player.WWWId).ToList();

            foreach (var item in _playerToSubscriptionItems)
            {
                int playerWWWId = item.Key;

                SubscriptionItem subscriptionItem = item.Value;

                PresenceStatus lastStatus = subscriptionItem.LastStatus;
                PresenceStatus newStatus  = ComputeCurrentPresenceStatus(playerWWWId, lobbyPlayerWWWIds);

                if (lastStatus != newStatus)
                {
                    subscriptionItem.LastStatus = newStatus;

                    foreach (IPresenceSubscriber subscriber in subscriptionItem.Subscribers)
                    {
                        subscriber.UpdatePresence(playerWWWId, subscriptionItem.LastStatus);
                    }
                }
            }
        }

        #endregion

        /// <summary>
        /// Maps general presence to a local status: unknown and any unlisted value give Unknown,
        /// absent gives Absent, and present gives Lobby if the id is in the lobby list, else
        /// Online. Example: present player 42 with lobby ids [7, 42] gives Lobby. When no lobby
        /// list is passed, it is built here.
        /// </summary>
        private PresenceStatus ComputeCurrentPresenceStatus(int playerWWWId, List<int> lobbyPlayerWWWIds = null)
        {
            if(lobbyPlayerWWWIds == null)
            {
                lobbyPlayerWWWIds = CoreApplication.Instance.ScalableServerManager.LobbyWorkflow.LobbyPlayers.Select(player => player.WWWId).ToList();
            }

            var presenceStatus = CoreApplication.Instance.ScalableServerManager.GeneralWorkflow.PlayerPresence (playerWWWId) switch
            {
                GeneralWorkflow.Presence.unknown => PresenceStatus.Unknown,
                GeneralWorkflow.Presence.absent => PresenceStatus.Absent,
                GeneralWorkflow.Presence.present => lobbyPlayerWWWIds.Contains(playerWWWId) ? PresenceStatus.Lobby : PresenceStatus.Online,
                _ => PresenceStatus.Unknown,
            };

            return presenceStatus;
        }

        /// <summary>
        /// Returns the cached status, not a fresh computation, so a player with no subscribers
        /// reports Unknown even if the workflow knows their presence.
        /// </summary>
        public PresenceStatus GetPresenceStatus(int playerWWWId)
        {
            SubscriptionItem subscriptionItem;

            if (_playerToSubscriptionItems.TryGetValue(playerWWWId, out subscriptionItem))
            {
                return subscriptionItem.LastStatus;
            }

            return PresenceStatus.Unknown;
        }

        #endregion
    }
}
