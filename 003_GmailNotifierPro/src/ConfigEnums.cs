// The choices kept in ConfigData (ClickAction is in Account/AccountEnums.cs) and the areas that a settings password guards.
namespace GmailNotifierPro
{
    public enum MailView
    {
        PlainText,
        HtmlNoImages,
        HtmlImages
    }

    public enum MailComposer
    {
        Internal,
        Gmail
    }

    public enum ReplyHeaderStyle
    {
        Gmail,
        Outlook
    }

    public enum GmailBrowserLogin
    {
        AutomaticLogin,
        CurrentSession,
        Logout,
        Login
    }

    public enum ColorScheme
    {
        Blue,
        Silver,
        Black,
        Windows7,
        DarkBlue,
        Metro
    }

    /// <summary>What PasswordGuard is asked to open: the options (TAB), the main window (WINDOW), or a tray command.</summary>
    public enum ConfigArea
    {
        TAB,
        WINDOW,
        EnableDisablePopup,
        MarkReadAll
    }
}
