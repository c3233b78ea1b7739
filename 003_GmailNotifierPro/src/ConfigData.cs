// Everything the program keeps in its settings file, with the defaults of a first start.
using System;
using System.Collections.Generic;
using BelroRia;

namespace GmailNotifierPro
{
    [Serializable]
    public class ConfigData
    {
        public ConfigData()
        {
            AutoCheckAccounts = true;
            AutoExpandAccounts = true;
            UnreadBold = true;
            DeleteDialog = true;
            ImapIdle = true;
            AutoUpdates = true;
            EmbeddedHelpBrowser = true;
            ComposeFormatHtml = true;
            IsFirstRun = true;
            IsFirstTimeMinimize = true;

            UpdateInterval = 300;
            FeedServerPort = 8085;
            FeedServerItems = 20;
            DefaultAccount = -1;
            CopyPasswordTime = 30;
            AutoUpdatesInterval = 86400;

            LanguageCode = "en-US";
            CustomWebBrowser = string.Empty;
            WebBrowserParameter = string.Empty;
            AdditionalFeatures = string.Empty;
            ProtectPassword = string.Empty;
            GoogleAppsBusinessUsername = string.Empty;
            GoogleAppsBusinessPassword = string.Empty;
            Version = string.Empty;
            LastAutoUpdatesCheck = DateTime.MinValue;

            SingleClickAction = ClickAction.NotifyUnread;
            DoubleClickAction = ClickAction.OpenMainWindow;
            MiddleButtonClickAction = ClickAction.CheckNow;
            AccountSingleClickAction = ClickAction.OpenWebBrowser;
            MailView = MailView.HtmlNoImages;
            MailComposer = MailComposer.Internal;
            ReplyHeaderStyle = ReplyHeaderStyle.Gmail;
            GmailBrowserLogin = GmailBrowserLogin.AutomaticLogin;
            WebBrowser = WebBrowser.Default;
            LogLevel = LogLevel.NORMAL;

            ProxySettings = new ProxySettings();
            WebControlSettings = new WebControlSettings();
            Schedule = new Schedule();
            FlyoutSettings = new FlyoutSettings();
            GPlusSettings = new GPlusSettings();
            CalendarSettings = new CalendarSettings();
            GuiSettings = new GuiSettings();
            AppearanceSettings = new AppearanceSettings();
            PreferencesPopup = new PreferencesPopup();

            ThemeList = new List<Theme>();
            ShortcutList = new List<Shortcut>();
            CustomActionList = new List<CustomAction>();
            AccountList = new List<Account>();
        }

        public bool AutoCheckAccounts { get; set; }
        public bool AutoStart { get; set; }
        public bool AutoStartMinimized { get; set; }
        public bool AlwaysStartMinimized { get; set; }
        public bool AutoExpandAccounts { get; set; }
        public bool UnreadBold { get; set; }
        public bool SortAccountsAlphabetically { get; set; }
        public bool NotifyOldestFirst { get; set; }
        public bool BlinkScrollLock { get; set; }
        public bool NoImapBody { get; set; }
        public bool StoreAttachments { get; set; }
        public bool DeleteDialog { get; set; }
        public bool AutomaticallyMarkAsRead { get; set; }
        public bool AutomaticallyMarkAsReadAfterReading { get; set; }
        public bool EnableDeleteAll { get; set; }
        public bool ImapIdle { get; set; }
        public bool OnlyCountUnreadInFoldersMarkedForNotification { get; set; }
        public bool OnlyIncludeSignatureInNewMessages { get; set; }
        public bool AlwaysCheckDefaultApplication { get; set; }
        public bool EnglishReplyHeader { get; set; }
        public bool MapiAutomaticSend { get; set; }
        public bool MapiExitAfterRequest { get; set; }
        public bool UseGmailSignature { get; set; }
        public bool LoginCopyPassword { get; set; }
        public bool LogoutBeforeAutomaticLogin { get; set; }
        public bool AutoUpdates { get; set; }
        public bool AutoUpdatesDev { get; set; }
        public bool ProtectSettings { get; set; }
        public bool ProtectAll { get; set; }
        public bool EnhancedSecurity { get; set; }
        public bool EmbeddedHelpBrowser { get; set; }
        public bool ReadOnlyAccounts { get; set; }
        public bool FeedServerEnabled { get; set; }
        public bool FeedIncludeFullContent { get; set; }
        public bool DisablePopup { get; set; }
        public bool CleanupMemory { get; set; }
        public bool ComposeFormatHtml { get; set; }
        public bool IsFirstRun { get; set; }
        public bool IsFirstTimeMinimize { get; set; }

        /// <summary>Seconds between automatic checks.</summary>
        public int UpdateInterval { get; set; }
        public int TrayIconDelay { get; set; }
        public int AccountCheckDelay { get; set; }
        public int FeedServerPort { get; set; }
        public int FeedServerItems { get; set; }
        public int DefaultAccount { get; set; }
        public int CopyPasswordTime { get; set; }
        public int AutoUpdatesInterval { get; set; }

        public string LanguageCode { get; set; }
        public string CustomWebBrowser { get; set; }
        public string WebBrowserParameter { get; set; }
        public string AdditionalFeatures { get; set; }
        public string ProtectPassword { get; set; }
        public string GoogleAppsBusinessUsername { get; set; }
        public string GoogleAppsBusinessPassword { get; set; }
        public string Version { get; set; }
        public DateTime LastAutoUpdatesCheck { get; set; }

        public ClickAction SingleClickAction { get; set; }
        public ClickAction DoubleClickAction { get; set; }
        public ClickAction MiddleButtonClickAction { get; set; }
        public ClickAction AccountSingleClickAction { get; set; }
        public MailView MailView { get; set; }
        public MailComposer MailComposer { get; set; }
        public ReplyHeaderStyle ReplyHeaderStyle { get; set; }
        public GmailBrowserLogin GmailBrowserLogin { get; set; }
        public WebBrowser WebBrowser { get; set; }
        public LogLevel LogLevel { get; set; }

        public ProxySettings ProxySettings { get; set; }
        public WebControlSettings WebControlSettings { get; set; }
        public Schedule Schedule { get; set; }
        public FlyoutSettings FlyoutSettings { get; set; }
        public GPlusSettings GPlusSettings { get; set; }
        public RegisteredUser RegisteredUser { get; set; }
        public CalendarSettings CalendarSettings { get; set; }
        public GuiSettings GuiSettings { get; set; }
        public AppearanceSettings AppearanceSettings { get; set; }
        public PreferencesPopup PreferencesPopup { get; set; }

        public List<Theme> ThemeList { get; set; }
        public List<Shortcut> ShortcutList { get; set; }
        public List<CustomAction> CustomActionList { get; set; }
        public List<Account> AccountList { get; set; }
    }
}
