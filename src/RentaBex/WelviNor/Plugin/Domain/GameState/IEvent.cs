using ProtoBuf;

namespace RentaBex.WelviNor.Plugin.Domain.GameState
{
    /// <summary>
    /// An event of the game state: one player's input, saved in GameStateBase.Events, handled by
    /// the state machine, written to the save games and sent to the server.
    /// </summary>
    [ProtoContract]
    [ProtoInclude(1, typeof(GameStateEvent))]
    public interface IEvent
    {
        /// <summary>
        /// The player the event belongs to; -1 while not filled in.
        /// </summary>
        int PlayerLocalID { get; set; }

        /// <summary>
        /// The player whose device made the event; -1 while not filled in.
        /// </summary>
        int ProxyPlayerLocalID { get; set; }

        /// <summary>
        /// When the event was made; with both player IDs it tells events apart in the history.
        /// </summary>
        long Time { get; }

        /// <summary>
        /// A deep copy: later changes to either event do not reach the other.
        /// </summary>
        IEvent CreateCopy();

        /// <summary>
        /// Takes over what aSource carries that this event also holds.
        /// </summary>
        void Copy(IEvent aSource);
    }
}
