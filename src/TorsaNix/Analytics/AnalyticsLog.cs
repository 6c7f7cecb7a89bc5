/*
 * Keeps a bounded, newest-first history of analytics activity (events, user-property updates and
 * errors) and tells a bound listener about each change. Each Log method builds an Item through one
 * of its static factories and hands it to _Push, which inserts at index 0, fires the insert
 * callback, then trims from the tail and fires one remove callback per dropped entry. Items copy
 * their property dictionaries, derive a one-line MainInfo from a key chosen per event type, and
 * render themselves as text with PrettyPrint. A separate static lookup classifies a property name
 * as Header, Standard, Custom or Unknown for a given event type. Callbacks fire only while bound,
 * so a listener sees only the changes made after Bind.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using UnityEngine;
using TorsaNix.Utils;

namespace TorsaNix.Analytics
{
    /// <summary>
    /// Index 0 of the list holds the most recently pushed item, because _Push is the only place
    /// that inserts. Clear is the only other operation that changes the list.
    /// </summary>
    public class AnalyticsLog
    {
        /// <summary>
        /// One log entry. Every property has a private setter, so values are set only by the three
        /// static factories and can't be reassigned from outside.
        /// </summary>
        [Serializable]
        public class Item
        {
            /// <summary>
            /// Result of TypeForPropertyOfEvent. Header means the name is in the shared header
            /// list, whatever the event. Standard and Custom mean the name is or isn't in the list
            /// for a known event type. Unknown means the event type has no case.
            /// </summary>
            public enum PropertyType
            {
                Header,
                Standard,
                Custom,
                Unknown
            }

            /// <summary>
            /// Event items take the caller's event type and error items the caller's label.
            /// User-property items use a fixed label instead.
            /// </summary>
            public string EventType { get; private set; } = null;
            /// <summary>
            /// Stays Info unless CreateErrorItem sets it to Fatal. PrettyPrint turns it into the
            /// text prefix.
            /// </summary>
            public GalterixLogger.Severity Severity { get; private set; } = GalterixLogger.Severity.Info;
            /// <summary>
            /// For event and user-property items this is a copy of the caller's dictionary. Error
            /// items leave it null, which PrettyPrint checks before enumerating.
            /// </summary>
            public Dictionary<string, object> Properties { get; private set; }
            /// <summary>
            /// One-line summary of the entry. Error items store the exception's type name here.
            /// Event items get the result of _MainInfoForProperties, which is often null.
            /// </summary>
            public string MainInfo { get; private set; }
            /// <summary>
            /// Only error items set this, to the exception message. PrettyPrint writes it on its
            /// own line.
            /// </summary>
            public string Details { get; private set; } = null;

            /// <summary>
            /// The dictionary is copied, so later edits to the caller's dictionary don't appear in
            /// the entry, although the values themselves are shared references. A null
            /// eventProperties makes the Dictionary copy constructor throw ArgumentNullException.
            /// </summary>
            public static Item CreateEventItem(string eventType, IDictionary<string, object> eventProperties)
            {
                Item item = new Item();
                item.EventType = eventType;
                item.Properties = new Dictionary<string, object>(eventProperties);
                // MainInfo is computed from the copy, so it matches the stored Properties.
                item.MainInfo = _MainInfoForProperties(eventType, item.Properties);

                return item;
            }

            /// <summary>
            /// The event type is a fixed label, and null is passed as the event type to
            /// _MainInfoForProperties. Its switch therefore falls to the default case, so MainInfo
            /// is null for every user-properties item.
            /// </summary>
            public static Item CreateUserPropertiesItem(IDictionary<string, object> userProperties)
            {
                Item item = new Item();
                item.EventType = "Update User Properties";
                item.Properties = new Dictionary<string, object>(userProperties);
                item.MainInfo = _MainInfoForProperties(null, item.Properties);

                return item;
            }

            /// <summary>
            /// Properties stays null and Details holds the message. MainInfo is the exception's
            /// full type name from Type.ToString, such as "System.InvalidOperationException". A
            /// null e throws NullReferenceException when the type is read.
            /// </summary>
            public static Item CreateErrorItem(string eventType, Exception e)
            {
                return new Item()
                {
                    EventType = eventType,
                    MainInfo = e.GetType().ToString(),
                    Details = e.Message,
                    Severity = GalterixLogger.Severity.Fatal
                };
            }

            /// <summary>
            /// Builds multi-line text: severity prefix, event type, one bracketed line per
            /// property, details, then a newline. Example: an Info item "SHOP_STOP" with
            /// shop_session_id = 7 prints as "SHOP_STOP\n[ shop_session_id = 7 ]\n".
            /// </summary>
            public string PrettyPrint()
            {
                string desc = "";

                // Error and Fatal share the "[ERROR] " prefix. Info, and any severity without a
                // case here, adds no prefix.
                switch (Severity)
                {
                    case GalterixLogger.Severity.Warning:
                        desc += "[WARNING] ";
                        break;

                    case GalterixLogger.Severity.Error:
                    case GalterixLogger.Severity.Fatal:
                        desc += "[ERROR] ";
                        break;
                }

                // A null or empty event type is left out, so the text after any prefix starts with
                // the property lines or details.
                if (!String.IsNullOrEmpty(EventType))
                    desc += EventType;

                // Skipped for error items, whose Properties is null.
                if (Properties != null)
                {
                    foreach (var pair in Properties)
                    {
                        // Pairs come out in the dictionary's enumeration order. String.Format
                        // renders a null value as empty text, giving "[ key =  ]".
                        desc += String.Format("\n[ {0} = {1} ]", pair.Key, pair.Value);
                    }
                }

                // Only error items reach this branch in practice, since the other factories leave
                // Details null.
                if (!String.IsNullOrEmpty(Details))
                {
                    desc += "\n" + Details;
                }

                // The text always ends with a newline. An item with no type, properties or details
                // prints as just "\n".
                desc += "\n";

                return desc;
            }


            /// <summary>
            /// Chooses one property by a key fixed per event type and formats it as "[ key = value
            /// ]". Example: SHOP_ITEM_VIEW with item_id = 42 gives "[ item_id = 42 ]". A null or
            /// empty dictionary returns null before the switch is reached.
            /// </summary>
            private static string _MainInfoForProperties(string eventType, Dictionary<string, object> properties)
            {
                if (properties == null || properties.Count == 0)
                    return null;

                KeyValuePair<string, object> info;
                if (properties.Count == 1)
                {
                    info = properties.First();
                }

                // Any event type without a case, including null, reaches default and yields null.
                // Start/stop pairs share a key. MATCH_* and TABLE_* all use match_session_id.
                switch (eventType)
                {
                    case "FIND_ME":                        return null;
                    // Dictionary keys are unique, so at most one pair can match. If the key is
                    // absent, SingleOrDefault returns a default pair with null key and value, and
                    // the result becomes "[  =  ]".
                    case "APP_BOOT":                       info = properties.SingleOrDefault(p =>p.Key == "launch_method"); break;
                    // Returned as is, whatever the properties, but only when the dictionary is
                    // non-empty. An empty one already returned null above.
                    case "HEARTBEAT":                      return "<3";
                    case "TUTORIAL_STEP":                  info = properties.SingleOrDefault(p =>p.Key == "step_id"); break;
                    case "MATCH_START":                    info = properties.SingleOrDefault(p =>p.Key == "match_session_id"); break;
                    case "MATCH_STOP":                     info = properties.SingleOrDefault(p =>p.Key == "match_session_id"); break;
                    case "SHOP_START":                     info = properties.SingleOrDefault(p =>p.Key == "shop_session_id"); break;
                    case "SHOP_STOP":                      info = properties.SingleOrDefault(p =>p.Key == "shop_session_id"); break;
                    case "SHOP_ITEM_VIEW":                 info = properties.SingleOrDefault(p =>p.Key == "item_id"); break;
                    case "SHOP_ITEM_PURCHASE":             info = properties.SingleOrDefault(p =>p.Key == "item_id"); break;
                    case "CREATE_TORSANIX_ACCOUNT":      info = properties.SingleOrDefault(p =>p.Key == "signin_session_id"); break;
                    case "ACHIEVEMENT_UNLOCK":             info = properties.SingleOrDefault(p =>p.Key == "achievement_id"); break;
                    case "SCREEN_DISPLAY":                 info = properties.SingleOrDefault(p =>p.Key == "name"); break;
                    case "GET_USE_DROP":                   return null;
                    case "AD_DISPLAY":                     info = properties.SingleOrDefault(p =>p.Key == "ad_type"); break;
                    case "CONTENT_UNLOCK":                 info = properties.SingleOrDefault(p =>p.Key == "content_id"); break;
                    case "CROSSPROMO_OPENED":              info = properties.SingleOrDefault(p =>p.Key == "crosspromo_session_id"); break;
                    case "CROSSPROMO_REDIRECTED":          info = properties.SingleOrDefault(p =>p.Key == "crosspromo_session_id"); break;
                    case "CUSTOMER_SUPPORT_DISPLAYED":     return null;
                    case "LOBBY_START":                    info = properties.SingleOrDefault(p =>p.Key == "lobby_session_id"); break;
                    case "LOBBY_STOP":                     info = properties.SingleOrDefault(p =>p.Key == "lobby_session_id"); break;
                    case "TABLE_START":                    info = properties.SingleOrDefault(p =>p.Key == "match_session_id"); break;
                    case "TABLE_STOP":                     info = properties.SingleOrDefault(p =>p.Key == "match_session_id"); break;
                    case "CONNECT_TORSANIX_START":       info = properties.SingleOrDefault(p =>p.Key == "signin_session_id"); break;
                    case "CONNECT_TORSANIX_STOP":        info = properties.SingleOrDefault(p =>p.Key == "signin_session_id"); break;
                    case "CONTENT_DL_START":               info = properties.SingleOrDefault(p =>p.Key == "dl_content_id"); break;
                    case "CONTENT_DL_STOP":                info = properties.SingleOrDefault(p =>p.Key == "dl_content_id"); break;
                    case "SETTING_CHANGE":                 info = properties.SingleOrDefault(p =>p.Key == "setting"); break;
                    case "FRIEND_MANAGEMENT":              info = properties.SingleOrDefault(p =>p.Key == "friend_user_id"); break;
                    case "DEBUG":                          info = properties.SingleOrDefault(p =>p.Key == "error_code"); break;
                    default:                               return null;
                }

                // Formats whichever pair the case chose. The null-returning cases never reach this
                // line.
                return String.Format("[ {0} = {1} ]", info.Key, info.Value);
            }

            /// <summary>
            /// Classifies one property name for one event type. Example: "item_price" under
            /// SHOP_ITEM_VIEW gives Standard, under SHOP_START gives Custom, and "time" under any
            /// event gives Header. The lists are rebuilt on every call.
            /// </summary>
            public static PropertyType TypeForPropertyOfEvent(string property, string eventType)
            {
                List<string> headerProperties = new List<string>
                {
                    "api_key",
                    "event",
                    "user_id",
                    "device_id",
                    "event_type",
                    "time",
                    "event_properties",
                    "user_properties",
                    "app_version",
                    "platform",
                    "os_name",
                    "os_version",
                    "device_model",
                    "language",
                    "ip",
                    "event_id",
                    "session_id",
                    "version_build_number",
                    "app_boot_session_id",
                    "backend_platform",
                    "backend_user_id",
                    "ua_platform",
                    "ua_user_id",
                    "ua_channel",
                    "push_platform",
                    "push_user_id",
                    "user_id_first_party",
                    "client_local_time",
                    "first_party",
                    "screen_resolution",
                    "connection_type",
                    "unity_sdk_version",
                    "karma",
                    "elo_rating",
                    "ab_test_group"
                };

                // Checked before the event switch, so header names come back as Header even for
                // unknown or null event types. List.Contains uses ordinal, case-sensitive string
                // equality, so "Time" would not match.
                if (headerProperties.Contains(property))
                    return PropertyType.Header;


                PropertyType type;

                // Switching on a null string matches no case, so a null event type with a
                // non-header name gives Unknown.
                switch(eventType)
                {
                    // FIND_ME and HEARTBEAT have no standard list, so every non-header name counts
                    // as Custom for them.
                    case "FIND_ME":                        type = PropertyType.Custom;     break;
                    // For APP_BOOT only launch_method is Standard, even though the list is named
                    // customProperties. Every other non-header name is Custom.
                    case "APP_BOOT":
                        List<string> customProperties = new List<string> { "launch_method" };
                        type = customProperties.Contains(property) ? PropertyType.Standard : PropertyType.Custom;
                        break;
                    case "HEARTBEAT":                      type = PropertyType.Custom;     break;
                    case "TUTORIAL_STEP":
                        List<string> tutorialStepProperties = new List<string>
                        {
                            "tutorial_version",
                            "step_id",
                            "step_sequence_number",
                            "step_status",
                            "time_on_step",
                            "is_tuto_complete"
                        };
                        type = tutorialStepProperties.Contains(property) ? PropertyType.Standard : PropertyType.Custom;
                        break;
                    // MATCH_START lists lobby_session_id and launch_method, which MATCH_STOP
                    // lacks. "launch_method" is Standard here but Custom under MATCH_STOP.
                    case "MATCH_START":
                        List<string> matchStartProperties = new List<string>
                        {
                            "match_session_id",
                            "lobby_session_id",
                            "mode",
                            "map_id",
                            "activated_dlc",
                            "player_count_human",
                            "player_count_ai",
                            "player_playorder",
                            "launch_method",
                            "player_clock_sec",
                            "difficulty",
                            "is_online",
                            "is_tutorial",
                            "is_asynchronous",
                            "is_private",
                            "is_ranked",
                            "is_observable",
                            "obs_access",
                            "obs_show_hidden_info",
                            "is_observer"
                        };
                        type = matchStartProperties.Contains(property) ? PropertyType.Standard : PropertyType.Custom;
                        break;
                    // Compared with MATCH_START, this adds time_active_sec, end_reason,
                    // player_result and turn_count.
                    case "MATCH_STOP":
                        List<string> matchStopProperties = new List<string>
                        {
                            "match_session_id",
                            "mode",
                            "map_id",
                            "activated_dlc",
                            "player_count_human",
                            "player_count_ai",
                            "player_playorder",
                            "time_active_sec",
                            "end_reason",
                            "player_result",
                            "player_clock_sec",
                            "difficulty",
                            "is_online",
                            "is_tutorial",
                            "is_asynchronous",
                            "is_private",
                            "is_ranked",
                            "is_observable",
                            "obs_access",
                            "obs_show_hidden_info",
                            "is_observer",
                            "turn_count"
                        };
                        type = matchStopProperties.Contains(property) ? PropertyType.Standard : PropertyType.Custom;
                        break;
                    case "SHOP_START":
                        List<string> shopStartProperties = new List<string>
                        {
                            "shop_session_id",
                            "entry_point",
                            "item_id"
                        };
                        type = shopStartProperties.Contains(property) ? PropertyType.Standard : PropertyType.Custom;
                        break;
                    case "SHOP_STOP":
                        List<string> shopStopProperties = new List<string>
                        {
                            "shop_session_id",
                            "did_purchase",
                            "time_active_sec"
                        };
                        type = shopStopProperties.Contains(property) ? PropertyType.Standard : PropertyType.Custom;
                        break;
                    case "SHOP_ITEM_VIEW":
                        List<string> shopViewProperties = new List<string>
                        {
                            "shop_session_id",
                            "item_id",
                            "item_price",
                            "item_currency",
                            "is_default_item"
                        };
                        type = shopViewProperties.Contains(property) ? PropertyType.Standard : PropertyType.Custom;
                        break;
                    // Contains every SHOP_ITEM_VIEW name plus item_quantity and the transaction
                    // fields. "transaction_price" is Standard here but Custom under
                    // SHOP_ITEM_VIEW.
                    case "SHOP_ITEM_PURCHASE":
                        List<string> shopPurchaseProperties = new List<string>
                        {
                            "shop_session_id",
                            "item_id",
                            "item_price",
                            "item_currency",
                            "item_quantity",
                            "transaction_backend_id",
                            "transaction_first_party_id",
                            "transaction_price",
                            "transaction_currency",
                            "is_default_item"
                        };
                        type = shopPurchaseProperties.Contains(property) ? PropertyType.Standard : PropertyType.Custom;
                        break;
                    case "CREATE_TORSANIX_ACCOUNT":
                        List<string> createConnectAccountProperties = new List<string>
                        {
                            "signin_session_id",
                            "is_email_opt_in",
                            "signup_path"
                        };
                        type = createConnectAccountProperties.Contains(property) ? PropertyType.Standard : PropertyType.Custom;
                        break;
                    case "ACHIEVEMENT_UNLOCK":
                        List<string> achievementUnlockProperties = new List<string>
                        {
                            "achievement_id"
                        };
                        type = achievementUnlockProperties.Contains(property) ? PropertyType.Standard : PropertyType.Custom;
                        break;
                    case "SCREEN_DISPLAY":
                        List<string> screenDisplayProperties = new List<string>
                        {
                            "name"
                        };
                        type = screenDisplayProperties.Contains(property) ? PropertyType.Standard : PropertyType.Custom;
                        break;
                    // This event has a standard list here, but _MainInfoForProperties returns null
                    // for it, so its items carry no MainInfo.
                    case "GET_USE_DROP":
                        List<string> getUseDropProperties = new List<string>
                        {
                            "perspective",
                            "direction",
                            "context_id",
                            "item_from",
                            "item_to",
                            "map_id",
                            "match_session_id",
                            "shop_session_id",
                            "item_unit",
                            "is_real_currency",
                            "item_instance_id",
                            "item_id",
                            "item_type",
                            "uses_remaining",
                            "quantity",
                            "tx_id"
                        };
                        type = getUseDropProperties.Contains(property) ? PropertyType.Standard : PropertyType.Custom;
                        break;
                    case "AD_DISPLAY":
                        List<string> adDisplayProperties = new List<string>
                        {
                            "ad_type",
                            "is_skippable",
                            "is_skipped",
                            "time_sec",
                            "ad_trigger",
                            "context_id"
                        };
                        type = adDisplayProperties.Contains(property) ? PropertyType.Standard : PropertyType.Custom;
                        break;
                    case "CONTENT_UNLOCK":
                        List<string> contentUnlockProperties = new List<string>
                        {
                            "content_id",
                            "content_type",
                            "unlock_reason"
                        };
                        type = contentUnlockProperties.Contains(property) ? PropertyType.Standard : PropertyType.Custom;
                        break;
                    case "CROSSPROMO_OPENED":
                        List<string> crosspromoSessionOpenedProperties = new List<string>
                        {
                            "crosspromo_session_id",
                            "api_version",
                            "crosspromo_type",
                            "is_automatic"
                        };
                        type = crosspromoSessionOpenedProperties.Contains(property) ? PropertyType.Standard : PropertyType.Custom;
                        break;
                    case "CROSSPROMO_REDIRECTED":
                        List<string> crosspromoSessionRedirectedProperties = new List<string>
                        {
                            "crosspromo_session_id",
                            "more_game_category",
                            "crosspromo_type",
                            "product_id",
                            "product_name",
                            "product_type"
                        };
                        type = crosspromoSessionRedirectedProperties.Contains(property) ? PropertyType.Standard : PropertyType.Custom;
                        break;
                    // Like GET_USE_DROP, this event has listed names here but no MainInfo key.
                    case "CUSTOMER_SUPPORT_DISPLAYED":
                        List<string> customerSupportDisplayedProperties = new List<string>
                        {
                            "open_path",
                            "error_message"
                        };
                        type = customerSupportDisplayedProperties.Contains(property) ? PropertyType.Standard : PropertyType.Custom;
                        break;
                    case "LOBBY_START":
                        List<string> lobbyStartProperties = new List<string>
                        {
                            "lobby_session_id",
                            "online_player_count_connected",
                            "online_player_count_lobbyortable",
                            "online_player_count_table",
                            "online_player_count_match",
                            "online_open_table_count",
                            "online_ongoing_match_count"
                        };
                        type = lobbyStartProperties.Contains(property) ? PropertyType.Standard : PropertyType.Custom;
                        break;
                    case "LOBBY_STOP":
                        List<string> lobbyStopProperties = new List<string>
                        {
                            "lobby_session_id",
                            "online_player_count_connected",
                            "online_player_count_lobbyortable",
                            "online_player_count_table",
                            "online_player_count_match",
                            "online_open_table_count",
                            "online_ongoing_match_count",
                            "time_active_sec",
                            "end_reason"
                        };
                        type = lobbyStopProperties.Contains(property) ? PropertyType.Standard : PropertyType.Custom;
                        break;
                    // TABLE_START and TABLE_STOP share most names. Only the start event lists
                    // lobby_session_id and launch_method, and only the stop event lists end_reason
                    // and time_active_sec.
                    case "TABLE_START":
                        List<string> tableStartProperties = new List<string>
                        {
                            "match_session_id",
                            "lobby_session_id",
                            "launch_method",
                            "player_count_slots",
                            "player_count_human",
                            "player_count_ai",
                            "player_clock_sec",
                            "is_asynchronous",
                            "is_private",
                            "is_ranked",
                            "is_observable",
                            "obs_access",
                            "obs_show_hidden_info"
                        };
                        type = tableStartProperties.Contains(property) ? PropertyType.Standard : PropertyType.Custom;
                        break;
                    case "TABLE_STOP":
                        List<string> tableStopProperties = new List<string>
                        {
                            "match_session_id",
                            "end_reason",
                            "player_count_slots",
                            "player_count_human",
                            "player_count_ai",
                            "player_clock_sec",
                            "is_asynchronous",
                            "is_private",
                            "is_ranked",
                            "is_observable",
                            "obs_access",
                            "obs_show_hidden_info",
                            "time_active_sec"
                        };
                        type = tableStopProperties.Contains(property) ? PropertyType.Standard : PropertyType.Custom;
                        break;
                    case "CONNECT_TORSANIX_START":
                        List<string> connectNordadexStart = new List<string>
                        {
                            "signin_session_id",
                            "connect_path"
                        };
                        type = connectNordadexStart.Contains(property) ? PropertyType.Standard : PropertyType.Custom;
                        break;
                    case "CONNECT_TORSANIX_STOP":
                        List<string> connectNordadexStopProperties = new List<string>
                        {
                            "signin_session_id",
                            "is_signin_complete",
                            "connect_path",
                            "last_error",
                            "reset_password"
                        };
                        type = connectNordadexStopProperties.Contains(property) ? PropertyType.Standard : PropertyType.Custom;
                        break;
                    // MainInfo for the download events uses dl_content_id, although both lists
                    // also hold dl_session_id.
                    case "CONTENT_DL_START":
                        List<string> dlStartProperties = new List<string>
                        {
                            "dl_session_id",
                            "dl_content_id"
                        };
                        type = dlStartProperties.Contains(property) ? PropertyType.Standard : PropertyType.Custom;
                        break;
                    case "CONTENT_DL_STOP":
                        List<string> dlStopProperties = new List<string>
                        {
                            "dl_session_id",
                            "dl_content_id",
                            "dl_is_complete",
                            "dl_end_reason",
                            "dl_time"
                        };
                        type = dlStopProperties.Contains(property) ? PropertyType.Standard : PropertyType.Custom;
                        break;
                    case "SETTING_CHANGE":
                        List<string> settingChangedProperties = new List<string>
                        {
                            "setting",
                            "value_old",
                            "value_new"
                        };
                        type = settingChangedProperties.Contains(property) ? PropertyType.Standard : PropertyType.Custom;
                        break;
                    case "FRIEND_MANAGEMENT":
                        List<string> friendManagementProperties = new List<string>
                        {
                            "action",
                            "friend_user_id",
                            "friend_count"
                        };
                        type = friendManagementProperties.Contains(property) ? PropertyType.Standard : PropertyType.Custom;
                        break;
                    case "DEBUG":
                        List<string> debugProperties = new List<string>
                        {
                            "is_visible",
                            "message_type",
                            "error_code",
                            "message_content",
                            "screen_current"
                        };
                        type = debugProperties.Contains(property) ? PropertyType.Standard : PropertyType.Custom;
                        break;
                    // Reached only for names that aren't headers, since header names returned
                    // earlier.
                    default: type = PropertyType.Unknown; break;
                };

                return type;
            }
        }

        /// <summary>
        /// Signals that the whole list changed at once. Clear is the only caller.
        /// </summary>
        public delegate void AnalyticsLogDidReload();
        /// <summary>
        /// Receives the index the item was inserted at, which is always 0, and the item itself.
        /// </summary>
        public delegate void AnalyticsLogDidInsertAtIndex(int index, Item item);
        /// <summary>
        /// Receives the index the item occupied just before removal, and the removed item.
        /// </summary>
        public delegate void AnalyticsLogDidRemoveAtIndex(int index, Item item);

        /// <summary>
        /// Upper bound on Size after each push. With 0, every pushed item is removed again at once,
        /// firing an insert callback and then a remove callback.
        /// </summary>
        private int _maximumSize;
        /// <summary>
        /// Newest first: 0 is the latest item and Size - 1 the oldest.
        /// </summary>
        private List<Item> _items = new List<Item>();

        /// <summary>
        /// The three callbacks are null until Bind. They are invoked with ?., so any of them may
        /// stay null.
        /// </summary>
        private AnalyticsLogDidReload _analyticsLogDidReload;
        private AnalyticsLogDidInsertAtIndex _analyticsLogDidInsertAtIndex;
        private AnalyticsLogDidRemoveAtIndex _analyticsLogDidRemoveAtIndex;

        public AnalyticsLog(int maximumSize)
        {
            _maximumSize = maximumSize;
        }

        /// <summary>
        /// Replaces any earlier callbacks, so only one listener is held at a time. Bind doesn't
        /// fire didReload, so items already in the log aren't announced to the new listener.
        /// </summary>
        public void Bind(AnalyticsLogDidReload didReload, AnalyticsLogDidInsertAtIndex didInsertAtIndex, AnalyticsLogDidRemoveAtIndex didRemoveAtIndex)
        {
            _analyticsLogDidReload = didReload;
            _analyticsLogDidInsertAtIndex = didInsertAtIndex;
            _analyticsLogDidRemoveAtIndex = didRemoveAtIndex;
        }

        /// <summary>
        /// After this call, pushes and clears still change the list but notify nobody.
        /// </summary>
        public void UnBind()
        {
            _analyticsLogDidReload = null;
            _analyticsLogDidInsertAtIndex = null;
            _analyticsLogDidRemoveAtIndex = null;
        }

        /// <summary>
        /// Insert first, notify, then trim from the tail. Example with maximum 3 and items [C, B,
        /// A]: pushing D gives [D, C, B, A] and fires insert(0, D). The count 4 is above 3, so A at
        /// index 3 is removed and remove(3, A) fires, leaving [D, C, B].
        /// </summary>
        private void _Push(Item item)
        {
            int insertedIndex = 0;
            _items.Insert(insertedIndex, item);
            _analyticsLogDidInsertAtIndex?.Invoke(insertedIndex, item);

            // Removes from the end until Count is no greater than the maximum. The oldest entries
            // go first.
            while (_items.Count > _maximumSize)
            {
                int removedIndex = _items.Count - 1;
                // The item is read before RemoveAt so the callback can still receive it.
                Item removedItem = ItemAtIndex(removedIndex);
                _items.RemoveAt(removedIndex);

                _analyticsLogDidRemoveAtIndex?.Invoke(removedIndex, removedItem);
            }
        }

        public int Size { get { return _items.Count; } }
        /// <summary>
        /// Index 0 is the newest item. Any index outside 0 to Size - 1 throws
        /// ArgumentOutOfRangeException from the list.
        /// </summary>
        public Item ItemAtIndex(int idx) { return _items[idx]; }

        /// <summary>
        /// Sends a single reload notification instead of one removal per item.
        /// </summary>
        public void Clear()
        {
            _items.Clear();
            _analyticsLogDidReload?.Invoke();
        }

        /// <summary>
        /// Wraps the event in an Item at Info severity and pushes it, which may evict the oldest
        /// entry.
        /// </summary>
        public void LogEvent(string eventType, IDictionary<string, object> eventProperties)
        {
            _Push(Item.CreateEventItem(eventType, eventProperties));
        }

        /// <summary>
        /// Pushes a user-properties entry. The dictionary must not be null, since it is copied.
        /// </summary>
        public void LogUserProperties(IDictionary<string, object> userProperties)
        {
            _Push(Item.CreateUserPropertiesItem(userProperties));
        }

        /// <summary>
        /// Builds a one-entry dictionary keyed "user_id" and logs it as a user-properties update. A
        /// null userId is kept as a null value.
        /// </summary>
        public void LogUserId(string userId)
        {
            Dictionary<string, object> userProperties = new Dictionary<string, object>();
            userProperties.Add("user_id", userId);

            _Push(Item.CreateUserPropertiesItem(userProperties));
        }

        /// <summary>
        /// Pushes a Fatal entry built from the exception. It is trimmed like any other item.
        /// </summary>
        public void LogError(string eventType, Exception e)
        {
            _Push(Item.CreateErrorItem(eventType, e));
        }
    }
}
