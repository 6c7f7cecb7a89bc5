/*
 * Builds the game's analytics events and sends them through the core application's
 * AnalyticsManager, each as an event name with a string-keyed property dictionary. Every public
 * method fills in the event's standard properties and hands them to _Log. _Log merges in any
 * extras from the caller and drops the event when no core object exists. Lobby and shop sessions
 * live in static fields: their start call sets them, the events in between read them, and their
 * stop call clears them. Match and table sessions are kept instead as contexts on the
 * AnalyticsManager, so a stop is sent only after its start has added the context.
 */
using System;
using System.Collections.Generic;
using TorsaNix.Foundation;

namespace TorsaNix.Analytics
{
    /// <summary>
    /// The analytics events that the game sends, each with its standard properties (the names
    /// that AnalyticsLog knows) and any extra ones the caller adds. The lobby and shop events open
    /// a session at their start that their stop closes with the time spent in it.
    /// </summary>
    public static class AnalyticsEvents
    {
        /// <summary>
        /// Set by the lobby start and cleared by the lobby stop. The match start copies it, so a
        /// match begun outside a lobby sends a null lobby_session_id.
        /// </summary>
        private static string _lobbySessionId;
        /// <summary>
        /// UTC time of the last lobby start; the lobby stop measures time_active_sec from it.
        /// </summary>
        private static DateTime _lobbyStartTime;
        /// <summary>
        /// Null outside a shop session; the item view and purchase events send whatever it holds at
        /// the time.
        /// </summary>
        private static string _shopSessionId;
        private static DateTime _shopStartTime;
        /// <summary>
        /// Reset by the shop start, set by any purchase and reported by the shop stop.
        /// </summary>
        private static bool _shopDidPurchase;

        #region Application

        public static void LogAppBootEvent(APP_BOOT.launch_method launchMethod)
        {
            // nameof gives the struct's own name, so the event type here is APP_BOOT. The launch
            // method is sent as its enum name.
            _Log(nameof(APP_BOOT), new Dictionary<string, object> { { "launch_method", launchMethod.ToString() } });
        }

        public static void LogHeartbeatEvent(Dictionary<string, object> eventProperties)
        {
            // The standard property set is empty, so every property comes from the caller. They
            // are copied into the new dictionary, which leaves the caller's dictionary unchanged.
            _Log("HEARTBEAT", new Dictionary<string, object>(), eventProperties);
        }

        public static void LogFindMeEvent()
        {
            _Log("FIND_ME", new Dictionary<string, object>());
        }

        public static void LogDebugEvent(bool isVisible, string messageType, string errorCode, string messageContent)
        {
            _Log(nameof(DEBUG), new Dictionary<string, object>
            {
                { "is_visible", isVisible }, { "message_type", messageType }, { "error_code", errorCode }, { "message_content", messageContent }
            });
        }

        public static void LogScreenDisplayEvent(string name)
        {
            _Log(nameof(SCREEN_DISPLAY), new Dictionary<string, object> { { "name", name } });
        }

        public static void LogSettingChangeEvent(string setting, string valueOld, string valueNew)
        {
            _Log(nameof(SETTING_CHANGE), new Dictionary<string, object> { { "setting", setting }, { "value_old", valueOld }, { "value_new", valueNew } });
        }

        public static void LogAchievementUnlockEvent(string achievementId)
        {
            _Log(nameof(ACHIEVEMENT_UNLOCK), new Dictionary<string, object> { { "achievement_id", achievementId } });
        }

        public static void LogTutorialStepEvent(int tutorialVersion, string stepId, float stepSequenceNumber, TUTORIAL_STEP.step_status stepStatus, int timeOnStep, bool isTutoComplete)
        {
            // stepStatus goes out as its enum name; the other arguments keep their own types.
            _Log(nameof(TUTORIAL_STEP), new Dictionary<string, object>
            {
                { "tutorial_version", tutorialVersion }, { "step_id", stepId }, { "step_sequence_number", stepSequenceNumber },
                { "step_status", stepStatus.ToString() }, { "time_on_step", timeOnStep }, { "is_tuto_complete", isTutoComplete }
            });
        }

        #endregion

        #region Community

        public static void LogFriendManagementEvent(string action, int friendUserId, int friendCount, Dictionary<string, object> eventProperties = null)
        {
            // The friend's id is sent as a string, while friend_count stays a number.
            _Log(nameof(FRIEND_MANAGEMENT), new Dictionary<string, object>
            {
                { "action", action }, { "friend_user_id", friendUserId.ToString() }, { "friend_count", friendCount }
            }, eventProperties);
        }

        public static void LogLobbyStartEvent(int? playerCountConnected, int? playerCountLobbyOrTable, int? playerCountTable, int? playerCountMatch, int? openTableCount, int? ongoingMatchCount)
        {
            // The new id and start time are set before the properties are built, so LOBBY_START
            // already carries this session's id.
            _lobbySessionId = Guid.NewGuid().ToString();
            _lobbyStartTime = DateTime.UtcNow;
            _Log("LOBBY_START", _LobbyProperties(playerCountConnected, playerCountLobbyOrTable, playerCountTable, playerCountMatch, openTableCount, ongoingMatchCount));
        }

