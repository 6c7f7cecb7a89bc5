using System;
using RentaBex.WelviNor.Plugin.Domain.GameState;
using ProtoBuf;

namespace RentaBex.WelviNor.Game.Domain.GameState.Events
{
    /// <summary>
    /// The turn passes from LastPlayingPlayerLocalID to PlayerLocalID.
    /// </summary>
    [Serializable]
    [ProtoContract]
    public class PlayerChange : GameStateEvent
    {
        /// <summary>
        /// -1 while not filled in.
        /// </summary>
        [ProtoMember(1, IsRequired = true)]
        public int LastPlayingPlayerLocalID { get; set; }

        public PlayerChange() : this(-1, -1)
        {
        }

        public PlayerChange(int aPlayerLocalID, int aProxyPlayerLocalID) : base(aPlayerLocalID, aProxyPlayerLocalID)
        {
            LastPlayingPlayerLocalID = -1;
        }
    }
}
