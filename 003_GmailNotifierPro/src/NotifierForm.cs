// The hidden tray window: the notification-area icon with the unread count, its click actions and menu, and the program's colour style.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;
using BelroRia;
using DevComponents.DotNetBar;
using GmailNotifierPro;
using GmailNotifierPro.Properties;

internal sealed class NotifierForm : Form
{
    private readonly TrayIconFactory iconFactory = new TrayIconFactory();
    private IContainer components;
    private NotifyIcon notifyIcon;
    private ContextMenuStrip trayMenu;
    private System.Windows.Forms.Timer refreshTimer;
    private System.Windows.Forms.Timer clickTimer;
    private ToolStripMenuItem openWindowItem;
    private ToolStripMenuItem checkNowItem;
    private ToolStripMenuItem notifyUnreadItem;
    private ToolStripMenuItem flyoutItem;
    private ToolStripMenuItem newMailItem;
    private ToolStripMenuItem accountsItem;
    private ToolStripMenuItem markAllReadItem;
    private ToolStripMenuItem notificationsItem;
    private ToolStripMenuItem remindersItem;
    private ToolStripMenuItem optionsItem;
    private ToolStripMenuItem updatesItem;
    private ToolStripMenuItem helpItem;
    private ToolStripMenuItem aboutItem;
    private ToolStripMenuItem exitItem;
    private EventHandler styleChanged;
    private EventHandler themeChanged;
    private string shownState;

    private NotifierForm()
    {
        InitializeComponent();
        GNconfig.ChangeHintEvent += OnConfigChanged;
    }

    /// <summary>Creates the tray window (its handle serves hotkeys and cross-thread calls) and shows the icon.</summary>
    public static NotifierForm CreateAndShow()
    {
        NotifierForm form = new NotifierForm();
        IntPtr handle = form.Handle;
        ResourceLocalizer.ApplyControlTranslations(form);
        form.TranslateMenu();
        form.LoadAppearance();
        form.notifyIcon.Visible = true;
        form.refreshTimer.Start();
        return form;
    }

    public void AddStyleChangedHandler(EventHandler handler)
    {
        styleChanged += handler;
    }

    public void RemoveStyleChangedHandler(EventHandler handler)
    {
        styleChanged -= handler;
    }

    public void AddThemeChangedHandler(EventHandler handler)
    {
        themeChanged += handler;
    }

    /// <summary>Sets the colour scheme and tint of every DotNetBar window and tells the open windows.</summary>
    public void ApplyStyle(ColorScheme scheme, Color tint)
    {
        StyleManager.Style = scheme == ColorScheme.Metro ? eStyle.Metro : default(eStyle);
        StyleManager.MetroColorGeneratorParameters.CanvasColor = tint.A == 0 ? Color.White : tint;
        if (styleChanged != null)
        {
            styleChanged(this, EventArgs.Empty);
        }
    }

    /// <summary>Applies the saved appearance settings: style, tint and tray icons.</summary>
    public void LoadAppearance()
    {
        AppearanceSettings settings = GNconfig.Data.AppearanceSettings;
        ApplyStyle(settings.ColorScheme, settings.ColorTint.Color);
        shownState = null;
        RefreshIcon();
    }

    private void OnConfigChanged(object sender, EventArgs e)
    {
        if (IsDisposed || !IsHandleCreated)
        {
            return;
        }
        BeginInvoke(new MethodInvoker(delegate
        {
            shownState = null;
            RefreshIcon();
            if (themeChanged != null)
            {
                themeChanged(this, EventArgs.Empty);
            }
        }));
    }

    private static List<Account> GetAccounts()
    {
        MainApplicationContext context = MainApplicationContext.GetInstance();
        if (context == null || context.GetAlertManager() == null)
        {
            return new List<Account>();
        }
        return context.GetAlertManager().GetAccountsSorted();
    }

