/*
 * Runs the application's lifetime as a Windows Forms application context. The constructor
 * registers the single instance and the controller. LoadConfiguration prepares the data folder,
 * icons and GNconfig. RunStartup reads GNconfig.Data from its first lines, then sets up logging
 * and exception handlers, migrates settings, handles first run and the password prompt, and builds
 * the long-lived service objects before starting the update thread and scheduler. Services live in
 * instance fields behind paired Get/Set methods, while the instance and the exiting, restarting
 * and loaded flags are static and shared process-wide. Shutdown goes through ShutdownApplication,
 * which marks exiting, runs SaveAndCleanup once, closes the windows and ends the message loop.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;
using GmailNotifierPro;
using BelroRia;

sealed class MainApplicationContext : ApplicationContext
{
    /// <summary>
    /// The constructor clears this flag, and this class has no other reader or writer for it
    /// besides these accessors.
    /// </summary>
    public static bool IsRestarting()
    {
        return restarting;
    }

    public static void SetRestarting(bool value)
    {
        restarting = value;
    }

    /// <summary>
    /// Both exception handlers read this flag. Once it is set, errors go to the event log instead
    /// of Logger, because SaveAndCleanup closes Logger during shutdown.
    /// </summary>
    public static bool IsExiting()
    {
        return exiting;
    }

    public static void SetExiting(bool value)
    {
        exiting = value;
    }

    /// <summary>
    /// These service accessors return null until RunStartup creates the objects, and they keep
    /// returning null if RunStartup returns false before reaching them.
    /// </summary>
    public NotifierForm GetTrayIcon()
    {
        return trayIcon;
    }

    public void SetTrayIcon(NotifierForm value)
    {
        this.trayIcon = value;
    }

    public UpdateChecker GetMailChecker()
    {
        return this.mailChecker;
    }

    public void SetMailChecker(UpdateChecker value)
    {
        this.mailChecker = value;
    }

    public AccountManager GetAlertManager()
    {
        return this.alertManager;
    }

    public void SetAlertManager(AccountManager value)
    {
        this.alertManager = value;
    }

    public ThemeProvider GetHotkeyManager()
    {
        return this.hotkeyManager;
    }

    public void SetHotkeyManager(ThemeProvider value)
    {
        this.hotkeyManager = value;
    }

    public AccountManager2 GetAccountManager()
    {
        return this.accountManager;
    }

    public void SetAccountManager(AccountManager2 value)
    {
        this.accountManager = value;
    }

    public AccountUpdateScheduler GetPopupNotifier()
    {
        return this.popupNotifier;
    }

    public void SetPopupNotifier(AccountUpdateScheduler value)
    {
        this.popupNotifier = value;
    }

    public NotificationManager GetCommandManager()
    {
        return this.commandManager;
    }

    public void SetCommandManager(NotificationManager value)
    {
        this.commandManager = value;
    }

    public PopupNotifier GetConnectionMonitor()
    {
        return this.connectionMonitor;
    }

    public void SetConnectionMonitor(PopupNotifier value)
    {
        this.connectionMonitor = value;
    }

    public ConnectionManager GetNotificationQueue()
    {
        return this.notificationQueue;
    }

    public void SetNotificationQueue(ConnectionManager value)
    {
        this.notificationQueue = value;
    }

    public ActionQueue GetSessionState()
    {
        return this.sessionState;
    }

    public void SetSessionState(ActionQueue value)
    {
        this.sessionState = value;
    }

    public LocalDatabase GetMailStore()
    {
        return this.mailStore;
    }

    public void SetMailStore(LocalDatabase value)
    {
        this.mailStore = value;
    }

    public MailCommandHandler GetProfileSettings()
    {
        return this.profileSettings;
    }

    public void SetProfileSettings(MailCommandHandler value)
    {
        this.profileSettings = value;
    }

    public ShortcutManager GetInboxWatcher()
    {
        return this.inboxWatcher;
    }

    public void SetInboxWatcher(ShortcutManager value)
    {
        this.inboxWatcher = value;
    }

    public MailPipeListener GetThemeRegistry()
    {
        return this.themeRegistry;
    }

    public void SetThemeRegistry(MailPipeListener value)
    {
        this.themeRegistry = value;
    }

    public FeedServer GetTaskbarButton()
    {
        return this.taskbarButton;
    }

    public void SetTaskbarButton(FeedServer value)
    {
        this.taskbarButton = value;
    }

    public ContactStore GetAccountRegistry()
    {
        return this.accountRegistry;
    }

    public void SetAccountRegistry(ContactStore value)
    {
        this.accountRegistry = value;
    }

    public BrandingManager GetUsageTracker()
    {
        return this.usageTracker;
    }

    public void SetUsageTracker(BrandingManager value)
    {
        this.usageTracker = value;
    }

    public PluginFeatureHost GetSyncEngine()
    {
        return this.syncEngine;
    }

    public void SetSyncEngine(PluginFeatureHost value)
    {
        this.syncEngine = value;
    }

    /// <summary>
    /// Adds a handler without a lock: read the current list, combine, and publish with
    /// CompareExchange only if the field still holds the list that was read. If another thread
    /// changed it meanwhile, CompareExchange returns the newer list and the loop combines again, so
    /// neither handler is lost.
    /// </summary>
    public void AddShutdownHandler(EventHandler handler)
    {
        EventHandler eventHandler = this.shutdownHandlers;
        EventHandler eventHandler2;
        do
        {
            eventHandler2 = eventHandler;
            EventHandler value = (EventHandler)Delegate.Combine(eventHandler2, handler);
            eventHandler = System.Threading.Interlocked.CompareExchange(ref this.shutdownHandlers, value, eventHandler2);
        }
        while ((object)eventHandler != (object)eventHandler2);
    }

    /// <summary>
    /// Mirrors AddShutdownHandler. Removing a handler that is not in the list leaves it unchanged,
    /// and removing the last handler leaves the field null.
    /// </summary>
    public void RemoveShutdownHandler(EventHandler handler)
    {
        EventHandler eventHandler = this.shutdownHandlers;
        EventHandler eventHandler2;
        do
        {
            eventHandler2 = eventHandler;
            EventHandler value = (EventHandler)Delegate.Remove(eventHandler2, handler);
            eventHandler = System.Threading.Interlocked.CompareExchange(ref this.shutdownHandlers, value, eventHandler2);
        }
        while ((object)eventHandler != (object)eventHandler2);
    }

    /// <summary>
    /// The controller arrives through the constructor and is used only by LoadConfiguration here.
    /// </summary>
    MainController GetController()
    {
        return this.controller;
    }

    void SetController(MainController value)
    {
        this.controller = value;
    }

    /// <summary>
    /// Returns the most recently constructed context, or null before any has been constructed.
    /// </summary>
    public static MainApplicationContext GetInstance()
    {
        return instance;
    }

    static void SetInstance(MainApplicationContext value)
    {
        instance = value;
    }

    /// <summary>
    /// Holds the UTC time captured at the start of RunStartup, and default(DateTime) before
    /// RunStartup runs.
    /// </summary>
    public static DateTime GetStartTime()
    {
        return startTime;
    }

    static void SetStartTime(DateTime value)
    {
        startTime = value;
    }

    public static bool IsLoaded()
    {
        return loaded;
    }

    public static void SetLoaded(bool value)
    {
        loaded = value;
    }

    /// <summary>
    /// Returns false when the data folder cannot be initialized or when loading icons or
    /// configuration throws. In those cases the controller is not called.
    /// </summary>
    public bool LoadConfiguration(bool value)
    {
        if (!DataFolderManager.Initialize())
        {
            return false;
        }
        // ExternalException is caught before Exception, so only that family gets the extra error
        // dialog. Both paths report the exception and write it to the event log.
        try
        {
            IconCache2.LoadIcons();
            GNconfig.InitConfig();
        }
        catch (System.Runtime.InteropServices.ExternalException ex)
        {
            MessageDialogs.ShowError(StringDecoder.Decode(-870389244), null);
            MessageDialogs.ccx(ex);
            Logger.WriteEventLog(ex.ToString());
            return false;
        }
        catch (Exception ex2)
        {
            MessageDialogs.ccx(ex2);
            Logger.WriteEventLog(ex2.ToString());
            return false;
        }
        // When GNconfig reports this feature, gjw receives false whatever the caller passed.
        // Otherwise the argument is forwarded unchanged.
        if (GNconfig.HasAdditionalFeature(StringDecoder.Decode(-870389065)))
        {
            GetController().gjw(false);
        }
        else
        {
            GetController().gjw(value);
        }
        return true;
    }

    /// <summary>
    /// Returns false if the logger cannot start, if the runtime check fails, or if the password
    /// prompt is declined, and true otherwise. arguments must be non-null because its Length is
    /// read.
    /// </summary>
    public bool RunStartup(string arguments)
    {
        SetStartTime(DateTime.UtcNow);
        Logger.SetLogLevel(GNconfig.Data.LogLevel);
        Logger.LogMessage(StringDecoder.Decode(-870389077) + AppHelpers.GetVersionString());
        if (!Logger.Init(DataFolderManager.GetLogFolder(), StringDecoder.Decode(-870389042), StringDecoder.Decode(-870389019)))
        {
            MessageDialogs.ShowError(ResourceLocalizer.Translate(global::GmailNotifierPro.Properties.LStrings.ErrorInitLog, false), null);
            return false;
        }
        // Both handlers are attached only after Logger.Init has succeeded. During shutdown they
        // write to the event log, because by then the logger may already be closed.
        AppDomain.CurrentDomain.UnhandledException += OnUnhandledException;
        Application.ThreadException += delegate (object sender, System.Threading.ThreadExceptionEventArgs e)
            {
                Logger.LogError(StringDecoder.Decode(-870388824));
                if (IsExiting())
                {
                    Logger.WriteEventLog(e.Exception.Message + StringDecoder.Decode(-870388794) + e.Exception.StackTrace);
                }
                else
                {
                    Logger.LogException(e.Exception);
                }
            };
        var num = AppHelpers.GetInstalledDotNetVersions();
        // Startup stops only when the Version35 flag is absent and the OS is older than Vista. On
        // Vista or later it continues even without the flag, and it logs the detected versions
        // either way.
        if (!EnumExtensions.ContainsFlagValue(num, ProtocolVersions.Version35) && !AppHelpers.IsVistaOrLater())
        {
            MessageDialogs.ShowError(ResourceStrings.GetText19(), null);
            BrowserLauncher.OpenUrl(StringDecoder.Decode(-870388964));
            Logger.LogError(StringDecoder.Decode(-870388898) + num);
            Logger.LogError(StringDecoder.Decode(-870388870) + Environment.OSVersion.VersionString);
            return false;
        }
        Logger.LogInfo(StringDecoder.Decode(-870388898) + num);
        SetMailStore(new LocalDatabase());
        SetAccountRegistry(new ContactStore());
        GNmailData.InitMailData();
        // Must run before Version is overwritten on the next line, because the migrations compare
        // against the stored value. After the overwrite, the stored version matches the running
        // one, so later launches skip migrations that target this release or older.
        MigrateSettings();
        GNconfig.Data.Version = AppHelpers.GetVersionString();
        UpdateChecker.DeleteStaleDownloads();
        SetUsageTracker(new BrandingManager());
        GetUsageTracker().LoadBrandingProvider();
        // The first-run dialog appears only when IsFirstRun and IsFirstTimeMinimize are both true.
        // If IsFirstTimeMinimize is false, IsFirstRun is just cleared without showing a dialog.
        if (GNconfig.Data.IsFirstRun && !GNconfig.Data.IsFirstTimeMinimize)
        {
            GNconfig.Data.IsFirstRun = false;
        }
        if (GNconfig.Data.IsFirstRun)
        {
            var firstRun = new LanguageLayoutDialog { TopMost = true };
            firstRun.ShowDialog();
            GNconfig.Data.IsFirstRun = false;
            // Saved right after the dialog, so it is not shown again even if startup fails further
            // on.
            GNconfig.Save();
        }
        // The backup is taken after migration and first-run changes, so it includes them.
        GNconfig.Backup();
        SetSyncEngine(new PluginFeatureHost());
        GetSyncEngine().LoadPlugins();
        ResourceLocalizer.LoadLanguage(GNconfig.Data.LanguageCode);
        ResourceLocalizer.InitializeMessageBoxLocalization();
        var flag = true;
        // With EnhancedSecurity on, the prompt's result decides whether startup continues. A false
        // result returns before any service object, tray icon or window is created.
        if (GNconfig.Data.EnhancedSecurity)
        {
            var passwordGuard = new PasswordGuard();
            flag = passwordGuard.PromptNewPassword();
        }
        if (!flag)
        {
            return false;
        }
        // From here each service object is created, in this fixed order. AppController.Initialize
        // sits between the ShortcutManager and the ConnectionManager.
        SetMailChecker(new UpdateChecker());
        SetAlertManager(new AccountManager());
        SetHotkeyManager(new ThemeProvider());
        SetAccountManager(new AccountManager2());
        SetSessionState(new ActionQueue());
        SetProfileSettings(new MailCommandHandler());
        SetTrayIcon(NotifierForm.CreateAndShow());
        SetInboxWatcher(new ShortcutManager());
        AppController.Initialize();
        SetNotificationQueue(new ConnectionManager());
        SetPopupNotifier(new AccountUpdateScheduler());
        SetCommandManager(new NotificationManager());
        SetConnectionMonitor(new PopupNotifier());
        SetThemeRegistry(new MailPipeListener());
        SetTaskbarButton(new FeedServer());
        GetTaskbarButton().WatchSettings();
        GetSyncEngine().StartPlugins();
        GNconfig.SetupAutostart();
        GNconfig.SetupDefaultMailApp();
        // Example: if minimized is true and AlwaysShowInTaskbar is false, no window is created and
        // only the tray icon appears. If AlwaysShowInTaskbar is true, the window is created in the
        // minimized state. Passing EnhancedSecurity as skipPasswordCheck avoids a second prompt
        // after PromptNewPassword has already succeeded.
        var asMinimized = AppBootstrap.azp() || GNconfig.Data.AlwaysStartMinimized;
        if (!asMinimized || GNconfig.Data.AppearanceSettings.AlwaysShowInTaskbar)
        {
            ShowMainWindow(asMinimized, GNconfig.Data.EnhancedSecurity);
        }
        // The update thread and scheduler start only after the windows are set up.
        GetMailChecker().StartUpdateThread();
        GetPopupNotifier().Start();
        if (arguments.Length > 0)
        {
            // Counting forms first lets the check below tell whether handling the argument opened
            // a new window. The last entry in OpenForms is taken to be that window.
            int openForms = Application.OpenForms.Count;
            OpenFileArgument(arguments);
            // started for the request: with "exit after request" the program ends when the window it opened closes
            if (GNconfig.Data.MapiExitAfterRequest && Application.OpenForms.Count > openForms)
            {
                Application.OpenForms[Application.OpenForms.Count - 1].FormClosed += delegate { ShutdownApplication(); };
            }
        }
        return true;
    }

    /// <summary>
    /// Applies three independent settings migrations. Each sits in its own try, so a failure is
    /// logged and the others still run. Each one runs only when a stored Version exists and
    /// CompareVersion returns Newer for its target version against that stored string.
    /// </summary>
    void MigrateSettings()
    {
        try
        {
            var releaseManager = new ReleaseManager();
            if (!string.IsNullOrEmpty(GNconfig.Data.Version))
            {
                if (releaseManager.CompareVersion(new Version(4, 3, 6, 0), GNconfig.Data.Version) == VersionState.Newer)
                {
                    // Themes that have a WAV file set get the Custom sound type, and the others
                    // are left unchanged. Layout alignments are reset only when custom layout
                    // settings exist.
                    foreach (var current in GNconfig.Data.ThemeList)
                    {
                        if (!string.IsNullOrEmpty(current.WaveFile))
                        {
                            current.SoundNotificationType = SoundType.Custom;
                        }
                    }
                    if (GNconfig.Data.PreferencesPopup.CustomLayoutSettings != null)
                    {
                        GNconfig.Data.PreferencesPopup.CustomLayoutSettings.Position.Alignment = StringAlignment.Center;
                        GNconfig.Data.PreferencesPopup.CustomLayoutSettings.Date.Alignment = StringAlignment.Far;
                    }
                }
            }
        }
        catch (Exception ex)
        {
            Logger.LogException(ex);
        }
        try
        {
            var releaseManager2 = new ReleaseManager();
            if (!string.IsNullOrEmpty(GNconfig.Data.Version))
            {
                if (releaseManager2.CompareVersion(new Version(4, 5, 2, 0), GNconfig.Data.Version) == VersionState.Newer)
                {
                    foreach (var current2 in GNconfig.Data.AccountList)
                    {
                        var advMailAccount = current2 as AdvMailAccount;
                        // For each IMAP AdvMailAccount with a Label: empty Folder entries in its
                        // provider data take the label, the label becomes a MailFolder in
                        // FolderList, and Label is cleared. Example: Label "Work" fills empty
                        // Folders with "Work", adds MailFolder("Work", ID, true), and leaves Label
                        // empty.
                        if (advMailAccount != null && !string.IsNullOrEmpty(advMailAccount.Label) && advMailAccount.GetMailServerType() == MailServerType.IMAP)
                        {
                            var providerData = advMailAccount.GetProviderData();
                            if (providerData != null && providerData.items != null)
                            {
                                foreach (var current3 in providerData.items)
                                {
                                    if (string.IsNullOrEmpty(current3.Folder))
                                    {
                                        if (string.IsNullOrEmpty(advMailAccount.Label))
                                        {
                                            current3.Folder = StringDecoder.Decode(-870388887);
                                        }
                                        else
                                        {
                                            current3.Folder = advMailAccount.Label;
                                        }
                                    }
                                }
                            }
                            advMailAccount.FolderList.Add(new MailFolder(advMailAccount.Label, advMailAccount.ID, true));
                            advMailAccount.Label = string.Empty;
                        }
                    }
                }
            }
        }
        catch (Exception ex2)
        {
            Logger.LogException(ex2);
        }
        try
        {
            var releaseManager3 = new ReleaseManager();
            if (!string.IsNullOrEmpty(GNconfig.Data.Version))
            {
                if (releaseManager3.CompareVersion(new Version(4, 9, 0, 0), GNconfig.Data.Version) == VersionState.Newer)
                {
                    foreach (var current4 in GNconfig.Data.AccountList)
                    {
                        // Strips the decoded prefix from each DocsAccount notified entry that
                        // starts with it. Entries without the prefix are left unchanged.
                        var docsAccount = current4 as DocsAccount;
                        if (docsAccount != null)
                        {
                            if (docsAccount.NotifiedDocsList.Count > 0)
                            {
                                for (var i = 0; i < docsAccount.NotifiedDocsList.Count; i++)
                                {
                                    if (docsAccount.NotifiedDocsList[i].StartsWith(StringDecoder.Decode(-870388843)))
                                    {
                                        docsAccount.NotifiedDocsList[i] = docsAccount.NotifiedDocsList[i].Substring(StringDecoder.Decode(-870388843).Length);
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }
        catch (Exception ex3)
        {
            Logger.LogException(ex3);
        }
    }

    /// <summary>
    /// Returns only the mailto result. Opening a mail file does not change the return value, and
    /// any exception is logged and leaves result as it stood.
    /// </summary>
    public bool OpenFileArgument(string path)
    {
        var result = false;
        try
        {
            // Surrounding quotes are trimmed because shell-passed paths often arrive quoted. The
            // extension is lower-cased so ".EML" and ".eml" match the same entry in the list.
            path = path.Trim('"');
            result = StartArguments.OpenMailtoLink(path, null);
            var extension = System.IO.Path.GetExtension(path).ToLower();
            if (!result && ServerDefaults.mailFileExtensions.Contains(extension))
            {
                StartArguments.OpenMailFile(path);
            }
        }
        catch (Exception ex)
        {
            Logger.LogException(ex);
        }
        return result;
    }

    /// <summary>
    /// Uses the same routing as the thread exception handler: once exiting is set, the message and
    /// stack trace go to the event log; before that, the exception goes to Logger.
    /// </summary>
    static void OnUnhandledException(object sender, UnhandledExceptionEventArgs e)
    {
        Logger.LogError(StringDecoder.Decode(-870388824));
        if (IsExiting())
        {
            Logger.WriteEventLog((e.ExceptionObject as Exception).Message + StringDecoder.Decode(-870388794) + (e.ExceptionObject as Exception).StackTrace);
        }
        else
        {
            Logger.LogException(e.ExceptionObject as Exception);
        }
    }

    /// <summary>
    /// The lock plus the static flag make the body run at most once per process, even when both
    /// shutdown paths or several threads call it. The order matters: config and mail data are saved
    /// before the handlers run, and Logger is closed last so every earlier step can still log.
    /// </summary>
    public void SaveAndCleanup()
    {
        lock (cleanupLock)
        {
            if (cleanedUp)
            {
                return;
            }
            cleanedUp = true;
            Logger.LogMessage(StringDecoder.Decode(-870388785));
            GNconfig.Save();
            GNmailData.Save();
            // The field is null when no handler has been added, so it is checked before being
            // invoked.
            if (null != shutdownHandlers)
            {
                shutdownHandlers(this, EventArgs.Empty);
            }
            var empty = string.Empty;
            try
            {
                empty = System.IO.Path.GetTempPath();
                if (!string.IsNullOrEmpty(empty))
                {
                    // Deletes a subfolder of the system temp folder. Its decoded name is the same
                    // string passed as Logger.Init's third argument. A failed delete is logged and
                    // does not stop shutdown.
                    empty = System.IO.Path.Combine(empty, StringDecoder.Decode(-870389019));
                    Logger.LogMessage(StringDecoder.Decode(-870389742) + empty);
                    if (System.IO.Directory.Exists(empty))
                    {
                        System.IO.Directory.Delete(empty, true);
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.LogError(StringDecoder.Decode(-870389752) + empty);
                Logger.LogException(ex);
            }
            Logger.LogMessage(StringDecoder.Decode(-870389716) + BrandingManager.GetAppName());
            Logger.Close();
        }
    }

    public void ShutdownApplication()
    {
        // Exiting is set before cleanup so that any exception raised after Logger closes goes to
        // the event log.
        SetExiting(true);
        SaveAndCleanup();
        try
        {
            if (MainForm != null)
            {
                MainForm.Close();
            }
            if (GetTrayIcon() != null)
            {
                GetTrayIcon().Dispose();
            }
        }
        catch (Exception ex)
        {
            Logger.LogException(ex);
        }
        // ExitThread calls ExitThreadCore, which sets exiting again and closes MainForm again if
        // the field is still set.
        ExitThread();
    }

    /// <summary>
    /// Returns true only when access is granted, either by skipping the check or by PasswordGuard.
    /// The first call creates the form; later calls reuse it, re-show it if hidden, restore
    /// LastWindowState if minimized, and refresh its status.
    /// </summary>
    public bool ShowMainWindow(bool minimized, bool skipPasswordCheck)
    {
        var result = false;
        if (skipPasswordCheck || new PasswordGuard().RequestAccess(ConfigArea.WINDOW))
        {
            if (MainForm == null)
            {
                MainForm = new MainForm(minimized);
                MainForm.Initialize();
                if (!minimized)
                {
                    // TopMost is on only around Show and then turned off. This brings the new
                    // window to the front without leaving it always on top.
                    MainForm.TopMost = true;
                    MainForm.WindowState = FormWindowState.Normal;
                }
                else
                {
                    MainForm.WindowState = FormWindowState.Minimized;
                }
                MainForm.Show();
                if (!minimized)
                {
                    MainForm.TopMost = false;
                    MainForm.Activate();
                }
            }
            else
            {
                if (!MainForm.Visible)
                {
                    MainForm.Show();
                }
                if (MainForm.WindowState == FormWindowState.Minimized)
                {
                    MainForm.WindowState = MainForm.LastWindowState;
                }
                MainForm.Activate();
                MainForm.RefreshStatus();
            }
            result = true;
        }
        return result;
    }

    /// <summary>
    /// With no form, this goes through ShowMainWindow and its password check. A hidden form, or one
    /// not in the taskbar, is shown and activated with no password check. A visible form is closed.
    /// </summary>
    public void ToggleMainWindow()
    {
        if (MainForm == null)
        {
            ShowMainWindow(false, false);
            return;
        }
        if (!MainForm.ShowInTaskbar || !MainForm.Visible)
        {
            MainForm.Show();
            MainForm.Activate();
            MainForm.RefreshStatus();
            return;
        }
        MainForm.Close();
    }

    /// <summary>
    /// Falls back to the tray icon's NotifierForm when no main window has been created.
    /// </summary>
    public Form GetActiveForm()
    {
        if (MainForm != null)
        {
            return MainForm;
        }
        return GetTrayIcon();
    }

    /// <summary>
    /// Runs for every ExitThread call, not only ShutdownApplication, so exiting is always set and
    /// the main window is closed before the message loop ends.
    /// </summary>
    protected override void ExitThreadCore()
    {
        SetExiting(true);
        if (null != MainForm)
        {
            MainForm.Close();
        }
        base.ExitThreadCore();
    }

    /// <summary>
    /// This public field hides ApplicationContext.MainForm, and the base property is never set
    /// here. So the base behavior of exiting when the main form closes does not apply, and closing
    /// the window leaves the application running in the tray.
    /// </summary>
    public new MainForm MainForm;

    /// <summary>
    /// This is the invocation list changed by AddShutdownHandler and RemoveShutdownHandler.
    /// SaveAndCleanup raises it once.
    /// </summary>
    System.EventHandler shutdownHandlers;

    static bool restarting;

    static bool exiting;

    NotifierForm trayIcon;

    UpdateChecker mailChecker;

    AccountManager alertManager;

    ThemeProvider hotkeyManager;

    AccountManager2 accountManager;

    AccountUpdateScheduler popupNotifier;

    NotificationManager commandManager;

    PopupNotifier connectionMonitor;

    ConnectionManager notificationQueue;

    ActionQueue sessionState;

    LocalDatabase mailStore;

    MailCommandHandler profileSettings;

    ShortcutManager inboxWatcher;

    MailPipeListener themeRegistry;

    FeedServer taskbarButton;

    ContactStore accountRegistry;

    BrandingManager usageTracker;

    PluginFeatureHost syncEngine;

    MainController controller;

    static MainApplicationContext instance;

    static DateTime startTime;

    static bool loaded;

    /// <summary>
    /// Resets the static flags and registers this object as the instance. Constructing another
    /// context replaces the instance.
    /// </summary>
    public MainApplicationContext(MainController controller)
    {
        SetRestarting(false);
        SetExiting(false);
        SetController(controller);
        SetInstance(this);
    }

    /// <summary>
    /// Static, together with its lock object, so the once-only cleanup holds across all instances
    /// in the process.
    /// </summary>
    static bool cleanedUp;

    static object cleanupLock = new object();
}
