// J28 local RSS server, J29 update pieces, J30 plug-in discovery, J31 language file and right-to-left, J33 unsigned branding refused.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using BelroRia;
using GmailNotifierPro;
using GmailNotifierPro.BrandingInterface;
using GmailNotifierPro.PluginInterface;
using GmailNotifierPro.Properties;
using GmailNotifierPro.Translations;
using Xunit;
using static TestHelpers;

public class ServicesTests
{
    [Fact]
    public void FeedServerServesRecentItemsAsRssAndFollowsTheSetting()
    {
        TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
        probe.Start();
        int port = ((IPEndPoint)probe.LocalEndpoint).Port;
        probe.Stop();
        GNconfig.Data = new ConfigData { FeedServerEnabled = true, FeedServerPort = port };
        FeedAccount account = new FeedAccount { ID = 7, Description = "News" };
        FeedItem item = new FeedItem { ItemID = "n1", Title = "Hello feed", Issued = DateTime.Now, Link = "http://localhost/n1" };
        item.SetAccountId(7);
        item.SetSummary("Body text");
        account.FeedData.items.Add(item);
        GNconfig.Data.AccountList.Add(account);
        new MainApplicationContext(null).SetAlertManager(new AccountManager());

        new FeedServer().WatchSettings();
        WebClient client = new WebClient();
        string rss = null;
        for (int i = 0; i < 50 && rss == null; i++)
        {
            try { rss = client.DownloadString("http://127.0.0.1:" + port + "/"); }
            catch (WebException) { Thread.Sleep(200); }
        }

        Assert.StartsWith("application/rss+xml", client.ResponseHeaders["Content-Type"]);
        Assert.Contains("<rss", rss);
        Assert.Contains("Hello feed", rss);
        Assert.Contains("<category>News</category>", rss);
        WebException notFound = Assert.Throws<WebException>(() => client.DownloadString("http://127.0.0.1:" + port + "/other"));
        Assert.Equal(HttpStatusCode.NotFound, ((HttpWebResponse)notFound.Response).StatusCode);

        GNconfig.Data.FeedServerEnabled = false;
        GNconfig.TriggerChangeHint();
        Assert.Throws<SocketException>(() => new TcpClient("127.0.0.1", port));
    }

    // Runs action on this thread while a WinForms timer hands each open form (dialogs included) to answer.
    internal static void WithDialogs(Action<Form> answer, Action action, int interval = 50)
    {
        using (System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer { Interval = interval })
        {
            timer.Tick += delegate
            {
                foreach (Form form in new List<Form>(Application.OpenForms.Cast<Form>()))
                {
                    answer(form);
                }
            };
            timer.Start();
            action();
        }
    }

