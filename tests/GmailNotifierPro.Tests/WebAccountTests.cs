// J07-J16 feed, social, calendar and cloud accounts checked against the local web stand-in; J34 open in browser;
// then the token refresh, refused sign-in, feed read-list and sign-in redirect rules they rest on.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using GmailNotifierPro;
using Xunit;

public class WebAccountTests
{
    private const string Web = "/var/lib/gmnservers/web/";

    // The program's start wiring for checks: settings, account manager, scheduler (its checkers) and the action queue.
    private static AccountUpdateScheduler Start(Account account)
    {
        GNconfig.Data = new ConfigData();
        MainApplicationContext context = new MainApplicationContext(null);
        context.SetAlertManager(new AccountManager());
        context.SetPopupNotifier(new AccountUpdateScheduler());
        context.SetSessionState(new ActionQueue());
        account.ID = 1;
        account.Description = "Web " + account.AccountType;
        account.DisableNotifications = true;
        GNconfig.Data.AccountList.Add(account);
        return context.GetPopupNotifier();
    }

    private static List<ItemInfo> Check(Account account)
    {
        AccountUpdateScheduler scheduler = Start(account);
        scheduler.GetChecker(account).SaveToAccount(account, true);
        return ((IDataProvider)account).GetProviderData().items;
    }

    private static void Put(string path, string text)
    {
        Directory.CreateDirectory(Path.GetDirectoryName(Web + path));
        File.WriteAllText(Web + path, text.Replace('\'', '"'));
    }

    private static string Token(string host)
    {
        string token = Guid.NewGuid().ToString("N");
        long expiry = (long)(DateTime.UtcNow.AddHours(1) - new DateTime(1970, 1, 1)).TotalSeconds;
        Put(host + "/tokens.json", "{'access': {'" + token + "': " + expiry + "}, 'refresh': ['r-" + token + "'], 'codes': ['c-" + token + "']}");
        return token;
    }

    private static void WaitFor(Func<bool> done)
    {
        for (int i = 0; i < 100 && !done(); i++)
        {
            Thread.Sleep(100);
        }
        Assert.True(done());
    }

    private static string Rfc(DateTime time)
    {
        return time.ToUniversalTime().ToString("yyyy-MM-dd'T'HH:mm:ss'Z'");
    }

    [Fact]
    public void J07FeedAccountListsRssAndGoogleNewsItems()
    {
        string id = Guid.NewGuid().ToString("N");
        string rss = "<?xml version='1.0'?><rss version='2.0'><channel><title>T</title><link>http://localhost/</link><description>d</description>"
            + "<item><title>Story " + id + "</title><link>http://localhost/s1</link><guid>s-" + id + "</guid><pubDate>Mon, 01 Jan 2024 10:00:00 GMT</pubDate></item>"
            + "</channel></rss>";
        Put("localhost/feeds/" + id + ".rss", rss);
        FeedAccount feed = new FeedAccount { URL = "http://localhost/feeds/" + id + ".rss" };
        Assert.Equal("Story " + id, Check(feed).Single().Title);

        Put("news.google.com/news/uk_t" + id + ".rss", rss.Replace("Story", "News"));
        FeedAccount news = new FeedAccount { FeedType = FeedType.GoogleNews, NewsLanguage = "uk", NewsTopic = "t" + id };
        Assert.Equal("News " + id, Check(news).Single().Title);
    }

    [Fact]
    public void J08FeedlyListsUnreadEntriesAndMarksOneRead()
    {
        string token = Token("cloud.feedly.com");
        Put("cloud.feedly.com/state.json", "{'profile': {'id': 'u1'}, 'categories': ['tech'], 'entries': ["
            + "{'id': 'e1', 'title': 'First', 'published': 1700000000000, 'alternate': [{'href': 'http://localhost/e1'}], 'origin': {'title': 'Blog'}, 'categories': ['tech']},"
            + "{'id': 'e2', 'title': 'Second', 'published': 1700000100000, 'categories': ['tech'], 'unread': false}]}");
        FeedlyAccount account = new FeedlyAccount { AccessToken = token, MaxItems = 20 };
        List<ItemInfo> items = Check(account);
        AtomEntry entry = (AtomEntry)items.Single();
        Assert.Equal("First", entry.Title);

        new MailCommandHandler().MarkRead(new FeatureProviderGroup(entry));
        WaitFor(() => File.ReadAllText(Web + "cloud.feedly.com/state.json").Split(new[] { "\"unread\": false" }, StringSplitOptions.None).Length == 3);
        Assert.Empty(Check(account));
    }

