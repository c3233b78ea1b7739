// J01 start and exit, J02 manage accounts, J18 popup and flyout for new items (with J23's on-notification rules); the config and mail data round trip and the account rules they rest on.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using BelroRia;
using GmailNotifierPro;
using Xunit;
using static TestHelpers;

public class StartTests
{
    // Points the program's data folders (ApplicationData, LocalApplicationData) at a new folder.
    internal static string NewDataFolder()
    {
        string root = Path.Combine(Path.GetTempPath(), "gnp-start-" + Guid.NewGuid().ToString("N"));
        Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", Path.Combine(root, "config"));
        Environment.SetEnvironmentVariable("XDG_DATA_HOME", Path.Combine(root, "data"));
        return root;
    }

    [Fact]
    public void StartShowsFirstRunDialogTrayAndMainWindowAndExitFromTraySavesAndClosesTheLog()
    {
        NewDataFolder();
        // as in a new process, no service is registered yet (the accounts page tests register the local database)
        // and the exit's clean-up has not run
        ClearServices();
        ResetExitCleanup();
        string preselected = null;
        bool trayShown = false, windowShown = false;
        int step = 0;
        System.Windows.Forms.Timer driver = new System.Windows.Forms.Timer { Interval = 100 };
        driver.Tick += delegate
        {
            LanguageLayoutDialog dialog = Application.OpenForms.OfType<LanguageLayoutDialog>().FirstOrDefault();
            MainApplicationContext context = MainApplicationContext.GetInstance();
            if (step == 0 && dialog != null && dialog.Visible)
            {
                step = 1;
                preselected = ((ComboBox)dialog.Controls["languageCombo"]).Text;
                ((RadioButton)dialog.Controls["verticalRadio"]).Checked = true;
                ((Button)dialog.Controls["okButton"]).PerformClick();
            }
            else if (step == 1 && context != null && context.MainForm != null && context.MainForm.Visible && context.GetTrayIcon() != null)
            {
                step = 2;
                windowShown = true;
                trayShown = Field<NotifyIcon>(context.GetTrayIcon(), "notifyIcon").Visible;
                Field<ToolStripMenuItem>(context.GetTrayIcon(), "exitItem").PerformClick();
            }
        };
        driver.Start();
        try
        {
            new MainController(false).Run(new string[0]);
        }
        finally
        {
            driver.Dispose();
        }

        Assert.Equal("Original English", preselected);
        Assert.True(windowShown);
        Assert.True(trayShown);
        Assert.True(MainApplicationContext.IsExiting());
        Assert.True(MainApplicationContext.IsRestarting());
        string log = Logger.GetFullFilename();
        string logText = File.ReadAllText(log);
        Assert.Contains("Cleaning up before exit", logText);
        Assert.Contains("Exiting Gmail Notifier Pro", logText);
        Logger.LogError("after exit");
        Assert.Equal(logText, File.ReadAllText(log));
        Assert.True(File.Exists(Path.Combine(DataFolderManager.GetStoragePath(), "GmailNotifierPro.mails")));

        // the background loops stop on the flags; then the second start reads what the first saved
        Thread.Sleep(2500);
        GNconfig.Data = null;
        Assert.True(new MainApplicationContext(new MainController(false)).LoadConfiguration(false));
        Assert.False(GNconfig.Data.IsFirstRun);
        Assert.False(GNconfig.Data.GuiSettings.SplitterHorizontal);
        Assert.Equal("en-US", GNconfig.Data.LanguageCode);
        Assert.Equal(AppHelpers.GetVersionString(), GNconfig.Data.Version);
    }

    // Runs the message loop until the condition holds (at most five seconds).
    private static void PumpUntil(Func<bool> done)
    {
        DateTime end = DateTime.Now.AddSeconds(5);
        while (!done() && DateTime.Now < end)
        {
            Application.DoEvents();
            Thread.Sleep(20);
        }
    }

    // The program's windows and managers as RunStartup joins them, without the checkers' threads.
    private static MainApplicationContext StartWindows(params Account[] accounts)
    {
        NewDataFolder();
        DataFolderManager.Initialize();
        IconCache2.LoadIcons();
        GNconfig.Data = new ConfigData();
        GNconfig.Data.AccountList.AddRange(accounts);
        MainApplicationContext context = new MainApplicationContext(null);
        context.SetAlertManager(new AccountManager());
        context.SetHotkeyManager(new ThemeProvider());
        context.SetAccountManager(new AccountManager2());
        context.SetSessionState(new ActionQueue());
        context.SetTrayIcon(NotifierForm.CreateAndShow());
        context.SetCommandManager(new NotificationManager());
        return context;
    }

