using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using ProtoBuf;

namespace RentaBex.WelviNor.Plugin.Domain.GameState
{
    /// <summary>
    /// The part of the game state that is saved and sent to the server: every event in the order
    /// it was saved, and the order in which the players play next.
    /// </summary>
    [Serializable]
    [ProtoContract]
    public class GameStateBase
    {
        // Each event keeps its own type in JSON too, whatever settings the save uses.
        [ProtoMember(1)]
        [JsonProperty(ItemTypeNameHandling = TypeNameHandling.Auto)]
        public List<IEvent> Events { get; set; }

        [ProtoMember(2)]
        public List<int> NextPlayers { get; set; }

        public GameStateBase()
        {
            Events = new List<IEvent>();
            NextPlayers = new List<int>();
        }
    }
}
