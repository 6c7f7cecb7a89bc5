namespace TorsaNix.Store
{
    using TorsaNix.Foundation;
    /// <summary>
    /// Passes Identifier to the base Notification. It is distinct from
    /// NordadexConnectionNotification.Identifier.
    /// </summary>
    public class NordadexDisconnectionNotification : Notification
    {
        /// <summary>
        /// The identifier.
        /// </summary>
        public const string Identifier = "NordadexDisconnectionNotification";

        /// <summary>
        /// Initializes a new instance of the <see cref="TorsaNix.Store.NordadexDisconnectionNotification"/> class.
        /// </summary>
        public NordadexDisconnectionNotification() : base(Identifier)
        {
        }
    }
}
