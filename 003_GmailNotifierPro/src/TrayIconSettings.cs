// How the tray icon is drawn in one TrayState: which icon, the error icon and the unread counter text.
using System;
using System.Drawing;
using System.IO;
using System.Xml.Serialization;

namespace GmailNotifierPro
{
    public enum TrayErrorIcon
    {
        WarningTriangle,
        Custom
    }

    public enum TrayFontStyle
    {
        Normal,
        Bold
    }

    [Serializable]
    public class TrayIconSettings
    {
        public TrayState TrayState;
        public TrayIcon TrayIcon;
        public TrayErrorIcon TrayErrorIcon;
        public SColor TextColor;
        /// <summary>Counter text for 1-digit counts.</summary>
        public TrayIconText OneText;
        /// <summary>Counter text for 2-digit counts.</summary>
        public TrayIconText TwoText;

        /// <summary>Custom icons kept in the XML as base64 .ico data.</summary>
        public string CustomIconData;
        public string CustomErrorIconData;

        public TrayIconSettings()
        {
            TextColor = SColor.FromArgb(255, 255, 255);
            OneText = new TrayIconText { TrayFontStyle = TrayFontStyle.Bold, Size = 10, Xoffset = 4, Yoffset = 3 };
            TwoText = new TrayIconText { TrayFontStyle = TrayFontStyle.Bold, Size = 8, Xoffset = 1, Yoffset = 4 };
        }

        [XmlIgnore]
        public Icon CustomIcon
        {
            get { return ToIcon(CustomIconData); }
            set { CustomIconData = FromIcon(value); }
        }

        [XmlIgnore]
        public Icon CustomErrorIcon
        {
            get { return ToIcon(CustomErrorIconData); }
            set { CustomErrorIconData = FromIcon(value); }
        }

        static Icon ToIcon(string data)
        {
            if (string.IsNullOrEmpty(data))
            {
                return null;
            }
            return new Icon(new MemoryStream(Convert.FromBase64String(data)));
        }

        static string FromIcon(Icon icon)
        {
            if (icon == null)
            {
                return null;
            }
            using (MemoryStream stream = new MemoryStream())
            {
                icon.Save(stream);
                return Convert.ToBase64String(stream.ToArray());
            }
        }
    }
}
