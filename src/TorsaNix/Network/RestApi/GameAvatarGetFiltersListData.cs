using System.Collections.Generic;

namespace TorsaNix.Network.RestApi
{
    /// <summary>
    /// The filters the avatars can be listed by, each with its name in the language asked for,
    /// read from the answer's data.filters (a list of objects with "id" and "name").
    /// </summary>
    public class GameAvatarGetFiltersListData
    {
        public Dictionary<string, string> Filters { get; private set; } = new Dictionary<string, string>();

        //! A missing or malformed part gives no filter
        public GameAvatarGetFiltersListData(Dictionary<string, object> json)
        {
            var data = json != null && json.ContainsKey("data") ? json["data"] as Dictionary<string, object> : null;
            var filters = data != null && data.ContainsKey("filters") ? data["filters"] as List<object> : null;
            foreach (var filter in filters ?? new List<object>())
            {
                var entry = filter as Dictionary<string, object>;
                if (entry != null && entry.ContainsKey("id"))
                    Filters[entry["id"].ToString()] = entry.ContainsKey("name") ? entry["name"] as string : null;
            }
        }
    }
}
