namespace Assets.SimpleAndroidNotifications
{
    using System;
    using UnityEngine;

    /// <summary>
    /// Settings for one notification. Delay defaults to zero, so it shows immediately. Sound,
    /// Vibrate and Light default to on, and strings left unset stay null.
    /// </summary>
    public class NotificationParams
    {
        /// <summary>
        /// Notification identifier
        /// </summary>
        public int Id;

        /// <summary>
        /// Time before notification will be shown. Default - 0.
        /// </summary>
        public TimeSpan Delay;

        /// <summary>
        /// Title of notification.
        /// </summary>
        public string Title;

        /// <summary>
        /// Message of notification.
        /// </summary>
        public string Message;

        /// <summary>
        /// Text, which cover top status bar. In most cases is shown as toast.
        /// </summary>
        public string Ticker;

        /// <summary>
        /// Enum of icons for small status bar icon.
        /// </summary>
        public NotificationIcon SmallIcon;

        /// <summary>
        /// Color of status bar icon
        /// </summary>
        public Color SmallIconColor;

        /// <summary>
        /// Big icon inside notification panel.
        /// Large icon must be placed in folder "Plugins/Android/androidnative.androidplugin/res/drawable-mdpi/" and the path to this icon is "Plugins/Android/androidnative.androidplugin/res/drawable-mdpi/my-icon.png". Name in Api Request should be "my-icon"  
        /// </summary>
        public string LargeIcon;

        /// <summary>
        /// Play sound during notification show time.
        /// </summary>
        public bool Sound = true;

        /// <summary>
        /// Play vibration during notification show time.
        /// Make sure that you have permission "android.permission.VIBRATE" in AndroidManifest.xml of your project.
        /// </summary>
        public bool Vibrate = true;

        /// <summary>
        /// Turn on led light during notification show time.
        /// </summary>
        public bool Light = true;
    }
}
