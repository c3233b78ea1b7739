// Look of the main window and the four tray icon states; the main window's layout.
using System;

namespace GmailNotifierPro
{
    [Serializable]
    public class AppearanceSettings
    {
        public ColorScheme ColorScheme = ColorScheme.Blue;
        public SColor ColorTint = SColor.FromArgb(0, 0, 0, 0);
        public bool AlwaysShowInTaskbar;

        /// <summary>One entry per TrayState, in its order.</summary>
        public TrayIconSettings[] TrayIconSettingsList = new TrayIconSettings[]
        {
            new TrayIconSettings { TrayState = TrayState.EnabledNoMail, TrayIcon = TrayIcon.ClassicNoMail },
            new TrayIconSettings { TrayState = TrayState.EnabledMail, TrayIcon = TrayIcon.RedMail },
            new TrayIconSettings { TrayState = TrayState.DisabledNoMail, TrayIcon = TrayIcon.GrayNoMail },
            new TrayIconSettings { TrayState = TrayState.DisabledMail, TrayIcon = TrayIcon.GrayMail }
        };
    }

    [Serializable]
    public class GuiSettings
    {
        public bool SplitterHorizontal = true;
    }
}