        public static void LogLobbyStopEvent(int? playerCountConnected, int? playerCountLobbyOrTable, int? playerCountTable, int? playerCountMatch, int? openTableCount, int? ongoingMatchCount, string endReason)
        {
            var properties = _LobbyProperties(playerCountConnected, playerCountLobbyOrTable, playerCountTable, playerCountMatch, openTableCount, ongoingMatchCount);
            // Whole seconds, truncated by the int cast: a lobby open for 95.7 s reports 95.
            properties["time_active_sec"] = (int)(DateTime.UtcNow - _lobbyStartTime).TotalSeconds;
            properties["end_reason"] = endReason;
            _Log("LOBBY_STOP", properties);
            // Cleared only after sending, so LOBBY_STOP still carries the session's id.
            _lobbySessionId = null;
        }

        #endregion

        #region Match

        //! Opens the match context that every later match event reads, until the stop event
        public static void LogMatchStartEvent(string matchSessionId, string tableId, string gameMode, string mapType, string[] extensions, int playerCountHuman, int playerCountAi,
            int playerOrder, string launchType, int? timeout, string highestAiLevel, bool isOnlineGame, bool isTutorialGame, bool? isAsyncGame, bool? isPrivate, bool? isRanked,
            bool isRandom, MATCH_START.obs_access? spectateAccess, bool? spectateActive, bool? isSoloMode, Dictionary<string, object> eventProperties)
        {
            // The context is added before the event is logged, and only when the core object
            // exists. MATCH_STOP later reads the session id and start time from it.
            if (CoreApplication.HasInstance)
                CoreApplication.Instance.AnalyticsManager.AddContext(new MatchAnalyticsContext(matchSessionId));
            // Nullable arguments go in as null when they have no value. obs_access is the enum's
            // name or null, and activated_dlc is the array itself.
            _Log(nameof(MATCH_START), new Dictionary<string, object>
            {
                { "match_session_id", matchSessionId }, { "lobby_session_id", _lobbySessionId }, { "table_id", tableId }, { "mode", gameMode }, { "map_id", mapType },
                { "activated_dlc", extensions }, { "player_count_human", playerCountHuman }, { "player_count_ai", playerCountAi }, { "player_playorder", playerOrder },
                { "launch_method", launchType }, { "player_clock_sec", timeout }, { "difficulty", highestAiLevel }, { "is_online", isOnlineGame },
                { "is_tutorial", isTutorialGame }, { "is_asynchronous", isAsyncGame }, { "is_private", isPrivate }, { "is_ranked", isRanked }, { "is_random", isRandom },
                { "obs_access", spectateAccess?.ToString() }, { "is_observable", spectateActive }, { "is_solo_mode", isSoloMode }
            }, eventProperties);
        }

        //! Closes the match context opened by the start event; nothing is sent without one
        public static void LogMatchStopEvent(int playerCountHuman, int playerCountAi, string endReason, MATCH_STOP.player_result? playerResult, int generationLevel, Dictionary<string, object> eventProperties)
        {
            // HasInstance is checked first, so a stop call never creates the core object.
            var context = CoreApplication.HasInstance ? CoreApplication.Instance.AnalyticsManager.GetContext<MatchAnalyticsContext>() : null;
            if (context == null)
                return;
            // time_active_sec counts from the context's StartTime, so it covers the span since the
            // context was made. generationLevel is sent as turn_count.
            _Log(nameof(MATCH_STOP), new Dictionary<string, object>
            {
                { "match_session_id", context.MatchSessionId }, { "player_count_human", playerCountHuman }, { "player_count_ai", playerCountAi },
                { "end_reason", endReason }, { "player_result", playerResult?.ToString() }, { "turn_count", generationLevel },
                { "time_active_sec", (int)(DateTime.UtcNow - context.StartTime).TotalSeconds }
            }, eventProperties);
            // Removing the context after sending means a repeated stop call finds none and sends
            // nothing.
            CoreApplication.Instance.AnalyticsManager.RemoveContext<MatchAnalyticsContext>();
        }

        #endregion

        #region Table

        //! Opens the table context until the stop event
        public static void LogTableStartEvent(string matchSessionId, string tableId, string launchMethod, int tableMaxPlayer, int playerCountHuman, int playerCountAi, int? tableTimeLimit,
            bool isAsync, bool isInvite, bool? isRanked, bool isRandom, TABLE_START.obs_access? spectateAccess, bool? spectateActive)
        {
            // The context is stored under its own type, so a table context and a match context can
            // be open at the same time.
            if (CoreApplication.HasInstance)
                CoreApplication.Instance.AnalyticsManager.AddContext(new TableAnalyticsContext(matchSessionId));
            _Log(nameof(TABLE_START), new Dictionary<string, object>
            {
                { "match_session_id", matchSessionId }, { "table_id", tableId }, { "launch_method", launchMethod }, { "table_max_player", tableMaxPlayer },
                { "player_count_human", playerCountHuman }, { "player_count_ai", playerCountAi }, { "table_time_limit", tableTimeLimit }, { "is_async", isAsync },
                { "is_invite", isInvite }, { "is_ranked", isRanked }, { "is_random", isRandom }, { "obs_access", spectateAccess?.ToString() }, { "obs_active", spectateActive }
            });
        }