    [Fact]
    public void J09FacebookListsNotificationsAndMarksOneRead()
    {
        string token = Token("graph.facebook.com");
        new System.Drawing.Bitmap(8, 8).Save(Web + "graph.facebook.com/pic.png", System.Drawing.Imaging.ImageFormat.Png);
        Put("graph.facebook.com/state.json", "{'pictures': [{'id': '200', 'url': 'https://graph.facebook.com/pic.png'}, {'id': '201', 'url': 'https://graph.facebook.com/pic.png'}],"
            + "'me': {'id': '100', 'name': 'Me',"
            + "'stream': {'data': [{'id': 'p1', 'from': {'id': '200', 'name': 'Ann'}, 'message': 'Hello wall', 'created_time': '2024-01-01T10:00:00+0000'}]},"
            + "'notifications': {'data': [{'id': 'n1', 'from': {'id': '201', 'name': 'Bob'}, 'title': 'Bob liked', 'message': 'Nice photo', 'unread': 1, 'updated_time': '2024-01-02T10:00:00+0000'}]}}}");
        FacebookAccount account = new FacebookAccount { AccountType = AccountType.Facebook, AccessToken = token, AccessTokenExpires = DateTime.Now.AddDays(1), EventTypes = FacebookEventType.Stream };
        List<ItemInfo> items = Check(account);
        Assert.Equal(new[] { "n1", "p1" }, items.Select(i => i.ItemID).ToArray());

        ((FacebookAccountChecker)MainApplicationContext.GetInstance().GetPopupNotifier().GetChecker(account)).ProcessNotification(NotificationFor(account, (FacebookItemInfo)items[0]));
        Assert.Contains("\"unread\": \"0\"", File.ReadAllText(Web + "graph.facebook.com/state.json"));
    }

    private static NotificationRequest NotificationFor(FacebookAccount account, FacebookItemInfo item)
    {
        item.SetEventType(FacebookEventType.Notification);
        NotificationRequest request = new NotificationRequest();
        request.SetAccount(account);
        request.SetItem(item);
        request.SetAction(MarkOperation.MarkRead);
        return request;
    }

    [Fact]
    public void J10TwitterListsTheHomeTimeline()
    {
        string token = Token("api.twitter.com");
        Put("api.twitter.com/state.json", "{'user': {'screen_name': 'me'}, 'timeline': [{'id_str': '11', 'text': 'Tweet one', 'created_at': 'Mon Jan 01 10:00:00 +0000 2024',"
            + "'user': {'name': 'Ann', 'screen_name': 'ann'}}]}");
        TwitterAccount account = new TwitterAccount { AccountType = AccountType.Twitter, AccessToken = token, AccessTokenSecret = "s", MaxItems = 10 };
        MailItemInfo item = (MailItemInfo)Check(account).Single();
        Assert.Equal("Tweet one", item.Title);
        Assert.Equal("https://twitter.com/ann/status/11", item.Link);
    }

    [Fact]
    public void J11GooglePlusListsStreamNotifications()
    {
        Put("plus.google.com/notifications.json", "[{'text': 'Ann mentioned you', 'link': 'https://plus.google.com/n/mentions'}]");
        GPlusAccount account = new GPlusAccount { User = "test@gmail.com", PlainPassword = "test" };
        GPlusItemInfo item = (GPlusItemInfo)Check(account).Single();
        Assert.Equal("Ann\u00a0mentioned\u00a0you", item.Title);
    }

