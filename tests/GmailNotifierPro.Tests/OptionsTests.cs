// J23 on-notification rules and custom actions, J24 global shortcuts, J25 quiet hours, J26 options window, J27 settings protection, J32 registration.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Shortcut = GmailNotifierPro.Shortcut;
using GmailNotifierPro;
using Xunit;
using static TestHelpers;

public class OptionsTests
{
    [Fact]
    public void ScheduleRulesFollowHoursAndDayFlags()
    {
        TimeSpan now = DateTime.Now.TimeOfDay;
        ConfigData data = new ConfigData();
        data.Schedule.ScheduleType = ScheduleType.DefineDisable;
        GNconfig.Data = data;
        Func<ScheduleRule, bool> quiet = rule =>
        {
            data.Schedule.ScheduleRuleList = new List<ScheduleRule> { rule };
            return !ScheduleChecker.IsMailCheckAllowed();
        };

        Assert.True(quiet(Rule(Today())));
        Assert.False(quiet(Rule(~Today() & (Days)127)));
        Assert.True(quiet(Rule(Today(), TimeSpan.FromTicks(now.Ticks / 2), now + TimeSpan.FromTicks((TimeSpan.FromDays(1) - now).Ticks / 2))));
        Assert.False(quiet(Rule(Today(), now + TimeSpan.FromHours(1), now + TimeSpan.FromHours(2))));
        // a window that ends at midnight
        Assert.True(quiet(Rule(Today(), TimeSpan.FromTicks(now.Ticks / 2), TimeSpan.Zero)));

        // quiet hours hold back popups and automatic checks; "only notifications" keeps the checks running
        data.Schedule.ScheduleRuleList = new List<ScheduleRule> { Rule(Today()) };
        data.PreferencesPopup.DisableWhenFullscreen = false;
        Assert.False(AppController.CanShowPopup());
        Assert.False(AppController.CanAutoCheck());
        data.Schedule.OnlyNotifications = true;
        Assert.False(AppController.CanShowPopup());
        Assert.True(AppController.CanAutoCheck());
        data.Schedule.ScheduleType = ScheduleType.DefineEnable;
        Assert.True(AppController.CanShowPopup());
        data.Schedule.ScheduleType = ScheduleType.AlwaysEnable;
        data.Schedule.OnlyNotifications = false;
        Assert.True(AppController.CanShowPopup());
        Assert.True(AppController.CanAutoCheck());
    }

    [Fact]
    public void NotificationRulesMatchByOperatorAccountAndMatchAll()
    {
        ConfigData data = new ConfigData();
        GNconfig.Data = data;
        MailInfo mail = new MailInfo { Title = "Invoice 42 due", Folder = "INBOX" };
        mail.SetAccountId(3);
        Func<bool, CustomRule[], bool> matches = (all, rules) =>
        {
            data.CustomActionList = new List<CustomAction> { new NotificationAction { MatchAll = all, RuleList = rules.ToList() } };
            return new ActionMatcher().GetMatchingActions(mail, ActionTrigger.OnNotificaton).Count == 1;
        };
        CustomRule contains = new CustomRule { ItemAttribute = ItemAttribute.Subject, Operator = Operator.Contains, Text = "INVOICE" };
        CustomRule starts = new CustomRule { ItemAttribute = ItemAttribute.Subject, Operator = Operator.StartsWith, Text = "42" };
        CustomRule equalsFolder = new CustomRule { ItemAttribute = ItemAttribute.Folder, Operator = Operator.Equals, Text = "inbox" };

        Assert.True(matches(false, new CustomRule[0]));
        Assert.True(matches(true, new[] { contains, equalsFolder }));
        Assert.False(matches(true, new[] { contains, starts }));
        Assert.True(matches(false, new[] { contains, starts }));
        Assert.False(matches(false, new[] { starts }));
        data.CustomActionList = new List<CustomAction> { new NotificationAction { SpecificAccount = true, AccountID = 4 }, new CommandAction() };
        Assert.Empty(new ActionMatcher().GetMatchingActions(mail, ActionTrigger.OnNotificaton));
    }

