using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using GmailNotifierPro;
using Xunit;

// J27: the settings password, and backup, restore and reset of the settings.
public class ProtectionTests
{
    private static string typed;

    // Types the password into the prompt and presses OK, as a user would.
    private static void AnswerPrompt(object sender, EventArgs e)
    {
        foreach (BrowserPanel prompt in Application.OpenForms.OfType<BrowserPanel>().Where(f => f.Visible).ToList())
        {
            ((TextBox)typeof(BrowserPanel).GetField("passwordBox", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(prompt)).Text = typed;
            ((Button)typeof(BrowserPanel).GetField("okButton", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(prompt)).PerformClick();
        }
    }

    [Fact]
    public void J27_PasswordGuardsTheSettingsAndABackupRestoresThem()
    {
        string folder = Path.Combine(Path.GetTempPath(), "gnp-protect-" + Guid.NewGuid().ToString("N"));
        DataFolderManager.SetApplicationDataPath(folder);
        Directory.CreateDirectory(DataFolderManager.GetStoragePath());
        GNconfig.Data = new ConfigData();
        new MainApplicationContext(null);
        PasswordGuard guard = new PasswordGuard();
        GNconfig.Data.ProtectSettings = true;
        guard.SetPassword("secret1");
        Application.Idle += AnswerPrompt;
        try
        {
            typed = "wrong";
            Assert.False(guard.RequestAccess(ConfigArea.TAB));
            typed = "secret1";
            Assert.True(guard.RequestAccess(ConfigArea.TAB));
        }
        finally
        {
            Application.Idle -= AnswerPrompt;
        }
        Assert.True(guard.RequestAccess(ConfigArea.WINDOW));

        GNconfig.Data.AccountList.Add(new FeedAccount { ID = 1, Description = "News", URL = "https://example.com/rss" });
        GNconfig.Data.CustomActionList.Add(new CommandAction { Description = "Archive it" });
        string backup = Path.Combine(folder, "backup");
        Directory.CreateDirectory(backup);
        Assert.True(ConfigManager.SaveConfigToFile(backup));

        Assert.True(ConfigManager.ResetConfig());
        Assert.Empty(GNconfig.Data.AccountList);
        Assert.False(GNconfig.Data.ProtectSettings);

        Assert.True(ConfigManager.ImportConfigFile(Path.Combine(backup, ".xml")));
        GNconfig.InitConfig();
        Assert.Equal("https://example.com/rss", ((FeedAccount)GNconfig.Data.AccountList.Single()).URL);
        Assert.Equal("Archive it", GNconfig.Data.CustomActionList.Single().Description);
        Assert.True(guard.MatchesPassword("secret1"));
        Assert.True(ConfigManager.IsImported() && ConfigManager.IsReset());
        foreach (string flag in new[] { "configured", "imported", "reset" })
        {
            typeof(ConfigManager).GetField(flag, BindingFlags.Static | BindingFlags.NonPublic).SetValue(null, false);
        }
        Directory.Delete(folder, true);
    }
}
