namespace Assets.SimpleAndroidNotifications
{
    /// <summary>
    /// Notification is required tiny icon. This class contents an enum of built-in icons, but you can also setup your own icons
    /// </summary>
    public enum NotificationIcon
    {
        /// <summary>
        /// Bell is 0, so an unset SmallIcon means Bell.
        /// </summary>
        Bell, // Icon from Notification.Builder.setSmallIcon(android.R.drawable.ic_popup_reminder)
        Clock,
        Event,
        Heart,
        Message,
        Star,
    }
}