    [Fact]
    public void J12GoogleCalendarEventsBecomeRemindersWithSnoozeAndDismiss()
    {
        string token = Token("accounts.google.com");
        string user = "cal-" + Guid.NewGuid().ToString("N") + "@gmail.com";
        DateTime soon = DateTime.Now.AddMinutes(5);
        Put("www.googleapis.com/calendar/" + user + ".json", "{'summary': 'Mine', 'items': ["
            + "{'id': 'ev1', 'iCalUID': 'ev1@google.com', 'summary': 'Standup', 'start': {'dateTime': '" + Rfc(soon) + "'}, 'end': {'dateTime': '" + Rfc(soon.AddHours(1)) + "'},"
            + "'reminders': {'useDefault': false, 'overrides': [{'method': 'popup', 'minutes': 10}]}},"
            + "{'id': 'ev2', 'iCalUID': 'ev2@google.com', 'summary': 'Lunch', 'start': {'dateTime': '" + Rfc(soon.AddMinutes(1)) + "'}, 'end': {'dateTime': '" + Rfc(soon.AddHours(2)) + "'},"
            + "'reminders': {'useDefault': false, 'overrides': [{'method': 'popup', 'minutes': 30}]}}]}");
        CalAccount account = new CalAccount { User = user, AccessToken = token, AccessTokenExpirationUtc = DateTime.UtcNow.AddHours(1) };
        Assert.Equal(new[] { "Standup", "Lunch" }, Check(account).Select(i => i.Title).ToArray());

        account.DisableNotifications = false;
        // the program's reminder thread (PopupNotifier) finds the due events and has the reminder window show them
        new PopupNotifier();
        ReminderForm shown = null;
        for (int i = 0; i < 100 && shown == null; i++)
        {
            Application.DoEvents();
            Thread.Sleep(50);
            shown = Application.OpenForms.OfType<ReminderForm>().FirstOrDefault(f => f.Visible);
        }
        Assert.NotNull(shown);
        using (ReminderForm reminders = shown)
        {
            ListView list = reminders.Controls.OfType<ListView>().Single();
            Assert.True(reminders.Visible);
            Assert.Equal(2, list.Items.Count);
            reminders.SnoozeButton.PerformClick();
            Assert.Equal("Lunch", list.Items.Cast<ListViewItem>().Single().Text);
            reminders.DismissAllButton.PerformClick();
            Assert.Empty(account.GetActiveEntries());
            Assert.False(reminders.Visible);
        }
        // ends the reminder thread (it looks every 2 s)
        MainApplicationContext.SetRestarting(true);
        Thread.Sleep(2500);
    }

    [Fact]
    public void J13MicrosoftCalendarListsEvents()
    {
        string token = Token("login.live.com");
        DateTime start = DateTime.Today.AddHours(30);
        Put("apis.live.net/state.json", "{'events': [{'id': 'event.1', 'name': 'Review', 'description': 'd', 'location': 'Room 1', 'reminder_time': 15,"
            + "'start_time': '" + Rfc(start) + "', 'end_time': '" + Rfc(start.AddHours(1)) + "'}]}");
        MicrosoftCalendarAccount account = new MicrosoftCalendarAccount { AccessToken = token, AccessTokenExpirationUtc = DateTime.UtcNow.AddHours(1) };
        CalendarItem item = (CalendarItem)Check(account).Single();
        Assert.Equal("Review", item.Title);
        Assert.Equal(start, item.GetAppointmentStartTime());
        Assert.Equal(900, item.GetReminderSeconds());
    }

    [Fact]
    public void J14OneDriveListsRecentDocuments()
    {
        string token = Token("login.live.com");
        Put("apis.live.net/state.json", "{'recent_docs': [{'id': 'file.1', 'name': 'Plan.docx', 'link': 'https://onedrive.live.com/p', 'from': {'name': 'Ann'}, 'updated_time': '2024-01-01T10:00:00+0000'}]}");
        SkyDriveAccount account = new SkyDriveAccount { AccessToken = token, AccessTokenExpirationUtc = DateTime.UtcNow.AddHours(1) };
        Assert.Equal("Plan.docx", Check(account).Single().Title);
    }