    private static FeedItem NewFeedItem(string title)
    {
        FeedItem item = new FeedItem { ItemID = Guid.NewGuid().ToString("N"), Title = title, Issued = DateTime.Now, Link = "http://localhost/" + title, State = ItemState.Unread };
        item.SetSummary("Body of " + title);
        return item;
    }

    private static List<string> Texts(ListView list)
    {
        return list.Items.Cast<ListViewItem>().Select(row => row.Text + "|" + string.Join("|", row.SubItems.Cast<ListViewItem.ListViewSubItem>().Select(c => c.Text))).ToList();
    }

    [Fact]
    public void NewItemsFromACheckAreListedCountedPoppedUpAndInTheFlyout()
    {
        FeedAccount account = new FeedAccount { ID = 1, Description = "News", Enabled = true };
        MainApplicationContext context = StartWindows(account);
        // the on-notification rules: items starting "Hidden" give no popup; the others take the "Gmail" theme
        Theme ruleTheme = GNconfig.Data.ThemeList.First(t => t.Name == "Gmail");
        ruleTheme.TransparancyDisplay = 50;
        CustomRule hidden = new CustomRule { ItemAttribute = ItemAttribute.Subject, Operator = Operator.StartsWith, Text = "Hidden" };
        GNconfig.Data.CustomActionList.Add(new NotificationAction { ActionType = OnNotificationActionType.DisableNotification, RuleList = { hidden } });
        GNconfig.Data.CustomActionList.Add(new NotificationAction { ActionType = OnNotificationActionType.SetTheme, ThemeID = ruleTheme.ID });
        Assert.True(context.ShowMainWindow(false, true));
        NotifyIcon tray = Field<NotifyIcon>(context.GetTrayIcon(), "notifyIcon");
        Assert.EndsWith("News: 0", tray.Text);

        string tag = Guid.NewGuid().ToString("N").Substring(0, 8);
        AccountItems items = new AccountItems(account);
        items.items.Add(NewFeedItem("First " + tag));
        items.items.Add(NewFeedItem("Second " + tag));
        items.items.Add(NewFeedItem("Hidden " + tag));
        ConnectionStatus2 status = new ConnectionStatus2();
        status.UpdateState(AuthResult.Success);
        // the scheduler's checkers hand their result over on the checking thread
        Thread checker = new Thread(() => context.GetAlertManager().ApplyProviderUpdate(account.ID, status, items));
        checker.Start();
        checker.Join();

        ListView mainList = Field<ListView>(context.MainForm, "itemList");
        PumpUntil(() => Application.OpenForms.OfType<NotificationPopup>().Any(f => f.Visible) && mainList.Items.Count == 3 && tray.Text.EndsWith("News: 3"));
        NotificationPopup popup = Application.OpenForms.OfType<NotificationPopup>().First();
        Assert.True(popup.Visible);
        Assert.Equal(new[] { "First " + tag, "Second " + tag }, popup.GetItems().Select(i => i.Title).OrderBy(t => t).ToArray());
        Assert.Equal(0.5, popup.Opacity, 2);
        Assert.Equal(3, mainList.Items.Count);
        Assert.Contains(Texts(mainList), t => t.Contains("Hidden " + tag));
        Assert.EndsWith("News: 3", tray.Text);

        // the same items again are not new: no second popup of them
        popup.Close();
        checker = new Thread(() => context.GetAlertManager().ApplyProviderUpdate(account.ID, status, items));
        checker.Start();
        checker.Join();
        DateTime until = DateTime.Now.AddMilliseconds(300);
        PumpUntil(() => DateTime.Now > until);
        Assert.False(Application.OpenForms.OfType<NotificationPopup>().Any(f => f.Visible));

        AppController.ShowFlyout();
        FlyoutForm flyout = FlyoutForm.GetInstance();
        ListView flyoutList = Field<ListView>(flyout, "itemList");
        Assert.Equal(3, flyoutList.Items.Count);
        Assert.Contains(Texts(flyoutList), t => t.Contains("First " + tag));
        flyout.Close();
        context.MainForm.Dispose();
        context.GetTrayIcon().Dispose();
    }

