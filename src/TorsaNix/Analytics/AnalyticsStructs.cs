/*
 * Plain payload structs for analytics events, one per event kind with snake_case field names, plus
 * IAnalyticsService, which takes an event as a type string and a string-keyed property dictionary.
 * Being structs, unset fields hold defaults: null strings, zero numbers, false bools and null for
 * the nullable bools.
 */
using System.Collections.Generic;

namespace TorsaNix.Analytics
{
    public struct FRIEND_MANAGEMENT
    {
        public string action;
        public string friend_user_id;
        public int friend_count;
    }

    /// <summary>
    /// Describes an item moving between item_from and item_to; quantity and uses_remaining are
    /// floats, so fractional amounts fit.
    /// </summary>
    public struct GET_USE_DROP
    {
        public string perspective;
        public bool direction;
        public string context_id;
        public string item_from;
        public string item_to;
        public string map_id;
        public string match_session_id;
        public string shop_session_id;
        public string item_unit;
        public bool is_real_currency;
        public string item_instance_id;
        public string item_id;
        public string item_type;
        public float uses_remaining;
        public float quantity;
        public string tx_id;
    }

    public interface IAnalyticsService
    {
        /// <summary>
        /// Property values are object, so numbers and bools arrive boxed; eventType names the event
        /// kind.
        /// </summary>
        void LogEvent(string eventType, IDictionary<string, object> eventProperties);
        void UpdateUserProperties(IDictionary<string, object> userProperties);
        void SetUserId(string userId);
    }

    public struct SCREEN_DISPLAY
    {
        public string name;
    }

    public struct SETTING_CHANGE
    {
        public string setting;
        public string value_old;
        public string value_new;
    }

    public struct SHOP_ITEM_PURCHASE
    {
        public string shop_session_id;
        public string item_id;
        public float item_price;
        public string item_currency;
        public int item_quantity;
        public string transaction_backend_id;
        public string transaction_first_party_id;
        public float transaction_price;
        public string transaction_currency;
        /// <summary>
        /// Nullable, so an unknown default status stays null rather than reading as false.
        /// </summary>
        public bool? is_default_item;
    }

    public struct SHOP_ITEM_VIEW
    {
        public string shop_session_id;
        public string item_id;
        public float item_price;
        public string item_currency;
        public bool? is_default_item;
    }

    public struct SHOP_START
    {
        public string shop_session_id;
        public string entry_point;
        public string item_id;
    }

    public struct SHOP_STOP
    {
        public string shop_session_id;
        public bool did_purchase;
        /// <summary>
        /// Whole seconds only, as an int.
        /// </summary>
        public int time_active_sec;
    }

    public struct TUTORIAL_STEP
    {
        public enum step_status { completed, failed, quit }
        public int tutorial_version;
        public string step_id;
        /// <summary>
        /// A float, unlike tutorial_version and time_on_step, which are ints.
        /// </summary>
        public float step_sequence_number;
        public int time_on_step;
        public bool is_tuto_complete;
    }
}
