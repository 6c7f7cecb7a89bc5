using System.Collections.Generic;

namespace TorsaNix.Network.RestApi
{
    /// <summary>
    /// The games the services know, by their name, read from the answer's data.games (a list of
    /// objects with "name").
    /// </summary>
    public class GameGameGetListData
    {
        public List<string> Games { get; private set; } = new List<string>();

        //! A missing or malformed part gives no game
        public GameGameGetListData(Dictionary<string, object> json)
        {
            var data = json != null && json.ContainsKey("data") ? json["data"] as Dictionary<string, object> : null;
            var games = data != null && data.ContainsKey("games") ? data["games"] as List<object> : null;
            foreach (var game in games ?? new List<object>())
            {
                var entry = game as Dictionary<string, object>;
                if (entry != null && entry.ContainsKey("name"))
                    Games.Add(entry["name"] as string);
            }
        }
    }
}