    // The accounts page as the Options window shows it, on the program's windows and stores.
    private static AccountsSettingsPanel OpenAccountsPage(params Account[] accounts)
    {
        MainApplicationContext context = StartWindows(accounts);
        // one local database per process (it registers itself with the ServiceLocator)
        try
        {
            context.SetMailStore(new LocalDatabase());
        }
        catch (ArgumentException)
        {
            context.SetMailStore(ServiceLocator.Resolve<LocalDatabase>());
        }
        context.SetAccountRegistry(new ContactStore());
        context.SetPopupNotifier(new AccountUpdateScheduler());

        // the Options window opens its themes page (ThemeProvider.BeginEdit) beside the accounts page
        context.GetHotkeyManager().BeginEdit();
        AccountsSettingsPanel page = new AccountsSettingsPanel();
        page.LoadSettings();
        page.RefreshPresentation();
        return page;
    }

    [Fact]
    public void EveryAccountTypeIsAddedThroughThePickerAndItsEditorThenEditedClonedReorderedAndRemoved()
    {
        AccountsSettingsPanel page = OpenAccountsPage(new FeedAccount { ID = 1, Description = "Feed A", AccountType = AccountType.Feed });
        DevComponents.AdvTree.AdvTree list = Field<DevComponents.AdvTree.AdvTree>(page, "mail_account_list");
        Func<int, Account> at = index => (Account)list.Nodes[index].Tag;
        Func<string[]> names = () => list.Nodes.Cast<DevComponents.AdvTree.Node>().Select(n => ((Account)n.Tag).Description).ToArray();
        // the picker's button is pressed; an editor's empty fields get the new value (ports and lists their first item),
        // fields holding the old value get the new one, then OK; the clicks run after the timer's tick, as a user's would
        string button = null, oldValue = null, newValue = null;
        List<string> boxes = new List<string>();
        HashSet<Form> filled = new HashSet<Form>();
        string[] buttons = { "googleGmailButton", "gmailAtomButton", "googlePlusButton", "feedWranglerButton", "genericImapButton", "genericPopMailButton",
            "outlookComImapButton", "outlookComPopButton", "yahooMailButton", "feedSubscriptionButton", "googleCalendarButton", "googleDocsButton",
            "microsoftCalendarButton", "skyDriveButton", "facebookButton", "twitterButton", "exchangeButton" };
        AccountType[] types = { AccountType.GmailImap, AccountType.GmailAtom, AccountType.GPlus, AccountType.Feedly, AccountType.GenericImap, AccountType.GenericPop,
            AccountType.Outlook, AccountType.Hotmail, AccountType.YahooMail, AccountType.Feed, AccountType.GCalendar, AccountType.GDocs,
            AccountType.MicrosoftCalendar, AccountType.SkyDrive, AccountType.Facebook, AccountType.Twitter, AccountType.Exchange };
        ServicesTests.WithDialogs(form =>
        {
            if (!form.Visible)
            {
                return;
            }
            if (form.GetType().Name == "MessageBoxForm")
            {
                boxes.Add(button + ": " + Field<string>(form, "msgbox_text"));
                form.Close();
            }
            else if (form is AccountTypePickerForm)
            {
                form.BeginInvoke((Action)(() => Call(form, button + "_Click", null, EventArgs.Empty)));
            }
            else if (form is NotifierPageDialog && filled.Add(form))
            {
                foreach (Control field in Field<List<BaseUserControl>>(form, "Pages").SelectMany(AllControls))
                {
                    ComboBox combo = field as ComboBox;
                    if (field is TextBoxBase && field.Text == (oldValue ?? ""))
                    {
                        field.Text = newValue;
                    }
                    else if (combo != null && oldValue == null && combo.Text.Length == 0)
                    {
                        combo.Text = combo.Items.Count > 0 ? combo.Items[0].ToString() : newValue;
                    }
                }
            }
            else if (form is NotifierPageDialog)
            {
                Button ok = Field<Button>(form, "b_apply");
                form.BeginInvoke((Action)ok.PerformClick);
            }
        }, () =>
        {
            for (int i = 0; i < buttons.Length; i++)
            {
                button = buttons[i];
                oldValue = null;
                newValue = button + "@example.com";
                page.addButton.PerformClick();
                Assert.Equal(2, list.Nodes.Count);
                Assert.Equal(types[i], at(1).AccountType);
                Assert.Equal(newValue, at(1).Description);

                oldValue = newValue;
                newValue = "Edited " + button;
                list.SelectedNode = list.Nodes[1];
                page.editButton.PerformClick();
                Assert.Equal(newValue, at(1).Description);

                page.cloneButton.PerformClick();
                Assert.Equal(newValue + " - 1", at(2).Description);
                Assert.IsType(at(1).GetType(), at(2));
                Assert.NotEqual(at(1).ID, at(2).ID);
                Assert.NotNull(at(2).GetNodeDescription());
                list.SelectedNode = list.Nodes[2];
                Field<Button>(page, "moveUpButton").PerformClick();
                Assert.Equal(new[] { "Feed A", newValue + " - 1", newValue }, names());
                // a clone or a removal after moves keeps the moved order
                page.cloneButton.PerformClick();
                Assert.Equal(new[] { "Feed A", newValue + " - 1", newValue, newValue + " - 1 - 1" }, names());
                list.SelectedNode = list.Nodes[2];
                Field<Button>(page, "moveUpButton").PerformClick();
                list.SelectedNode = list.Nodes[3];
                page.removeButton.PerformClick();
                Assert.Equal(new[] { "Feed A", newValue, newValue + " - 1" }, names());

                list.SelectedNode = list.Nodes[2];
                page.removeButton.PerformClick();
                list.SelectedNode = list.Nodes[1];
                page.removeButton.PerformClick();
                Assert.Equal("Feed A", at(0).Description);
                Assert.Equal(1, list.Nodes.Count);
            }
        }, 100);
        Assert.Empty(boxes);
        page.Dispose();
        MainApplicationContext.GetInstance().GetTrayIcon().Dispose();
    }