    [Fact]
    public void J15GoogleDocsListsChangedFilesAndIgnoresOne()
    {
        string token = Token("accounts.google.com");
        Put("www.googleapis.com/drive/files.json", "[{'id': 'd1', 'title': 'Budget', 'alternateLink': 'https://docs.google.com/d1', 'lastModifyingUserName': 'Ann',"
            + "'modifiedDate': '2024-01-02T10:00:00Z', 'lastViewedByMeDate': '2024-01-01T10:00:00Z'},"
            + "{'id': 'd2', 'title': 'Seen', 'modifiedDate': '2024-01-01T10:00:00Z', 'lastViewedByMeDate': '2024-01-02T10:00:00Z'}]");
        DocsAccount account = new DocsAccount { AccessToken = token, AccessTokenExpirationUtc = DateTime.UtcNow.AddHours(1) };
        ItemInfo doc = Check(account).Single();
        Assert.Equal("Budget", doc.Title);

        new MailCommandHandler().IgnoreDocument(new FeatureProviderGroup(doc));
        MainApplicationContext.GetInstance().GetPopupNotifier().GetChecker(account).SaveToAccount(account, true);
        Assert.Empty(account.GetProviderData().items);
    }

    [Fact]
    public void TokenAccountsKeepTheirSignInAcrossARestart()
    {
        string dir = Path.Combine(Path.GetTempPath(), "gnp-tokens-" + Guid.NewGuid().ToString("N"));
        Directory.CreateDirectory(dir);
        DataFolderManager.SetApplicationDataPath(dir);
        DataFolderManager.SetLocalDataPath(dir);
        string google = Token("accounts.google.com"), live = Token("login.live.com");
        Put("www.googleapis.com/drive/files.json", "[{'id': 'd1', 'title': 'Budget', 'modifiedDate': '2024-01-02T10:00:00Z'}]");
        Put("apis.live.net/state.json", "{'recent_docs': [{'id': 'file.1', 'name': 'Plan.docx', 'updated_time': '2024-01-01T10:00:00+0000'}]}");
        Start(new DocsAccount { AccessToken = google, RefreshToken = "r-" + google, AccessTokenExpirationUtc = DateTime.UtcNow.AddHours(1) });
        GNconfig.Data.AccountList.Add(new SkyDriveAccount { ID = 2, AccessToken = live, RefreshToken = "r-" + live, AccessTokenExpirationUtc = DateTime.UtcNow.AddHours(1) });
        Assert.True(GNconfig.Save());
        Assert.DoesNotContain(google, File.ReadAllText(Path.Combine(DataFolderManager.GetStoragePath(), ".xml")));

        // the next start reads the settings file
        GNconfig.InitConfig();
        DocsAccount docs = GNconfig.Data.AccountList.OfType<DocsAccount>().Single();
        SkyDriveAccount drive = GNconfig.Data.AccountList.OfType<SkyDriveAccount>().Single();
        Assert.Equal("r-" + google, docs.RefreshToken);
        Assert.Equal("Budget", Check(docs).Single().Title);
        Assert.Equal("Plan.docx", Check(drive).Single().Title);
        Directory.Delete(dir, true);
    }

    [Fact]
    public void J16GoogleReaderListsUnreadAndMarksOneRead()
    {
        Put("www.google.com/reader.json", "{'tags': ['news'], 'items': [{'id': 'r1', 'title': 'Reader item', 'published': 1700000000, 'categories': ['user/1/label/news']}]}");
        ReaderAccount account = new ReaderAccount { User = "test@gmail.com", PlainPassword = "test", MaxItems = 10 };
        GmailItem item = (GmailItem)Check(account).Single();
        Assert.Equal("Reader item", item.Title);

        new MailCommandHandler().MarkRead(new FeatureProviderGroup(item));
        Assert.Contains("com.google/read", File.ReadAllText(Web + "www.google.com/reader.json"));
        Assert.Empty(Check(account));
    }

