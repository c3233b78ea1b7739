using System;

namespace GmailNotifierPro
{
    /// <summary>
    /// Describe tray icon unread counter drop area (where the count it's drawed).
    /// </summary>
    [Serializable]
    public class TrayIconText
    {
        /// <summary>
        /// Describes tray icon text style.
        /// </summary>
        public TrayFontStyle TrayFontStyle;

        /// <summary>
        /// Describes counter area of tray text.
        /// </summary>
        public Int32 Size;

        /// <summary>
        /// Tray icon unread counter drop area X-axis offset (top,left corner) from tray icon first line.
        /// </summary>
        public Int32 Xoffset;

        /// <summary>
        /// Tray icon unread counter drop area Y-axis offset (top,left corner) from tray icon first line.
        /// </summary>
        public Int32 Yoffset;
    }
}