    /// <summary>Redraws the icon and tooltip when the count, state or errors changed.</summary>
    private void RefreshIcon()
    {
        int count = 0;
        bool error = false;
        string tip = BrandingManager.GetAppName();
        foreach (Account account in GetAccounts())
        {
            if (!account.Enabled || !account.ShowInNotificationArea)
            {
                continue;
            }
            int unread = account.GetUnreadCount();
            if (account.IncludeInTotalUnreadCount)
            {
                count += unread;
            }
            error |= account.ProviderUpdateInfo != null && account.ProviderUpdateInfo.GetLastChecked() != DateTime.MinValue && account.ProviderUpdateInfo.HasError();
            tip += "\n" + account.Description + ": " + unread;
        }
        bool disabled = GNconfig.Data.DisablePopup || !ScheduleChecker.IsNotificationAllowed();
        TrayState state = disabled ? (count > 0 ? TrayState.DisabledMail : TrayState.DisabledNoMail)
            : (count > 0 ? TrayState.EnabledMail : TrayState.EnabledNoMail);
        string key = state + "|" + count + "|" + error + "|" + tip;
        if (key == shownState)
        {
            return;
        }
        shownState = key;
        TrayIconSettings[] list = GNconfig.Data.AppearanceSettings.TrayIconSettingsList;
        TrayIconSettings settings = list != null && list.Length > (int)state && list[(int)state] != null ? list[(int)state] : new TrayIconSettings();
        Image image;
        if (error)
        {
            Icon custom = settings.TrayErrorIcon == TrayErrorIcon.Custom ? settings.CustomErrorIcon : null;
            image = custom != null ? custom.ToBitmap() : TrayIconFactory.ErrorIcon;
        }
        else
        {
            image = iconFactory.CreateTrayIcon(disabled, count, false, settings);
        }
        Icon old = notifyIcon.Icon;
        using (Bitmap small = new Bitmap(image, 16, 16))
        {
            notifyIcon.Icon = MessageDialogs.ToIcon(small);
        }
        notifyIcon.Text = tip.Length > 63 ? tip.Substring(0, 60) + "..." : tip;
        if (old != null)
        {
            old.Dispose();
        }
    }

    private void OnIconMouseClick(object sender, MouseEventArgs e)
    {
        if (e.Button == MouseButtons.Left)
        {
            if (GNconfig.Data.DoubleClickAction == ClickAction.None)
            {
                RunClickAction(GNconfig.Data.SingleClickAction);
            }
            else
            {
                clickTimer.Start();
            }
        }
        else if (e.Button == MouseButtons.Middle)
        {
            RunClickAction(GNconfig.Data.MiddleButtonClickAction);
        }
    }

    private void OnIconMouseDoubleClick(object sender, MouseEventArgs e)
    {
        if (e.Button == MouseButtons.Left)
        {
            clickTimer.Stop();
            RunClickAction(GNconfig.Data.DoubleClickAction);
        }
    }

    private void OnClickTimerTick(object sender, EventArgs e)
    {
        clickTimer.Stop();
        RunClickAction(GNconfig.Data.SingleClickAction);
    }

    /// <summary>Runs what the options give for a click on the tray icon.</summary>
    public void RunClickAction(ClickAction action)
    {
        try
        {
            switch (action)
            {
                case ClickAction.CheckNow:
                    AppController.CheckNow();
                    break;
                case ClickAction.NotifyUnread:
                    AppController.NotifyUnread();
                    break;
                case ClickAction.OpenGmail:
                case ClickAction.OpenWebBrowser:
                    OpenDefaultAccount();
                    break;
                case ClickAction.OpenMainWindow:
                    MainApplicationContext.GetInstance().ToggleMainWindow();
                    break;
                case ClickAction.NewMail:
                    AttachmentHelper.SendNewMail(null);
                    break;
                case ClickAction.ShowFlyout:
                    AppController.ShowFlyout();
                    break;
            }
        }
        catch (Exception ex)
        {
            Logger.LogException(ex, true, null);
        }
    }

    private static void OpenDefaultAccount()
    {
        List<Account> accounts = GetAccounts();
        Account account = accounts.Find(a => a.ID == GNconfig.Data.DefaultAccount) ?? accounts.Find(a => a.Enabled);
        if (account != null)
        {
            BrowserLauncher.OpenAccountPage(account);
        }
    }

    private void OnMenuOpening(object sender, CancelEventArgs e)
    {
        notificationsItem.Text = ResourceLocalizer.Translate(GNconfig.Data.DisablePopup ? LStrings.EnableNotifications : LStrings.DisableNotifications, false);
        markAllReadItem.Enabled = AppController.HasMarkReadAllAccount();
        accountsItem.DropDownItems.Clear();
        List<Account> accounts = GetAccounts();
        bool hasCalendar = false;
        foreach (Account account in accounts)
        {
            Account target = account;
            hasCalendar |= account is GenericCalendarAccount;
            ToolStripMenuItem item = new ToolStripMenuItem(account.Description + " (" + account.GetUnreadCount() + ")", account.GetSmallImage());
            item.Enabled = account.Enabled;
            item.Click += delegate { BrowserLauncher.OpenAccountPage(target); };
            accountsItem.DropDownItems.Add(item);
        }
        accountsItem.Enabled = accounts.Count > 0;
        remindersItem.Visible = hasCalendar;
    }

