using System;

namespace GmailNotifierPro
{
    /// <summary>
    /// Describes tray icon drawing settings.
    /// </summary>
    [Serializable]
    public class UserIconTheme
    {
        /// <summary>
        /// Tray icon drawing settings.
        /// </summary>
        public TrayIconSettings[] TrayIconSettingsList;
    }
}