    [Fact]
    public void AccountsPageAddsClonesReordersSetsDefaultRemovesAndSaves()
    {
        GenericImapAccount mail = new GenericImapAccount { ID = 1, Description = "Mail A", AccountType = AccountType.GenericImap, Order = 0 };
        FeedAccount feed = new FeedAccount { ID = 2, Description = "Feed B", AccountType = AccountType.Feed, Order = 1 };
        AccountsSettingsPanel page = OpenAccountsPage(mail, feed);
        MainApplicationContext context = MainApplicationContext.GetInstance();
        DevComponents.AdvTree.AdvTree list = Field<DevComponents.AdvTree.AdvTree>(page, "mail_account_list");
        Func<string[]> shown = () => list.Nodes.Cast<DevComponents.AdvTree.Node>().Select(n => ((Account)n.Tag).Description).ToArray();
        Assert.Equal(new[] { "Mail A", "Feed B" }, shown());

        // Add: the type picker, then the feed account's editor
        bool restricted = true;
        System.Windows.Forms.Timer driver = new System.Windows.Forms.Timer { Interval = 100 };
        driver.Tick += delegate
        {
            AccountTypePickerForm picker = Application.OpenForms.OfType<AccountTypePickerForm>().FirstOrDefault(f => f.Visible);
            NotifierPageDialog dialog = Application.OpenForms.OfType<NotifierPageDialog>().FirstOrDefault(f => f.Visible);
            if (picker != null)
            {
                restricted = picker.IsRestricted();
                Call(picker, "feedSubscriptionButton_Click", null, EventArgs.Empty);
            }
            else if (dialog != null)
            {
                EditFeedAccountForm editor = Field<List<BaseUserControl>>(dialog, "Pages").OfType<EditFeedAccountForm>().First();
                Field<Control>(editor, "_Description").Text = "Feed C";
                Field<Control>(editor, "_URL").Text = "http://localhost/feed";
                Field<Button>(dialog, "b_apply").PerformClick();
            }
        };
        driver.Start();
        page.addButton.PerformClick();
        driver.Dispose();
        Assert.False(restricted);
        Assert.Equal(new[] { "Mail A", "Feed B", "Feed C" }, shown());

        // Remove Feed B, clone the mail account, move the copy up and make it the default
        list.SelectedNode = list.Nodes[1];
        page.removeButton.PerformClick();
        list.SelectedNode = list.Nodes[0];
        page.cloneButton.PerformClick();
        Assert.Equal(new[] { "Mail A", "Feed C", "Mail A - 1" }, shown());
        list.SelectedNode = list.Nodes[2];
        Field<Button>(page, "moveUpButton").PerformClick();
        page.setDefaultButton.PerformClick();
        Assert.Equal(new[] { "Mail A", "Mail A - 1", "Feed C" }, shown());
        Assert.Equal(2, GNconfig.Data.AccountList.Count);

        page.PrepareDisplay();
        GNconfig.InitConfig();
        List<Account> saved = GNconfig.Data.AccountList.OrderBy(a => a.Order).ToList();
        Assert.Equal(new[] { "Mail A", "Mail A - 1", "Feed C" }, saved.Select(a => a.Description).ToArray());
        Assert.IsType<GenericImapAccount>(saved[1]);
        Assert.Equal("http://localhost/feed", ((FeedAccount)saved[2]).URL);
        Assert.Equal(3, saved.Select(a => a.ID).Distinct().Count());
        Assert.Equal(saved[1].ID, GNconfig.Data.DefaultAccount);
        page.Dispose();
        context.GetTrayIcon().Dispose();
    }

