// J23 on-notification rules, J24 global shortcuts, J25 quiet hours.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Shortcut = GmailNotifierPro.Shortcut;
using GmailNotifierPro;
using Xunit;

public class OptionsTests
{
    [Fact]
    public void ScheduleRulesFollowHoursAcrossMidnightAndDayFlags()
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
        Assert.True(quiet(Rule(Today(), now - TimeSpan.FromHours(1), now + TimeSpan.FromHours(1))));
        Assert.False(quiet(Rule(Today(), now + TimeSpan.FromHours(1), now + TimeSpan.FromHours(2))));
        // a window that runs across midnight, and one that ends at midnight
        Assert.True(quiet(Rule(Today(), now + TimeSpan.FromHours(2), now + TimeSpan.FromHours(1))));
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

        Message other = Message.Create(context.GetTrayIcon().Handle, 0x0312, (IntPtr)(shortcut.ID + 1), IntPtr.Zero);
        shortcut.GetHandler().PreFilterMessage(ref other);
        Assert.False(GNconfig.Data.DisablePopup);
        Message hotKey = Message.Create(context.GetTrayIcon().Handle, 0x0312, (IntPtr)shortcut.ID, IntPtr.Zero);
        shortcut.GetHandler().PreFilterMessage(ref hotKey);
        Assert.True(GNconfig.Data.DisablePopup);
        ShortcutManager.RemoveActionHandler(null);
        shortcut.Dispose();
    }

    // The program's start chain, minus the checkers: a data folder of our own, the managers and the tray window.
    static MainApplicationContext Start(ConfigData data)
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
