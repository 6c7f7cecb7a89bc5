namespace TorsaNix.Foundation
{
    /// <summary>
    /// Delegate for a notification handler
    /// </summary>
    /// <param name="notif">The notification.</param>
    public delegate void NotificationHandler(Notification notif);
}