    [Fact]
    public void ConfigAndMailDataRoundTripAccountsOfSeveralTypes()
    {
        NewDataFolder();
        DataFolderManager.Initialize();
        GNconfig.Data = new ConfigData { UpdateInterval = 600, DefaultAccount = 2 };
        GenericImapAccount imap = new GenericImapAccount { ID = 1, Description = "Imap" };
        imap.IncomingServerSettings.Server = "127.0.0.1";
        FeedAccount feed = new FeedAccount { ID = 2, Description = "Feed", URL = "http://localhost/rss" };
        FeedItem item = NewFeedItem("Kept item");
        item.SetAccountId(2);
        feed.FeedData.items.Add(item);
        GNconfig.Data.AccountList.AddRange(new Account[] { imap, feed, new GAccount { ID = 3, Description = "Gmail" } });
        Assert.True(GNconfig.Save());
        GNmailData.Save();

        GNconfig.Data = null;
        GNconfig.InitConfig();
        GNmailData.InitMailData();
        Assert.Equal(600, GNconfig.Data.UpdateInterval);
        Assert.Equal(2, GNconfig.Data.DefaultAccount);
        Assert.Equal(new[] { typeof(GenericImapAccount), typeof(FeedAccount), typeof(GAccount) }, GNconfig.Data.AccountList.Select(a => a.GetType()).ToArray());
        Assert.Equal("127.0.0.1", ((GenericImapAccount)GNconfig.Data.AccountList[0]).IncomingServerSettings.Server);
        FeedAccount loaded = (FeedAccount)GNconfig.Data.AccountList[1];
        Assert.Equal("http://localhost/rss", loaded.URL);
        Assert.Equal("Kept item", loaded.FeedData.items.Single().Title);
        Assert.Equal(1, loaded.GetUnreadCount());
    }

    [Fact]
    public void UpdateNeededFeaturesUnreadCountsAndTheLimitedAccountRule()
    {
        GNconfig.Data = new ConfigData { UpdateInterval = 300 };
        FeedAccount feed = new FeedAccount { ID = 1, Enabled = true };
        Assert.True(feed.IsUpdateNeeded());
        feed.UpdateTime = DateTime.Now.AddSeconds(-100);
        Assert.False(feed.IsUpdateNeeded());
        feed.UseCustomUpdateInterval = true;
        feed.UpdateInterval = 60;
        Assert.True(feed.IsUpdateNeeded());
        feed.Updating = true;
        Assert.False(feed.IsUpdateNeeded());
        feed.Updating = false;
        feed.UseCustomUpdateInterval = false;
        feed.UpdateAfterResume = true;
        Assert.True(feed.IsUpdateNeeded());

        FeedItem read = NewFeedItem("read");
        read.State = ItemState.Read;
        feed.FeedData.items.AddRange(new ItemInfo[] { NewFeedItem("unread"), read });
        Assert.Equal(1, feed.GetUnreadCount());
        feed.FeedData.SetAtomUnreadCount(5);
        Assert.Equal(5, feed.FeedData.UnreadCount());
        Assert.True((feed.GetEnabledFeatures() & Features.MarkReadAll) != 0);
        Assert.True((feed.GetEnabledFeatures() & Features.NewMail) == 0);
        feed.DisableNotifications = true;
        Assert.True((feed.GetEnabledFeatures() & Features.NotifyAgain) == 0);
        Assert.True((feed.GetVisibleFeatures() & Features.NotifyAgain) != 0);

        GenericImapAccount mail = new GenericImapAccount { ID = 2, Enabled = true };
        Assert.True((mail.GetEnabledFeatures() & Features.NewMail) != 0);
        Assert.True((mail.GetEnabledFeatures() & (Features.MarkReadAll | Features.DeleteAll)) == 0);
        mail.MailData.items.Add(new MailInfo { ItemID = "m1", State = ItemState.Unread });
        Assert.True((mail.GetEnabledFeatures() & (Features.MarkReadAll | Features.DeleteAll)) == (Features.MarkReadAll | Features.DeleteAll));

        // unregistered with two limited accounts: the type picker is restricted
        MainApplicationContext context = StartWindows(new TwitterAccount { ID = 3 });
        Func<bool> limited = () => (bool)typeof(AccountEditor).GetMethod("IsLimited", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(new AccountEditor(null), null);
        Assert.False(limited());
        GNconfig.Data.AccountList.Add(new FacebookAccount { ID = 4 });
        Assert.True(limited());
        context.GetTrayIcon().Dispose();
    }
}