    private void TranslateMenu()
    {
        openWindowItem.Text = ResourceLocalizer.Translate(LStrings.ClickActionShowWindow, false);
        checkNowItem.Text = ResourceLocalizer.Translate(LStrings.ClickActionCheckNow, false);
        notifyUnreadItem.Text = ResourceLocalizer.Translate(LStrings.ClickActionNotifyAgain, false);
        flyoutItem.Text = ResourceLocalizer.Translate(LStrings.ShowFlyout, false);
        newMailItem.Text = ResourceLocalizer.Translate(LStrings.ComposeNewMailBtn, false);
        accountsItem.Text = ResourceLocalizer.Translate(LStrings.ShowAccounts, false);
        markAllReadItem.Text = ResourceLocalizer.Translate(LStrings.AllMarkReadBtn, false);
        remindersItem.Text = ResourceLocalizer.Translate(LStrings.CalendarReminders, false);
        optionsItem.Text = ResourceLocalizer.Translate(LStrings.Options, false);
        updatesItem.Text = ResourceLocalizer.Translate(LStrings.InfoCheckUpdates, false);
        helpItem.Text = ResourceLocalizer.Translate(LStrings.HelpTopics, false);
        aboutItem.Text = ResourceLocalizer.Translate(LStrings.About, false);
        exitItem.Text = ResourceLocalizer.Translate(LStrings.Exit, false);
    }

    private ToolStripMenuItem AddMenuItem(EventHandler onClick)
    {
        ToolStripMenuItem item = new ToolStripMenuItem();
        item.Click += delegate(object sender, EventArgs e)
        {
            try
            {
                onClick(sender, e);
            }
            catch (Exception ex)
            {
                Logger.LogException(ex, true, null);
            }
        };
        trayMenu.Items.Add(item);
        return item;
    }

    private void InitializeComponent()
    {
        components = new Container();
        notifyIcon = new NotifyIcon(components);
        trayMenu = new ContextMenuStrip(components);
        refreshTimer = new System.Windows.Forms.Timer(components);
        clickTimer = new System.Windows.Forms.Timer(components);
        openWindowItem = AddMenuItem(delegate { MainApplicationContext.GetInstance().ShowMainWindow(false, false); });
        openWindowItem.Font = new Font(trayMenu.Font, FontStyle.Bold);
        checkNowItem = AddMenuItem(delegate { AppController.CheckNow(); });
        notifyUnreadItem = AddMenuItem(delegate { AppController.NotifyUnread(); });
        flyoutItem = AddMenuItem(delegate { AppController.ShowFlyout(); });
        newMailItem = AddMenuItem(delegate { AttachmentHelper.SendNewMail(null); });
        trayMenu.Items.Add(new ToolStripSeparator());
        accountsItem = AddMenuItem(delegate { });
        markAllReadItem = AddMenuItem(delegate { AppController.MarkAllRead(); });
        notificationsItem = AddMenuItem(delegate { AppController.SetPopupDisabled(!GNconfig.Data.DisablePopup); shownState = null; RefreshIcon(); });
        remindersItem = AddMenuItem(delegate { ReminderForm.Instance.ShowAndActivate(); });
        trayMenu.Items.Add(new ToolStripSeparator());
        optionsItem = AddMenuItem(delegate { OptionsForm.ShowOptions(MainApplicationContext.GetInstance().MainForm, null); });
        updatesItem = AddMenuItem(delegate
        {
            Thread check = new Thread(() => UpdateChecker.CheckForUpdates(false)) { IsBackground = true };
            check.SetApartmentState(ApartmentState.STA);
            check.Start();
        });
        helpItem = AddMenuItem(delegate { BrowserLauncher.OpenHelpUrl(); });
        aboutItem = AddMenuItem(delegate { using (AboutForm about = new AboutForm()) { about.ShowDialog(); } });
        trayMenu.Items.Add(new ToolStripSeparator());
        exitItem = AddMenuItem(delegate { MainApplicationContext.GetInstance().ShutdownApplication(); });
        trayMenu.Opening += OnMenuOpening;
        notifyIcon.ContextMenuStrip = trayMenu;
        notifyIcon.MouseClick += OnIconMouseClick;
        notifyIcon.MouseDoubleClick += OnIconMouseDoubleClick;
        refreshTimer.Interval = 1000;
        refreshTimer.Tick += delegate
        {
            try
            {
                RefreshIcon();
            }
            catch (Exception ex)
            {
                Logger.LogException(ex, false, null);
            }
        };
        clickTimer.Interval = SystemInformation.DoubleClickTime;
        clickTimer.Tick += OnClickTimerTick;
        Name = "NotifierForm";
        Text = BrandingManager.GetAppName();
        ShowInTaskbar = false;
        FormBorderStyle = FormBorderStyle.None;
        StartPosition = FormStartPosition.Manual;
        Location = new Point(-32000, -32000);
        Size = new Size(1, 1);
    }

    protected override void SetVisibleCore(bool value)
    {
        base.SetVisibleCore(false);
    }

    protected override void Dispose(bool disposing)
    {
        if (disposing)
        {
            GNconfig.ChangeHintEvent -= OnConfigChanged;
            if (notifyIcon != null)
            {
                notifyIcon.Visible = false;
            }
            if (components != null)
            {
                components.Dispose();
            }
        }
        base.Dispose(disposing);
    }
}