        //! Closes the table context opened by the start event; nothing is sent without one
        public static void LogTableStopEvent(string endReason, int tableMaxPlayer, int playerCountHuman, int playerCountAi)
        {
            var context = CoreApplication.HasInstance ? CoreApplication.Instance.AnalyticsManager.GetContext<TableAnalyticsContext>() : null;
            if (context == null)
                return;
            _Log("TABLE_STOP", new Dictionary<string, object>
            {
                { "match_session_id", context.MatchSessionId }, { "end_reason", endReason }, { "table_max_player", tableMaxPlayer },
                { "player_count_human", playerCountHuman }, { "player_count_ai", playerCountAi }, { "time_active_sec", (int)(DateTime.UtcNow - context.StartTime).TotalSeconds }
            });
            // Removed after sending, so repeating the stop sends nothing.
            CoreApplication.Instance.AnalyticsManager.RemoveContext<TableAnalyticsContext>();
        }

        #endregion

        #region Shop

        public static void LogShopStartEvent(string entryPoint, string itemId)
        {
            // A new session id, start time and purchase flag are set together before SHOP_START,
            // which carries the new id.
            _shopSessionId = Guid.NewGuid().ToString();
            _shopStartTime = DateTime.UtcNow;
            _shopDidPurchase = false;
            _Log(nameof(SHOP_START), new Dictionary<string, object> { { "shop_session_id", _shopSessionId }, { "entry_point", entryPoint }, { "item_id", itemId } });
        }

        public static void LogShopStopEvent()
        {
            _Log(nameof(SHOP_STOP), new Dictionary<string, object>
            {
                { "shop_session_id", _shopSessionId }, { "did_purchase", _shopDidPurchase }, { "time_active_sec", (int)(DateTime.UtcNow - _shopStartTime).TotalSeconds }
            });
            // Only the id is cleared here; the flag and start time stay until the next shop start
            // resets them.
            _shopSessionId = null;
        }

        public static void LogShopItemViewEvent(string itemId, float itemPrice, string itemCurrency)
        {
            _Log(nameof(SHOP_ITEM_VIEW), new Dictionary<string, object>
            {
                { "shop_session_id", _shopSessionId }, { "item_id", itemId }, { "item_price", itemPrice }, { "item_currency", itemCurrency }
            });
        }

        //! The store's transaction id and receipt are the first party's and the back end's references
        public static void LogShopItemPurchaseEvent(string itemId, float itemPrice, string itemCurrency, int itemQuantity, string transactionId, string receipt)
        {
            // Set before logging, so SHOP_STOP reports did_purchase as true whatever else happens
            // in the session.
            _shopDidPurchase = true;
            // transaction_price is price times quantity as a float: 4.99 and 3 give about 14.97.
            _Log(nameof(SHOP_ITEM_PURCHASE), new Dictionary<string, object>
            {
                { "shop_session_id", _shopSessionId }, { "item_id", itemId }, { "item_price", itemPrice }, { "item_currency", itemCurrency },
                { "item_quantity", itemQuantity }, { "transaction_first_party_id", transactionId }, { "transaction_backend_id", receipt },
                { "transaction_price", itemPrice * itemQuantity }, { "transaction_currency", itemCurrency }
            });
        }

        #endregion

        #region Private

        /// <summary>
        /// Shared by the lobby start and stop, so both send the same keys. It reads _lobbySessionId
        /// at call time, which is why the start sets the id first and the stop clears it last.
        /// </summary>
        private static Dictionary<string, object> _LobbyProperties(int? playerCountConnected, int? playerCountLobbyOrTable, int? playerCountTable, int? playerCountMatch, int? openTableCount, int? ongoingMatchCount)
        {
            return new Dictionary<string, object>
            {
                { "lobby_session_id", _lobbySessionId },
                { "online_player_count_connected", playerCountConnected },
                { "online_player_count_lobbyortable", playerCountLobbyOrTable },
                { "online_player_count_table", playerCountTable },
                { "online_player_count_match", playerCountMatch },
                { "online_open_table_count", openTableCount },
                { "online_ongoing_match_count", ongoingMatchCount }
            };
        }

        //! The caller's extra properties come on top of the event's own
        private static void _Log(string eventType, Dictionary<string, object> properties, Dictionary<string, object> extraProperties = null)
        {
            // Checks HasInstance rather than Instance, so logging never creates the core object;
            // without one the event is dropped.
            if (!CoreApplication.HasInstance)
                return;
            // Extras are written into the event's own dictionary and overwrite any standard
            // property with the same key.
            if (extraProperties != null)
                foreach (var property in extraProperties)
                    properties[property.Key] = property.Value;
            CoreApplication.Instance.AnalyticsManager.LogEvent(eventType, properties);
        }

        #endregion
    }
}
