// J01 start and exit, J02 manage accounts, J18 popup and flyout for new items; the config and mail data round trip and the account rules they rest on.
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

public class StartTests
{
    private static T Field<T>(object owner, string name)
    {
        return (T)owner.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(owner);
    }

    // Points the program's data folders (ApplicationData, LocalApplicationData) at a new folder.
    private static string NewDataFolder()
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
}