    [Fact]
    public void GlobalShortcutRunsItsActionAndIgnoresOtherKeys()
    {
        ConfigData data = new ConfigData();
        Shortcut shortcut = new Shortcut { Keys = Keys.Control | Keys.Alt | Keys.N, Action = new ShortcutAction { Type = ShortcutActionType.DisableNotifications } };
        data.ShortcutList.Add(shortcut);
        MainApplicationContext context = Start(data);
        context.SetInboxWatcher(new ShortcutManager());
        AppController.Initialize();
        Assert.True(shortcut.GetHandler().IsRegistered());
        Assert.Equal("Ctrl+Alt+N", shortcut.GetHandler().ToString());
        Assert.Equal("Control+Alt+N", ShortcutManager.FormatKeys(shortcut.Keys));

        Message other = Message.Create(context.GetTrayIcon().Handle, 0x0312, (IntPtr)(shortcut.ID + 1), IntPtr.Zero);
        shortcut.GetHandler().PreFilterMessage(ref other);
        Assert.False(GNconfig.Data.DisablePopup);
        Message hotKey = Message.Create(context.GetTrayIcon().Handle, 0x0312, (IntPtr)shortcut.ID, IntPtr.Zero);
        shortcut.GetHandler().PreFilterMessage(ref hotKey);
        Assert.True(GNconfig.Data.DisablePopup);
        ShortcutManager.RemoveActionHandler(null);
        shortcut.Dispose();
    }

    // Opens the Options window from the tray menu; while it is shown and no message box is up, each tick hands it to
    // visit (until visit returns false); the ticks close message boxes and keep their text.
    static List<string> WithOptionsWindow(MainApplicationContext context, Func<OptionsForm, bool> visit)
    {
        List<string> shown = new List<string>();
        bool visiting = true;
        ToolStripMenuItem options = Field<ToolStripMenuItem>(context.GetTrayIcon(), "optionsItem");
        ServicesTests.WithDialogs(form =>
        {
            bool boxUp = Application.OpenForms.Cast<Form>().Any(f => f.GetType().Name == "MessageBoxForm" && f.Visible);
            if (form is OptionsForm && form.Visible && visiting && !boxUp)
            {
                visiting = visit((OptionsForm)form);
            }
            CloseMessageBox(form, shown);
        }, options.PerformClick);
        return shown;
    }

    [Fact]
    public void OptionsWindowFromTheTrayShowsEveryPageAndOkSavesTheChangedValues()
    {
        MainApplicationContext context = Start(new ConfigData());
        context.SetPopupNotifier(new AccountUpdateScheduler());
        List<string> pages = new List<string>();
        List<string> shown = WithOptionsWindow(context, form =>
        {
            List<BaseUserControl> all = Field<List<BaseUserControl>>(form, "Pages");
            MethodInfo select = typeof(NotifierPageDialog).GetMethod("SelectPage", BindingFlags.NonPublic | BindingFlags.Instance);
            for (int i = 0; i < all.Count; i++)
            {
                select.Invoke(form, new object[] { i });
                pages.Add(all[i].GetType().Name + (all[i].Visible ? "" : " hidden"));
            }
            GeneralOptionsPanel general = all.OfType<GeneralOptionsPanel>().Single();
            Field<DevComponents.DotNetBar.Controls.Slider>(general, "intervalSlider").Value = 7;
            general.AutoCheckAccountsCheck.Checked = false;
            all.OfType<PopupSettingsPanel>().Single().scrollLockCheckBox.Checked = true;
            ProxySettingsPanel proxy = all.OfType<ProxySettingsPanel>().Single();
            proxy.useProxyCheck.Checked = true;
            Field<Control>(proxy, "serverText").Text = "localhost";
            Field<Control>(proxy, "portText").Text = "3128";
            all.OfType<UpdateOptionsPanel>().Single().autoUpdateCheckBox.Checked = false;
            Field<Button>(form, "b_apply").PerformClick();
            return false;
        });

        Assert.Equal(16, pages.Count);
        Assert.DoesNotContain(pages, p => p.EndsWith(" hidden"));
        Assert.Empty(shown);
        Assert.False(Application.OpenForms.OfType<OptionsForm>().Any(f => f.Visible));
        GNconfig.Data = null;
        GNconfig.InitConfig();
        Assert.Equal(420, GNconfig.Data.UpdateInterval);
        Assert.False(GNconfig.Data.AutoCheckAccounts);
        Assert.True(GNconfig.Data.BlinkScrollLock);
        Assert.True(GNconfig.Data.ProxySettings.UseProxy);
        Assert.Equal("localhost", GNconfig.Data.ProxySettings.Address);
        Assert.Equal("3128", GNconfig.Data.ProxySettings.Port);
        Assert.False(GNconfig.Data.AutoUpdates);
        context.GetTrayIcon().Dispose();
    }