    [Fact]
    public void UpdateCheckShowsTheReleaseAndTheDownloadStagesChangedFilesForTheUpdater()
    {
        string web = "/var/lib/gmnservers/web/gmailnotifier.pro/update/";
        string id = Guid.NewGuid().ToString("N");
        string data = Path.Combine(Path.GetTempPath(), "gnp-update-" + id) + Path.DirectorySeparatorChar;
        string target = data + "app" + Path.DirectorySeparatorChar;
        Directory.CreateDirectory(web + id);
        Directory.CreateDirectory(target);
        File.WriteAllText(web + id + "/Extra.txt", "new " + id);
        string self = Path.GetFileName(Application.ExecutablePath);
        ReleaseInfo release = new ReleaseInfo { Version = (AppHelpers.GetVersion().Major + 1) + ".0.0", RequiresVersion = "5.0.0", Info = "Release " + id };
        release.FileList.Add(new FileItem { URL = "https://gmailnotifier.pro/update/" + id + "/" + self, Hash = ChecksumProvider.GetSHA1FromFile(Application.ExecutablePath) });
        release.FileList.Add(new FileItem { URL = "https://gmailnotifier.pro/update/" + id + "/Extra.txt", Hash = "0" });
        new ReleaseManager().SaveReleaseInfo(release, web + "gmnupdate.exe");
        DataFolderManager.SetLocalDataPath(data);
        DataFolderManager.SetApplicationDataPath(data);
        GNconfig.Data = new ConfigData();
        new MainApplicationContext(null);
        string offered = null;
        List<string> messages = new List<string>();
        try
        {
            WithDialogs(form =>
            {
                if (form is UpgradeDialog && form.Visible)
                {
                    offered = form.Controls.Find("versionLabel", true)[0].Text + "|" + form.Controls.Find("infoBox", true)[0].Text + "|" + form.Controls.Find("upgradeButton", true)[0].Enabled;
                    form.Close();
                }
                CloseMessageBox(form, messages);
            }, () => UpdateChecker.CheckForUpdates(false));

            Assert.Contains(release.Version, offered);
            Assert.EndsWith("Release " + id + "|True", offered);
            Assert.Empty(messages);

            using (ReleaseUpdateForm update = new ReleaseUpdateForm())
            {
                update.SetReleaseInfo(new ReleaseManager().GetReleaseInfoFromFile(data + "gmnupdate.exe"));
                Assert.NotEqual(IntPtr.Zero, update.Handle);
                WithDialogs(form => CloseMessageBox(form, messages), () => typeof(ReleaseUpdateForm).GetMethod("DownloadRelease", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(update, null));
                Assert.Equal("Downloading Extra.txt", update.StatusLabel.Text);
                // Mono cannot start the stand-in gmnupdate.exe (the release XML): the failure is reported
                Assert.Equal(new[] { ResourceLocalizer.Translate(LStrings.ErrorUpdateFailed, false) }, messages);
                Assert.True(update.CloseButton.Enabled);
            }

            Assert.Equal("new " + id, File.ReadAllText(data + "Extra.txt"));
            Assert.False(File.Exists(data + self));
            new ReleaseManager().ReplaceFileInDirectory("Extra.txt", data, target);
            Assert.Equal("new " + id, File.ReadAllText(target + "Extra.txt"));

            // In the running program the tray's "Check for updates" shows the dialog on its own thread; Upgrade starts the
            // updater (here a script in its place) with this process's id, and the program ends for it
            StartTests.NewDataFolder();
            DataFolderManager.Initialize();
            ClearServices();
            ResetExitCleanup();
            GNconfig.Data = new ConfigData { IsFirstRun = false, AutoUpdates = false };
            Assert.True(GNconfig.Save());
            string updater = DataFolderManager.GetLogFolder() + "gmnupdate.exe";
            int step = 0;
            System.Windows.Forms.Timer driver = new System.Windows.Forms.Timer { Interval = 100 };
            driver.Tick += delegate
            {
                MainApplicationContext context = MainApplicationContext.GetInstance();
                Form dialog = Application.OpenForms.OfType<UpgradeDialog>().FirstOrDefault();
                if (step == 0 && context.MainForm != null && context.MainForm.Visible)
                {
                    step = 1;
                    Field<ToolStripMenuItem>(context.GetTrayIcon(), "updatesItem").PerformClick();
                }
                else if (step == 1 && dialog != null && dialog.Visible)
                {
                    step = 2;
                    File.WriteAllText(updater, "#!/bin/sh\necho \"$@\" > " + data + "updater.args\n");
                    System.Diagnostics.Process.Start("chmod", "+x " + updater).WaitForExit();
                    dialog.BeginInvoke((Action)((Button)dialog.Controls.Find("upgradeButton", true)[0]).PerformClick);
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
            for (int i = 0; i < 50 && !File.Exists(data + "updater.args"); i++)
            {
                Thread.Sleep(100);
            }
            Assert.StartsWith(System.Diagnostics.Process.GetCurrentProcess().Id + " ", File.ReadAllText(data + "updater.args"));
            Assert.True(MainApplicationContext.GetInstance().GetTrayIcon().IsDisposed);
            // the background loops stop on the exit flags
            Thread.Sleep(2500);
        }
        finally
        {
            MainApplicationContext.SetExiting(false);
            File.Delete(web + "gmnupdate.exe");
            Directory.Delete(web + id, true);
            Directory.Delete(data, true);
        }
    }

    [Fact]
    public void UpdateCheckRules()
    {
        string web = "/var/lib/gmnservers/web/gmailnotifier.pro/update/gmnupdate.exe";
        string data = Path.Combine(Path.GetTempPath(), "gnp-update-" + Guid.NewGuid().ToString("N")) + Path.DirectorySeparatorChar;
        Directory.CreateDirectory(data);
        DataFolderManager.SetLocalDataPath(data);
        DataFolderManager.SetApplicationDataPath(data);
        GNconfig.Data = new ConfigData();
        new MainApplicationContext(null);
        List<string> messages = new List<string>();
        bool offered = false;
        Action<Form> answer = form =>
        {
            if (form is UpgradeDialog)
            {
                offered = true;
                form.Close();
            }
            CloseMessageBox(form, messages);
        };
        try
        {
            new ReleaseManager().SaveReleaseInfo(new ReleaseInfo { Version = AppHelpers.GetVersionString() }, web);
            WithDialogs(answer, () => UpdateChecker.CheckForUpdates(true));
            WithDialogs(answer, () => UpdateChecker.CheckForUpdates(false));
            Assert.Equal(new[] { ResourceLocalizer.Translate(LStrings.NoUpdatesAvailable, false) }, messages);

            File.WriteAllText(web, "not a release");
            messages.Clear();
            WithDialogs(answer, () => UpdateChecker.CheckForUpdates(false));
            Assert.Equal(new[] { ResourceLocalizer.Translate(LStrings.ErrorUpdateInfo, false) }, messages);
            Assert.False(offered);

            using (UpgradeDialog dialog = new UpgradeDialog())
            {
                ReleaseInfo needsNewer = new ReleaseInfo { Version = "99.0.0", RequiresVersion = "98.0.0", Info = "notes" };
                needsNewer.FileList.Add(new FileItem { URL = "https://gmailnotifier.pro/update/GmailNotifierPro.exe" });
                dialog.Populate(false, needsNewer);
                Assert.False(dialog.Controls.Find("upgradeButton", true)[0].Enabled);
                Assert.StartsWith(ResourceLocalizer.Translate(LStrings.UpgradeNoAutomatic, false), dialog.Controls.Find("infoBox", true)[0].Text);
            }
        }
        finally
        {
            File.Delete(web);
            Directory.Delete(data, true);
        }
    }

    [Fact]
    public void PluginsGetAccountUpdatesAndSendMailThroughTheProgram()
    {
        string id = Guid.NewGuid().ToString("N");
        GNconfig.Data = new ConfigData { AdditionalFeatures = "feature1" };
        GAccount account = new GAccount { ID = 3, Description = "Plug-in account", User = "test@gmail.com", PlainPassword = "test", DisableNotifications = true };
        GNconfig.Data.AccountList.Add(account);
        MainApplicationContext context = new MainApplicationContext(null);
        context.SetAlertManager(new AccountManager());
        context.SetSyncEngine(new PluginFeatureHost());
        context.GetSyncEngine().LoadPlugins();
        context.GetSyncEngine().StartPlugins();
        PluginBase plugin = context.GetSyncEngine().GetPlugins().Find(p => p.GetType().FullName == "ExamplePlugin.MailLogPlugin");
        string log = Path.Combine(Path.GetDirectoryName(plugin.GetType().Assembly.Location), "ExamplePlugin.log");
        File.Delete(log);
        ConnectionStatus2 status = new ConnectionStatus2();
        status.UpdateState(AuthResult.Success);
        AccountItems items = new AccountItems(account);
        items.items.Add(new MailInfo { ItemID = id, Title = "Plug-in hello " + id, Issued = DateTime.Now });

        context.GetAlertManager().ApplyProviderUpdate(account.ID, status, items);

        Assert.Contains("\t3\tPlug-in hello " + id, File.ReadAllText(log));
        Assert.Equal("feature1", plugin.PluginFeatureProvider.GetAdditionalFeatures());
        Mail mail = new Mail { AccountID = 3, Subject = "From plug-in " + id, Body = "<p>plug-in body</p>" };
        mail.ToList.Add("test@example.com");
        Assert.True(plugin.PluginFeatureProvider.SendMail(mail));
        Assert.Contains(Directory.GetFiles("/var/lib/gmnservers/smtp/", "*.eml"), f => File.ReadAllText(f).Contains("From plug-in " + id));
    }

    [Fact]
    public void LanguageChosenInTheOptionsLoadsAtStartAndTranslatesWindows()
    {
        string file = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Testing.GMN.language");
        ResourceFile table = new ResourceFile { IsStringTable = true };
        table.ResourceStringList.Add(new ResourceString { PropertyName = "UpdatedVersionAvailable", Translation = "Eine neue Version" });
        ResourceProject project = new ResourceProject { Language = "Testing" };
        project.ResourceFileList.Add(table);
        XmlHelper.SerializeToFile(typeof(ResourceProject), project, file);
        GNconfig.Data = new ConfigData();
        new MainApplicationContext(null).SetAlertManager(new AccountManager());
        List<string> messages = new List<string>();
        try
        {
            using (GeneralOptionsPanel panel = new GeneralOptionsPanel())
            {
                panel.LoadSettings();
                ComboBox combo = (ComboBox)panel.Controls.Find("LanguageCombo", true)[0];
                combo.SelectedItem = combo.Items.Cast<DevComponents.Editors.ComboItem>().First(i => ((ComboItem<string>)i.Tag).Value == "Testing.dotlng");
                WithDialogs(form => CloseMessageBox(form, messages), panel.PrepareDisplay);
            }
            Assert.Equal("Testing.dotlng", GNconfig.Data.LanguageCode);
            Assert.Equal(new[] { LStrings.LanguageChange }, messages);

            ResourceLocalizer.LoadLanguage(GNconfig.Data.LanguageCode);
            using (UpgradeDialog window = new UpgradeDialog())
            {
                Assert.Equal("Eine neue Version", window.Controls.Find("titleLabel", true)[0].Text);
            }

            Assert.False(LanguageProvider.IsRightToLeft(GNconfig.Data.LanguageCode));
            Assert.Equal("Eine neue Version", ResourceLocalizer.Translate(LStrings.UpdatedVersionAvailable, true));
            GNconfig.Data.LanguageCode = "ar";
            Assert.Equal("Version neue Eine", ResourceLocalizer.Translate(LStrings.UpdatedVersionAvailable, true));
        }
        finally
        {
            GNconfig.Data.LanguageCode = "en";
            ResourceLocalizer.LoadLanguage("en");
            File.Delete(file);
        }
    }

    [Fact]
    public void AboutOpensFromTheTrayMenuAndTroubleshootingFromAFailedAccountTest()
    {
        GNconfig.Data = new ConfigData();
        MainApplicationContext context = new MainApplicationContext(null);
        context.SetAlertManager(new AccountManager());
        context.SetHotkeyManager(new ThemeProvider());
        context.SetPopupNotifier(new AccountUpdateScheduler());
        context.SetTrayIcon(NotifierForm.CreateAndShow());
        List<string> shown = new List<string>();
        Action<Form> answer = form =>
        {
            if (form is AboutForm && form.Visible)
            {
                Control main = form.Controls.Find("pe_main", true)[0];
                Control panel = form.Controls.Find("aboutPanel", true)[0];
                Control close = form.Controls.Find("but_close", true)[0];
                shown.Add("about " + (main.Bounds == form.ClientRectangle && main.ClientRectangle.Contains(panel.Bounds)
                    && main.ClientRectangle.Contains(close.Bounds) && !panel.Bounds.IntersectsWith(close.Bounds) && panel.Height > 100));
                form.Close();
            }
            if (form is TroubleshootingForm && form.Visible)
            {
                shown.Add(((TroubleshootingForm)form).messageLabel.Text);
                form.Close();
            }
            CloseMessageBox(form, shown);
        };
        try
        {
            ToolStripMenuItem about = Field<ToolStripMenuItem>(context.GetTrayIcon(), "aboutItem");
            WithDialogs(answer, about.PerformClick);
            Assert.Equal(new[] { "about True" }, shown);

            GAccount account = new GAccount { ID = 5, Description = "Wrong password", User = "test@gmail.com", PlainPassword = "wrong" };
            using (AccountSettingsPanel2 tab = new AccountSettingsPanel2())
            {
                tab.LoadAccount(account, () => account, null);
                shown.Clear();
                WithDialogs(answer, () => tab.TestAccount(true));
            }
            Assert.Single(shown);
            Assert.StartsWith(ResourceLocalizer.Translate(LStrings.AccountSettingsNOK, false), shown[0]);
        }
        finally
        {
            context.GetTrayIcon().Dispose();
        }
    }

    [Fact]
    public void UnsignedBrandingDllIsRefused()
    {
        string copy = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Unsigned.Branding.dll");
        File.Copy(typeof(FakeBranding).Assembly.Location, copy, true);
        try
        {
            BrandingManager manager = new BrandingManager();

            manager.LoadBrandingProvider();

            Assert.Single(PathHelper.LoadPlugins<IBrandingProvider>("*.Branding.dll"));
            Assert.False(manager.IsBrandingEnabled());
            Assert.Equal("Gmail Notifier Pro", BrandingManager.GetAppName());
        }
        finally
        {
            File.Delete(copy);
        }
    }

    public class FakeBranding : IBrandingProvider
    {
        public bool IsActive() { return true; }
        public string GetString(BrandingStrings key) { return "Fake Name"; }
        public Icon GetIcon(BrandingIcons key) { return null; }
        public Image GetImage(BrandingImages key) { return null; }
    }
}
