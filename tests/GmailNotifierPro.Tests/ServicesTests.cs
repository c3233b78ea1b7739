// J28 local RSS server, J29 update pieces, J30 plug-in discovery, J31 language file and right-to-left, J33 unsigned branding refused.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using System.Windows.Forms;
using System.Xml.Serialization;
using BelroRia;
using GmailNotifierPro;
using GmailNotifierPro.BrandingInterface;
using GmailNotifierPro.PluginInterface;
using GmailNotifierPro.Properties;
using GmailNotifierPro.Translations;
using Xunit;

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

    [Fact]
    public void UpdateComparesVersionsChecksSha1AndReplacesStagedFiles()
    {
        ReleaseManager manager = new ReleaseManager();
        Version current = AppHelpers.GetVersion();
        Assert.Equal(VersionState.Older, manager.CompareVersion(current, (current.Major + 1) + ".0.0"));
        Assert.NotEqual(VersionState.Older, manager.CompareVersion(current, AppHelpers.GetVersionString()));

        string root = Path.Combine(Path.GetTempPath(), "gnp-update-" + Guid.NewGuid().ToString("N"));
        string staged = Path.Combine(root, "staged");
        string target = Path.Combine(root, "app") + Path.DirectorySeparatorChar;
        Directory.CreateDirectory(staged);
        Directory.CreateDirectory(target);
        File.WriteAllText(Path.Combine(staged, "GmailNotifierPro.exe"), "abc");
        File.WriteAllText(target + "GmailNotifierPro.exe", "old");
        Assert.Equal("a9993e364706816aba3e25717850c26c9cd0d89d", ChecksumProvider.GetSHA1FromFile(Path.Combine(staged, "GmailNotifierPro.exe")));

        manager.ReplaceFileInDirectory("GmailNotifierPro.exe", staged, target);

        Assert.Equal("abc", File.ReadAllText(target + "GmailNotifierPro.exe"));
        Assert.False(File.Exists(Path.Combine(staged, "GmailNotifierPro.exe")));
        Assert.Equal(Path.GetDirectoryName(Application.ExecutablePath) + Path.DirectorySeparatorChar, AppHelpers.GetExecutableDirectory());
        Directory.Delete(root, true);
    }

    [Fact]
    public void PluginHostFindsTheExamplePluginAndServesIt()
    {
        GNconfig.Data = new ConfigData { AdditionalFeatures = "feature1" };
        PluginFeatureHost host = new PluginFeatureHost();

        host.LoadPlugins();

        PluginBase plugin = host.GetPlugins().Find(p => p.GetType().FullName == "ExamplePlugin.MailLogPlugin");
        Assert.NotNull(plugin);
        Assert.Same(host, plugin.PluginFeatureProvider);
        Assert.Equal("feature1", plugin.PluginFeatureProvider.GetAdditionalFeatures());
        string log = Path.Combine(Path.GetDirectoryName(plugin.GetType().Assembly.Location), "ExamplePlugin.log");
        File.Delete(log);
        plugin.OnAccountUpdate(new List<Mail> { new Mail { AccountID = 3, Subject = "Plug-in hello" } });
        Assert.Contains("Plug-in hello", File.ReadAllText(log));
    }

    [Fact]
    public void TestLanguageFileLoadsAndRightToLeftReversesWords()
    {
        string file = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Testing.GMN.language");
        ResourceFile table = new ResourceFile { IsStringTable = true };
        table.ResourceStringList.Add(new ResourceString { PropertyName = "NoUpdatesAvailable", Translation = "Keine neuen Versionen" });
        ResourceProject project = new ResourceProject { Language = "Testing" };
        project.ResourceFileList.Add(table);
        using (FileStream stream = File.Create(file))
        {
            new XmlSerializer(typeof(ResourceProject)).Serialize(stream, project);
        }
        GNconfig.Data = new ConfigData { LanguageCode = "Testing.dotlng" };
        new MainApplicationContext(null);
        try
        {
            ResourceLocalizer.LoadLanguage(GNconfig.Data.LanguageCode);

            Assert.Equal("Keine neuen Versionen", ResourceLocalizer.Translate(LStrings.NoUpdatesAvailable, false));
            Assert.False(LanguageProvider.IsRightToLeft(GNconfig.Data.LanguageCode));
            GNconfig.Data.LanguageCode = "ar";
            Assert.True(LanguageProvider.IsRightToLeft("ar"));
            Assert.Equal("Versionen neuen Keine", ResourceLocalizer.Translate(LStrings.NoUpdatesAvailable, true));
        }
        finally
        {
            ResourceLocalizer.LoadLanguage("en");
            File.Delete(file);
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