    [Fact]
    public void BackupWithAccountsRestoresAfterAChangeAndResetGivesDefaults()
    {
        ConfigData data = new ConfigData { UpdateInterval = 900 };
        data.AccountList.Add(new GenericImapAccount { ID = 1, Description = "Backed up" });
        data.CustomActionList.Add(new CommandAction { Description = "Kept action" });
        Start(data).GetTrayIcon().Dispose();
        string backup = Path.Combine(Path.GetTempPath(), "gnp-backup-" + Guid.NewGuid().ToString("N"));
        Directory.CreateDirectory(backup);
        try
        {
            Assert.True(ConfigManager.SaveConfigToFile(backup));
            GNconfig.Data.UpdateInterval = 60;
            GNconfig.Data.AccountList.Clear();
            Assert.True(GNconfig.Save());

            Assert.True(ConfigManager.ImportConfigFile(Path.Combine(backup, ".xml")));
            Assert.True(ConfigManager.IsImported());
            // the exit that follows a restore saves nothing over it; the restarted program reads it
            ResetExitCleanup();
            MainApplicationContext.GetInstance().SaveAndCleanup();
            ClearConfigFlags();
            GNconfig.InitConfig();
            Assert.Equal(900, GNconfig.Data.UpdateInterval);
            Assert.Equal("Backed up", Assert.IsType<GenericImapAccount>(GNconfig.Data.AccountList.Single()).Description);
            Assert.Equal("Kept action", Assert.IsType<CommandAction>(GNconfig.Data.CustomActionList.Single()).Description);

            Assert.True(ConfigManager.ResetConfig());
            Assert.True(ConfigManager.IsReset());
            GNconfig.InitConfig();
            Assert.Equal(new ConfigData().UpdateInterval, GNconfig.Data.UpdateInterval);
            Assert.Empty(GNconfig.Data.AccountList);
        }
        finally
        {
            ClearConfigFlags();
            Directory.Delete(backup, true);
        }
    }

    // The flags ask the Options window to restart the program; a new process starts without them.
    static void ClearConfigFlags()
    {
        foreach (string flag in new[] { "imported", "reset", "configured" })
        {
            typeof(ConfigManager).GetField(flag, BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, false);
        }
    }