    [Fact]
    public void J34OpenInBrowserHandsUrlsToTheConfiguredBrowser()
    {
        string dir = Path.Combine(Path.GetTempPath(), "gnp-browser-" + Guid.NewGuid().ToString("N"));
        Directory.CreateDirectory(dir);
        string script = Path.Combine(dir, "browser.sh");
        File.WriteAllText(script, "#!/bin/sh\necho \"$@\" >> " + dir + "/urls\n");
        System.Diagnostics.Process.Start("chmod", "+x " + script).WaitForExit();
        FeedAccount feed = new FeedAccount { URL = "http://localhost/feed.rss" };
        Start(feed);
        GNconfig.Data.WebBrowser = GmailNotifierPro.WebBrowser.Custom;
        GNconfig.Data.CustomWebBrowser = script;
        FeedItem item = new FeedItem { ItemID = "i", Title = "t", Link = "http://localhost/story" };
        item.SetAccountId(feed.ID);

        BrowserLauncher.OpenItemLink(item);
        BrowserLauncher.OpenAccountPage(feed);
        GNconfig.Data.GmailBrowserLogin = GmailBrowserLogin.AutomaticLogin;
        GAccount gmail = new GAccount { User = "test@gmail.com", PlainPassword = "test" };
        BrowserLauncher.OpenAccountPage(gmail);
        // signed out first, the sign-in page then continues to the inbox
        GNconfig.Data.GmailBrowserLogin = GmailBrowserLogin.Logout;
        BrowserLauncher.OpenAccountPage(gmail);

        WaitFor(() => File.Exists(dir + "/urls") && File.ReadAllLines(dir + "/urls").Length == 4);
        string[] urls = File.ReadAllLines(dir + "/urls");
        Assert.Contains("http://localhost/story", urls);
        Assert.Contains("http://localhost/feed.rss", urls);
        Assert.Contains(urls, u => u.StartsWith("https://www.google.com/accounts/TokenAuth?auth=GX="));
        Assert.Contains(urls, u => Uri.UnescapeDataString(u) == "https://accounts.google.com/Logout?continue=https://accounts.google.com/ServiceLogin?service=mail&Email=test%40gmail.com&continue=https%3a%2f%2fmail.google.com%2fmail%2f");
        Directory.Delete(dir, true);
    }

