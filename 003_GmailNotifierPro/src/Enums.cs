namespace GmailNotifierPro
{
    /// <summary>
    /// Each value pairs an enabled or disabled state with a mail or no-mail state.
    /// </summary>
    public enum TrayState
    {
        EnabledNoMail,
        EnabledMail,
        DisabledNoMail,
        DisabledMail
    }

    /// <summary>
    /// The supported system tray icon themes for email statuses.
    /// </summary>
    public enum TrayIcon
    {
        /// <summary>
        /// Members take implicit values from declaration order, so inserting one renumbers all
        /// later members.
        /// </summary>
        ClassicNoMail,

        RedMail,
        RedNoMail,

        GrayMail,
        GrayNoMail,

        BlueMail,
        BlueNoMail,

        BlackMail,
        BlackNoMail,

        SquareNoMail,

        SquareDisabledNoMail,

        Custom
    }

    /// <summary>
    /// Defines supported web browser types
    /// used in loading appropriate web browser
    /// </summary>
    public enum WebBrowser
    {
        Default,
        InternetExplorer,
        Firefox,
        Chrome,
        Custom
    }
}