    [Fact]
    public void PasswordGuardKeepsOptionsClosedOnAWrongPasswordAndAsksAtStartUnderEnhancedSecurity()
    {
        MainApplicationContext context = Start(new ConfigData { ProtectSettings = true, EnhancedSecurity = true });
        new PasswordGuard().SetPassword("secret42");
        Assert.True(new PasswordGuard().RequestAccess(ConfigArea.EnableDisablePopup));

        // the Options window: the prompt comes first, a wrong password keeps the window closed
        Func<string, bool> openOptions = password =>
        {
            bool opened = false;
            ServicesTests.WithDialogs(form =>
            {
                if (form is BrowserPanel && form.Visible)
                {
                    form.Controls["passwordBox"].Text = password;
                    ((Button)form.Controls["okButton"]).PerformClick();
                }
                else if (form is OptionsForm && form.Visible)
                {
                    opened = true;
                    Field<Button>(form, "b_cancel").PerformClick();
                }
            }, Field<ToolStripMenuItem>(context.GetTrayIcon(), "optionsItem").PerformClick);
            return opened;
        };
        Assert.False(openOptions("wrong1"));
        Assert.True(openOptions("secret42"));

        // at start: the prompt stays open on a wrong password and lets the right one through
        List<string> tried = new List<string> { "wrong1", "secret42" };
        bool errorShown = false;
        bool started = false;
        ServicesTests.WithDialogs(form =>
        {
            if (form is BrowserPanel && form.Visible && tried.Count > 0)
            {
                errorShown |= form.Controls["errorLabel"].Visible;
                form.Controls["passwordBox"].Text = tried[0];
                tried.RemoveAt(0);
                ((Button)form.Controls["okButton"]).PerformClick();
            }
        }, () => started = new PasswordGuard().PromptNewPassword());
        Assert.True(errorShown);
        Assert.True(started);
        context.GetTrayIcon().Dispose();
    }

