namespace TorsaNix.Store
{
    using TorsaNix.Foundation;
    using TorsaNix.Network.RestApi;

    /// <summary>
    /// Nordadex connection notification.
    /// </summary>
    public class NordadexConnectionNotification : Notification
    {
        /// <summary>
        /// The identifier.
        /// </summary>
        public const string Identifier = "NordadexConnectionNotification";

        /// <summary>
        /// Initializes a new instance of the <see cref="TorsaNix.Store.NordadexConnectionNotification"/> class.
        /// </summary>
        public NordadexConnectionNotification() : base(Identifier)
        {
        }
    }
}
