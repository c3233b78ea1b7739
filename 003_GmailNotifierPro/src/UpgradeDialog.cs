// "A new version is available": the versions and release notes; Upgrade hands the release to ReleaseUpdateForm, which downloads and restarts.
using System;
using System.Drawing;
using System.Windows.Forms;
using BelroRia;
using GmailNotifierPro.Properties;

internal sealed class UpgradeDialog : Form
{
    private static UpgradeDialog instance;
    private ReleaseInfo releaseInfo;
    private Label titleLabel;
    private Label versionLabel;
    private TextBox infoBox;
    private Button upgradeButton;
    private Button websiteButton;
    private Button closeButton;

    public UpgradeDialog()
    {
        InitializeComponent();
        Icon = BrandingManager.GetAppIcon();
        Text = ResourceLocalizer.Translate(LStrings.Update, false);
        titleLabel.Text = ResourceLocalizer.Translate(LStrings.UpdatedVersionAvailable, false);
        upgradeButton.Text = ResourceLocalizer.Translate(LStrings.UpgradeAndRestart, false);
        websiteButton.Text = ResourceLocalizer.Translate(LStrings.UpgradeVisitWebsite, false);
        closeButton.Text = ResourceLocalizer.Translate(LStrings.CloseBtn, false);
        ResourceLocalizer.ApplyControlTranslations(this);
        instance = this;
    }

    /// <summary>The open upgrade dialog, or null.</summary>
    public static UpgradeDialog GetInstance()
    {
        return instance;
    }

    /// <summary>Shows the release; an upgrade that needs a newer installed version than this one goes through the web site.</summary>
    public void Populate(bool isDevRelease, ReleaseInfo info)
    {
        releaseInfo = info;
        versionLabel.Text = ResourceLocalizer.Translate(LStrings.UpgradeCurrentVersion, false) + " " + AppHelpers.GetVersionString() + "\r\n"
            + ResourceLocalizer.Translate(LStrings.UpgradeLatestVersion, false) + " " + info.Version + (isDevRelease ? " (dev)" : string.Empty)
            + (string.IsNullOrEmpty(info.ReleaseDate) ? string.Empty : " - " + info.ReleaseDate);
        infoBox.Text = (info.Info ?? string.Empty).Replace("\r\n", "\n").Replace("\n", "\r\n");
        bool automatic = string.IsNullOrEmpty(info.RequiresVersion)
            || new ReleaseManager().CompareVersion(AppHelpers.GetVersion(), info.RequiresVersion) != VersionState.Older;
        upgradeButton.Enabled = automatic && info.FileList.Count > 0;
        if (!automatic)
        {
            infoBox.Text = ResourceLocalizer.Translate(LStrings.UpgradeNoAutomatic, false) + "\r\n\r\n" + infoBox.Text;
        }
    }

    private void OnUpgradeClick(object sender, EventArgs e)
    {
        Hide();
        bool finished;
        using (ReleaseUpdateForm update = new ReleaseUpdateForm())
        {
            update.SetReleaseInfo(releaseInfo);
            update.ShowDialog();
            finished = update.IsUpgradeFinished();
        }
        Close();
        // the updater replaces the files once this program has ended; the check shows this dialog on its own thread, the end runs on the tray's
        if (finished)
        {
            MainApplicationContext context = MainApplicationContext.GetInstance();
            context.GetTrayIcon().BeginInvoke((MethodInvoker)context.ShutdownApplication);
        }
    }

    protected override void OnFormClosed(FormClosedEventArgs e)
    {
        instance = null;
        base.OnFormClosed(e);
    }

    private void InitializeComponent()
    {
        titleLabel = new Label { Location = new Point(12, 12), Size = new Size(436, 20), Font = new Font(Font, FontStyle.Bold), Name = "titleLabel" };
        versionLabel = new Label { Location = new Point(12, 36), Size = new Size(436, 34), Name = "versionLabel" };
        infoBox = new TextBox { Location = new Point(12, 74), Size = new Size(436, 170), Multiline = true, ReadOnly = true, ScrollBars = ScrollBars.Vertical, BackColor = SystemColors.Window, Name = "infoBox" };
        upgradeButton = new Button { Location = new Point(12, 254), Size = new Size(150, 26), Name = "upgradeButton" };
        websiteButton = new Button { Location = new Point(168, 254), Size = new Size(150, 26), Name = "websiteButton" };
        closeButton = new Button { Location = new Point(358, 254), Size = new Size(90, 26), DialogResult = DialogResult.Cancel, Name = "closeButton" };
        upgradeButton.Click += OnUpgradeClick;
        websiteButton.Click += delegate { BrowserLauncher.OpenHomePage(); };
        SuspendLayout();
        ClientSize = new Size(460, 292);
        Controls.AddRange(new Control[] { titleLabel, versionLabel, infoBox, upgradeButton, websiteButton, closeButton });
        CancelButton = closeButton;
        FormBorderStyle = FormBorderStyle.FixedDialog;
        MaximizeBox = false;
        MinimizeBox = false;
        StartPosition = FormStartPosition.CenterScreen;
        Name = "UpgradeDialog";
        ResumeLayout(false);
    }
}