    [Fact]
    public void RegistrationPageRefusesAMadeUpCodeAndStopsOk()
    {
        MainApplicationContext context = Start(new ConfigData());
        context.SetPopupNotifier(new AccountUpdateScheduler());
        List<string> onRegister = new List<string>();
        List<string> onOk = new List<string>();
        string afterOk = null;
        WithOptionsWindow(context, form =>
        {
            List<BaseUserControl> pages = Field<List<BaseUserControl>>(form, "Pages");
            RegistrationForm page = pages.OfType<RegistrationForm>().Single();
            typeof(NotifierPageDialog).GetMethod("SelectPage", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(form, new object[] { pages.IndexOf(page) });
            Field<Control>(page, "nameTextBox").Text = "Test User";
            Field<Control>(page, "emailTextBox").Text = "test@example.com";
            Field<Control>(page, "codeTextBox").Text = "GNP-1234-5678-9ABC";
            ServicesTests.WithDialogs(box => CloseMessageBox(box, onRegister), page.registerButton.PerformClick);
            ServicesTests.WithDialogs(box => CloseMessageBox(box, onOk), Field<Button>(form, "b_apply").PerformClick);
            // OK was stopped: the window stays open on the registration page
            afterOk = form.Visible + " " + page.Visible + " " + page.statusLabel.Text;
            Field<Button>(form, "b_cancel").PerformClick();
            return false;
        });

        string refused = ResourceLocalizer.Translate(GmailNotifierPro.Properties.LStrings.RegistrationNOK, false);
        Assert.Single(onRegister);
        Assert.StartsWith(refused, onRegister[0]);
        Assert.EndsWith("2", onRegister[0]);
        Assert.Equal(onRegister, onOk);
        Assert.Equal("True True " + ResourceLocalizer.Translate(GmailNotifierPro.Properties.LStrings.NotRegistered, false), afterOk);
        Assert.Null(GNconfig.Data.RegisteredUser);
        GNconfig.Data.RegisteredUser = new RegisteredUser { Name = "Test User", EMail = "test@example.com", RegistrationCode = "GNP-1234-5678-9ABC" };
        Assert.False(new RegistrationManager().IsRegistered());
        context.GetTrayIcon().Dispose();
    }

    [Fact]
    public void CustomActionFromTheItemMenuRunsAProgramOpensTheItemAndMarksItRead()
    {
        string tag = Guid.NewGuid().ToString("N").Substring(0, 8);
        string dir = Path.Combine(Path.GetTempPath(), "gnp-action-" + tag);
        Directory.CreateDirectory(dir);
        string script = Path.Combine(dir, "record.sh");
        string output = Path.Combine(dir, "out.txt");
        File.WriteAllText(script, "#!/bin/sh\necho \"$*\" >> " + output + "\n");
        System.Diagnostics.Process.Start("chmod", "+x " + script).WaitForExit();

        GenericPopAccount account = new GenericPopAccount { ID = 1, Description = "Pop" };
        MailInfo mail = new MailInfo { ItemID = "m-" + tag, Title = "Action " + tag, State = ItemState.Unread, Link = "http://localhost/item-" + tag };
        mail.SetAccountId(1);
        account.MailData.items.Add(mail);
        ConfigData data = new ConfigData { WebBrowser = GmailNotifierPro.WebBrowser.Custom, CustomWebBrowser = script };
        data.AccountList.Add(account);
        CommandAction action = new CommandAction { Description = "Record and read" };
        action.ActionStepList.Add(new CommandActionStep(CommandActionStepType.ExecuteCommand) { Execute = script, Parameter = "ran " + tag });
        action.ActionStepList.Add(new CommandActionStep(CommandActionStepType.MessageCommand) { MessageCommand = Features.MarkRead | Features.Open });
        data.CustomActionList.Add(action);
        MainApplicationContext context = Start(data);

        // the item's menu lists the action; clicking it runs the steps on the selected item
        DevComponents.DotNetBar.ButtonItem itemMenu = new DevComponents.DotNetBar.ButtonItem();
        MailActionMenu menu = new MailActionMenu(itemMenu);
        menu.BuildMenu(Features.OpenInMainWindow);
        menu.BindSelection(new FeatureProviderGroup { mail });
        DevComponents.DotNetBar.BaseItem entry = itemMenu.SubItems.Cast<DevComponents.DotNetBar.BaseItem>().Single(i => i.Tag == action);
        Assert.Equal("Record and read", entry.Text);
        typeof(DevComponents.DotNetBar.BaseItem).GetMethod("RaiseClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(entry, null);

        DateTime end = DateTime.Now.AddSeconds(5);
        while ((!File.Exists(output) || File.ReadAllLines(output).Length < 2) && DateTime.Now < end)
        {
            System.Threading.Thread.Sleep(50);
        }
        Assert.Equal(new[] { "http://localhost/item-" + tag, "ran " + tag }, File.ReadAllLines(output).OrderBy(l => l).ToArray());
        Assert.Equal(ItemState.Read, mail.State);
        Assert.Contains(mail.ItemID, account.ReadMailList);
        context.GetTrayIcon().Dispose();
        Directory.Delete(dir, true);
    }

    // The program's start chain, minus the checkers: a data folder of our own, the managers and the tray window.
    internal static MainApplicationContext Start(ConfigData data)
    {
        string dataDir = Path.Combine(Path.GetTempPath(), "gnp-options-" + Guid.NewGuid().ToString("N"));
        Directory.CreateDirectory(dataDir);
        DataFolderManager.SetApplicationDataPath(dataDir);
        DataFolderManager.SetLocalDataPath(dataDir);
        GNconfig.Data = data;
        MainApplicationContext context = new MainApplicationContext(null);
        context.SetAlertManager(new AccountManager());
        context.SetHotkeyManager(new ThemeProvider());
        context.SetAccountManager(new AccountManager2());
        context.SetProfileSettings(new MailCommandHandler());
        context.SetTrayIcon(NotifierForm.CreateAndShow());
        return context;
    }

    static STime At(TimeSpan time)
    {
        time = TimeSpan.FromMinutes(((int)time.TotalMinutes % 1440 + 1440) % 1440);
        return STime.FromHourMinute(time.Hours, time.Minutes);
    }

    static Days Today(int offset = 0)
    {
        return (Days)(1 << (((int)DateTime.Now.DayOfWeek + 6 + offset) % 7));
    }

    static ScheduleRule Rule(Days days, TimeSpan? from = null, TimeSpan? to = null)
    {
        ScheduleRule rule = new ScheduleRule { Days = days, IsAllDay = from == null };
        if (from != null)
        {
            rule.TimeFrom = At(from.Value);
            rule.TimeTo = At(to.Value);
        }
        return rule;
    }
}