    private static AuthResult State(Account account)
    {
        return (AuthResult)typeof(ConnectionStatus2).GetMethod("GetState", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(account.ProviderUpdateInfo, null);
    }

    private static bool Issued(string host, string access)
    {
        return File.ReadAllText(Web + host + "/tokens.json").Contains("\"" + access + "\"");
    }

    [Fact]
    public void ExpiredOrRefusedAccessTokensAreRefreshedAndKept()
    {
        // Google (GmailAuthenticator): an expired token is refreshed before the Drive call.
        string google = Token("accounts.google.com");
        Put("www.googleapis.com/drive/files.json", "[{'id': 'd1', 'title': 'Budget', 'modifiedDate': '2024-01-02T10:00:00Z'}]");
        DocsAccount docs = new DocsAccount { AccessToken = "old", RefreshToken = "r-" + google, AccessTokenExpirationUtc = DateTime.UtcNow.AddHours(-1) };
        Assert.Equal("Budget", Check(docs).Single().Title);
        Assert.True(Issued("accounts.google.com", docs.AccessToken) && docs.AccessTokenExpirationUtc > DateTime.UtcNow);

        // Microsoft (SkyDriveHttpClient): a token the server refuses (401) though not expired is refreshed once.
        string live = Token("login.live.com");
        Put("apis.live.net/state.json", "{'recent_docs': [{'id': 'file.1', 'name': 'Plan.docx', 'updated_time': '2024-01-01T10:00:00+0000'}]}");
        SkyDriveAccount drive = new SkyDriveAccount { AccessToken = "revoked", RefreshToken = "r-" + live, AccessTokenExpirationUtc = DateTime.UtcNow.AddHours(1) };
        Assert.Equal("Plan.docx", Check(drive).Single().Title);
        Assert.True(Issued("login.live.com", drive.AccessToken));

        // Feedly: a 401 refreshes the token at cloud.feedly.com.
        string feedly = Token("cloud.feedly.com");
        Put("cloud.feedly.com/state.json", "{'profile': {'id': 'u1'}, 'entries': [{'id': 'e1', 'title': 'First', 'published': 1700000000000}]}");
        FeedlyAccount reader = new FeedlyAccount { AccessToken = "revoked", RefreshToken = "r-" + feedly, MaxItems = 20 };
        Assert.Equal("First", Check(reader).Single().Title);
        Assert.True(Issued("cloud.feedly.com", reader.AccessToken));
    }

    [Fact]
    public void RefusedTokensAndWrongPasswordsShowAsAccountErrors()
    {
        Token("accounts.google.com");
        DocsAccount docs = new DocsAccount { AccessToken = "old", RefreshToken = "r-bogus", AccessTokenExpirationUtc = DateTime.UtcNow.AddHours(-1) };
        Assert.Empty(Check(docs));
        Assert.True(docs.ProviderUpdateInfo.HasError());
        Assert.Equal("old", docs.AccessToken);
        // Calendar: a refused token resets the account's sign-in, which a check without the user can't redo.
        string user = "cal-" + Guid.NewGuid().ToString("N") + "@gmail.com";
        Put("www.googleapis.com/calendar/" + user + ".json", "{'items': []}");
        CalAccount calendar = new CalAccount { User = user, AccessToken = "revoked", RefreshToken = "r-bogus", AccessTokenExpirationUtc = DateTime.UtcNow.AddHours(1) };
        Check(calendar);
        Assert.True(calendar.ProviderUpdateInfo.HasError());
        Assert.Null(calendar.RefreshToken);

        Token("cloud.feedly.com");
        FeedlyAccount feedly = new FeedlyAccount { AccessToken = "revoked", RefreshToken = "r-bogus", MaxItems = 20 };
        Check(feedly);
        Assert.Equal(AuthResult.NotAuthorized, State(feedly));

        GPlusAccount plus = new GPlusAccount { User = "test@gmail.com", PlainPassword = "wrong" };
        Assert.Empty(Check(plus));
        Assert.Equal(AuthResult.Forbidden, State(plus));

        // Facebook: a token the Graph API refuses, or one past the expiry the sign-in gave it, lists nothing and opens no sign-in window.
        string token = Token("graph.facebook.com");
        Put("graph.facebook.com/state.json", "{'me': {'id': '100', 'stream': {'data': [{'id': 'p1', 'from': {'id': '200'}, 'message': 'Hi', 'created_time': '2024-01-01T10:00:00+0000'}]}}}");
        foreach (FacebookAccount facebook in new[]
        {
            new FacebookAccount { AccountType = AccountType.Facebook, AccessToken = "revoked", AccessTokenExpires = DateTime.Now.AddDays(1), EventTypes = FacebookEventType.Stream },
            new FacebookAccount { AccountType = AccountType.Facebook, AccessToken = token, AccessTokenExpires = DateTime.Now.AddMinutes(-1), EventTypes = FacebookEventType.Stream }
        })
        {
            Assert.Empty(Check(facebook));
            Assert.True(facebook.ProviderUpdateInfo.HasError());
            Assert.Empty(Application.OpenForms.OfType<FacebookLoginForm>());
        }
    }

    [Fact]
    public void FeedReadItemsStayReadAndAVanishedFeedIsAConnectionError()
    {
        string id = Guid.NewGuid().ToString("N");
        Put("localhost/feeds/" + id + ".rss", "<?xml version='1.0'?><rss version='2.0'><channel><title>T</title><link>http://localhost/</link><description>d</description>"
            + "<item><title>A</title><guid>a-" + id + "</guid><pubDate>Mon, 01 Jan 2024 10:00:00 GMT</pubDate></item>"
            + "<item><title>B</title><guid>b-" + id + "</guid><pubDate>Mon, 01 Jan 2024 09:00:00 GMT</pubDate></item></channel></rss>");
        FeedAccount feed = new FeedAccount { URL = "http://localhost/feeds/" + id + ".rss" };
        new MailCommandHandler().MarkRead(new FeatureProviderGroup(Check(feed)[0]));
        List<ItemInfo> items = Check(feed);
        Assert.Equal(new[] { ItemState.Read, ItemState.Unread }, items.Select(i => i.State).ToArray());
        Assert.Equal(1, feed.GetUnreadCount());

        File.Delete(Web + "localhost/feeds/" + id + ".rss");
        Assert.Equal(2, Check(feed).Count);
        Assert.Equal(AuthResult.ConnectionFailed, State(feed));
        Assert.Equal(AuthResult.ConnectionFailed, MainApplicationContext.GetInstance().GetPopupNotifier().GetChecker(feed).TestConnection(feed));
    }

    // Hands the sign-in window that opens next the redirect its browser would report (Mono's WebBrowser loads nothing).
    private static void RedirectNextWindow<T>(params string[] urls) where T : Form
    {
        System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer { Interval = 50 };
        timer.Tick += (sender, e) =>
        {
            T window = Application.OpenForms.OfType<T>().FirstOrDefault(f => !f.IsDisposed);
            if (window != null)
            {
                timer.Dispose();
                Redirect(window, urls);
            }
        };
        timer.Start();
    }

    private static void Redirect(Form window, params string[] urls)
    {
        System.Windows.Forms.WebBrowser browser = window.Controls.OfType<Control>().SelectMany(c => new[] { c }.Concat(c.Controls.OfType<Control>())).OfType<System.Windows.Forms.WebBrowser>().Single();
        foreach (string url in urls)
        {
            typeof(System.Windows.Forms.WebBrowser).GetMethod("OnNavigated", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(browser, new object[] { new WebBrowserNavigatedEventArgs(new Uri(url)) });
        }
    }

    [Fact]
    public void SignInWindowsTakeTheCodeTokenOrErrorFromTheRedirect()
    {
        Start(new FeedAccount());
        // Google: the consent page's code goes to the account and is exchanged for tokens; an error= redirect cancels.
        string google = Token("accounts.google.com");
        DocsAccount docs = new DocsAccount();
        GmailAuthenticator authenticator = new GmailAuthenticator("https://www.googleapis.com/auth/drive");
        RedirectNextWindow<AccountLoginForm>("https://accounts.google.com/o/oauth2/auth?code=x", "http://localhost/?error=access_denied");
        Assert.Equal(ConnectionState.ConnectionFailure, authenticator.LoadAuthState(docs, true));
        RedirectNextWindow<AccountLoginForm>("http://localhost/?code=c-" + google);
        Assert.Equal(ConnectionState.Ready, authenticator.LoadAuthState(docs, true));
        Assert.True(Issued("accounts.google.com", docs.AccessToken));
        Assert.NotNull(docs.RefreshToken);

        // Feedly: the Test button signs in through LoginBrowserForm and exchanges the code.
        string feedly = Token("cloud.feedly.com");
        Put("cloud.feedly.com/state.json", "{'profile': {'id': 'u1'}}");
        FeedlyAccount account = new FeedlyAccount();
        RedirectNextWindow<LoginBrowserForm>("http://localhost/?code=c-" + feedly + "&state=s");
        Assert.Equal(AuthResult.Success, new FeedlySyncProvider().TestConnection(account));
        Assert.True(Issued("cloud.feedly.com", account.AccessToken));
        using (LoginBrowserForm denied = new LoginBrowserForm())
        {
            Redirect(denied, "http://localhost/?error=access_denied");
            Assert.True(((IStatusProvider)denied).IsLoginComplete());
            Assert.Null(denied.GetToken());
        }

        // Facebook: the token and its lifetime from the fragment go to the account; an error= redirect gives no token.
        FacebookAccount facebook = new FacebookAccount { AccountType = AccountType.Facebook };
        RedirectNextWindow<FacebookLoginForm>("https://www.facebook.com/dialog/oauth?client_id=1", "https://www.facebook.com/connect/login_success.html#access_token=fb1&expires_in=3600");
        Assert.Equal(ConnectionState.Ready, new FacebookNotifier().RefreshAccessToken(facebook, true));
        Assert.Equal("fb1", facebook.AccessToken);
        Assert.InRange(facebook.AccessTokenExpires, DateTime.Now.AddMinutes(59), DateTime.Now.AddMinutes(61));
        using (FacebookLoginForm denied = new FacebookLoginForm())
        {
            Redirect(denied, "https://www.facebook.com/connect/login_success.html?error=access_denied&error_reason=user_denied&error_description=Permissions+error");
            Assert.True(denied.IsLoginComplete() && !denied.IsBusy());
            Assert.Null(denied.GetAccessToken());
            Assert.Equal("Permissions error", denied.GetErrorReason());
        }
    }
}
