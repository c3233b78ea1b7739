/*
 * Shows and edits the browser options: how a Gmail link logs in (automatic login, current session
 * or logout), whether the password is copied, and which web browser to launch with what extra
 * parameter. Data2Form copies the shared GNconfig.Data settings into the controls, and
 * PrepareDisplay writes the controls back into GNconfig.Data. The two change handlers keep each
 * dependent control enabled only while its choice applies.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;

using GmailNotifierPro;
using GmailNotifierPro.Properties;
using LStrings = GmailNotifierPro.Properties.LStrings;
using WebBrowser = GmailNotifierPro.WebBrowser;

internal sealed class BrowserOptionsPanel : BaseUserControl
{
    private ComboBinder<WebBrowser> comboWebBrowser;
    private System.ComponentModel.IContainer components;
    private ComboBoxEx comboBrowser;
    internal CheckBoxX CurrentSessionCheck;
    internal LabelX LoginLabel;
    internal CheckBoxX CopyPasswordCheck;
    internal CheckBoxX LogoutCheck;
    internal LabelX BrowserLabel;
    internal LabelX ComboCaptionLabel;
    internal CheckBoxX AutomaticLoginCheck;
    internal ButtonX BrowseButton;
    private TextBoxX textBoxCustomBrowser;
    private OpenFileDialog openFileDialog;
    internal CheckBoxX LogoutBeforeLoginCheck;
    private TextBoxX textBoxParametre;
    internal LabelX ParameterLabel;

    public BrowserOptionsPanel()
        :base()
    {
        InitializeComponent();
        ApplyLanguage();

        // The binder is built after InitializeComponent because it needs comboBrowser to exist.
        // Only the Default and Custom captions are translated; the browser names stay fixed.
        comboWebBrowser = new ComboBinder<WebBrowser>(comboBrowser, new ComboItem<WebBrowser>(ResourceLocalizer.Translate(LStrings.Default, false), WebBrowser.Default)
            , new ComboItem<WebBrowser>("Internet Explorer", WebBrowser.InternetExplorer)
            , new ComboItem<WebBrowser>("Firefox", WebBrowser.Firefox)
            , new ComboItem<WebBrowser>("Chrome", WebBrowser.Chrome)
            , new ComboItem<WebBrowser>(ResourceLocalizer.Translate(LStrings.Custom, false), WebBrowser.Custom));
    }

    private void ApplyLanguage()
    {
        // Apply Language
        ResourceLocalizer.ApplyControlTranslations(this);
        // Both logout checkboxes get the same translated caption, set after the generic pass so it
        // replaces whatever that pass assigned.
        BrowseButton.Text = ResourceLocalizer.Translate(LStrings.Browse, false) + "...";
        LogoutCheck.Text = ResourceLocalizer.Translate(LStrings.LogoutPreviousSession, false);
        LogoutBeforeLoginCheck.Text = ResourceLocalizer.Translate(LStrings.LogoutPreviousSession, false);
    }

    public override void Data2Form()
    {
        // Gmail
        AutomaticLoginCheck.Checked = (GNconfig.Data.GmailBrowserLogin == GmailBrowserLogin.AutomaticLogin);
        CurrentSessionCheck.Checked = (GNconfig.Data.GmailBrowserLogin == GmailBrowserLogin.CurrentSession);
        LogoutCheck.Checked = (GNconfig.Data.GmailBrowserLogin == GmailBrowserLogin.Logout);
        CopyPasswordCheck.Checked = GNconfig.Data.LoginCopyPassword;
        LogoutBeforeLoginCheck.Checked = GNconfig.Data.LogoutBeforeAutomaticLogin;

        // Browser
        comboWebBrowser.SelectValue(GNconfig.Data.WebBrowser);
        textBoxCustomBrowser.Text = GNconfig.Data.CustomWebBrowser;
        textBoxParametre.Text = GNconfig.Data.WebBrowserParameter;

        // The controls are set in code above, so both handlers are run by hand to bring the
        // enabled states in line with the loaded values.
        ComboBox_SelectedIndexChanged(this, null);
        CheckBoxes_CheckedChanged(this, null);
    }

    public override void PrepareDisplay()
    {
        //Gmail
        if (AutomaticLoginCheck.Checked)
        {
            GNconfig.Data.GmailBrowserLogin = GmailBrowserLogin.AutomaticLogin;
        }
        else
        {
            if (CurrentSessionCheck.Checked)
            {
                GNconfig.Data.GmailBrowserLogin = GmailBrowserLogin.CurrentSession;
            }
            else
            {
                GNconfig.Data.GmailBrowserLogin = GmailBrowserLogin.Logout;
            }
        }
        GNconfig.Data.LogoutBeforeAutomaticLogin = LogoutBeforeLoginCheck.Checked;
        GNconfig.Data.LoginCopyPassword = CopyPasswordCheck.Checked;

        //Browser
        GNconfig.Data.WebBrowser = comboWebBrowser.GetSelectedValue();
        GNconfig.Data.CustomWebBrowser = textBoxCustomBrowser.Text;
        GNconfig.Data.WebBrowserParameter = textBoxParametre.Text;
    }

    private void ComboBox_SelectedIndexChanged(object sender, EventArgs e)
    {
        // Example: with Custom selected, the browse button, path box and parameter box are all
        // enabled; with Chrome only the parameter box is; with Default all three are disabled.
        BrowseButton.Enabled = (comboWebBrowser.GetSelectedValue() == WebBrowser.Custom);
        textBoxCustomBrowser.Enabled = (comboWebBrowser.GetSelectedValue() == WebBrowser.Custom);
        textBoxParametre.Enabled = (comboWebBrowser.GetSelectedValue() != WebBrowser.Default);
    }

    private void CheckBoxes_CheckedChanged(object sender, EventArgs e)
    {
        // Copying the password applies only to the Logout choice and logging out before login only
        // to AutomaticLogin. The handler is wired to all three login radios, so switching to any
        // of them refreshes both.
        CopyPasswordCheck.Enabled = LogoutCheck.Checked;
        LogoutBeforeLoginCheck.Enabled = AutomaticLoginCheck.Checked;
    }

    private void BrowseButton_Click(object sender, EventArgs e)
    {
        if (openFileDialog.ShowDialog() == DialogResult.OK)
        {
            // A cancelled dialog leaves the existing path untouched.
            textBoxCustomBrowser.Text = openFileDialog.FileName;
        }
    }

    protected override void Dispose(bool disposing)
    {
        if (disposing && components != null)
        {
            components.Dispose();
        }
        base.Dispose(disposing);
    }

    private void InitializeComponent()
    {
        System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(BrowserOptionsPanel));
        this.CurrentSessionCheck = new CheckBoxX();
        this.LoginLabel = new LabelX();
        this.CopyPasswordCheck = new CheckBoxX();
        this.LogoutCheck = new CheckBoxX();
        this.BrowserLabel = new LabelX();
        this.ComboCaptionLabel = new LabelX();
        this.comboBrowser = new ComboBoxEx();
        this.AutomaticLoginCheck = new CheckBoxX();
        this.BrowseButton = new ButtonX();
        this.textBoxCustomBrowser = new TextBoxX();
        this.openFileDialog = new OpenFileDialog();
        this.LogoutBeforeLoginCheck = new CheckBoxX();
        this.textBoxParametre = new TextBoxX();
        this.ParameterLabel = new LabelX();
        this.SuspendLayout();
        // 
        // CurrentSessionCheck
        // 
        this.CurrentSessionCheck.BackgroundStyle.CornerType = eCornerType.Square;
        this.CurrentSessionCheck.CheckBoxStyle = eCheckBoxStyle.RadioButton;
        this.CurrentSessionCheck.FocusCuesEnabled = false;
        resources.ApplyResources(this.CurrentSessionCheck, "radioLoginInCurrentSession");
        this.CurrentSessionCheck.Name = "radioLoginInCurrentSession";
        this.CurrentSessionCheck.Style = eDotNetBarStyle.StyleManagerControlled;
        this.CurrentSessionCheck.CheckedChanged += new EventHandler(this.CheckBoxes_CheckedChanged);
        // 
        // LoginLabel
        // 
        resources.ApplyResources(this.LoginLabel, "labelLogin");
        this.LoginLabel.BackColor = Color.FromArgb(240, 242, 248);
        this.LoginLabel.BackgroundStyle.CornerType = eCornerType.Square;
        this.LoginLabel.ForeColor = Color.DarkSlateGray;
        this.LoginLabel.Name = "labelLogin";
        this.LoginLabel.PaddingLeft = 6;
        // 
        // CopyPasswordCheck
        // 
        this.CopyPasswordCheck.BackgroundStyle.CornerType = eCornerType.Square;
        this.CopyPasswordCheck.FocusCuesEnabled = false;
        resources.ApplyResources(this.CopyPasswordCheck, "checkCopyPassword");
        this.CopyPasswordCheck.Name = "checkCopyPassword";
        this.CopyPasswordCheck.Style = eDotNetBarStyle.StyleManagerControlled;
        // 
        // LogoutCheck
        // 
        this.LogoutCheck.BackgroundStyle.CornerType = eCornerType.Square;
        this.LogoutCheck.CheckBoxStyle = eCheckBoxStyle.RadioButton;
        this.LogoutCheck.FocusCuesEnabled = false;
        resources.ApplyResources(this.LogoutCheck, "radioLogout");
        this.LogoutCheck.Name = "radioLogout";
        this.LogoutCheck.Style = eDotNetBarStyle.StyleManagerControlled;
        this.LogoutCheck.CheckedChanged += new EventHandler(this.CheckBoxes_CheckedChanged);
        // 
        // BrowserLabel
        // 
        resources.ApplyResources(this.BrowserLabel, "labelBrowser");
        this.BrowserLabel.BackColor = Color.FromArgb(240, 242, 248);
        this.BrowserLabel.BackgroundStyle.CornerType = eCornerType.Square;
        this.BrowserLabel.ForeColor = Color.DarkSlateGray;
        this.BrowserLabel.Name = "labelBrowser";
        this.BrowserLabel.PaddingLeft = 6;
        // 
        // ComboCaptionLabel
        // 
        this.ComboCaptionLabel.BackColor = Color.Transparent;
        this.ComboCaptionLabel.BackgroundStyle.CornerType = eCornerType.Square;
        resources.ApplyResources(this.ComboCaptionLabel, "labelBrowserCaption");
        this.ComboCaptionLabel.Name = "labelBrowserCaption";
        // 
        // comboBrowser
        // 
        this.comboBrowser.DisplayMember = "Text";
        this.comboBrowser.DrawMode = DrawMode.OwnerDrawFixed;
        this.comboBrowser.DropDownStyle = ComboBoxStyle.DropDownList;
        this.comboBrowser.FormattingEnabled = true;
        resources.ApplyResources(this.comboBrowser, "comboBrowser");
        this.comboBrowser.Name = "comboBrowser";
        this.comboBrowser.Style = eDotNetBarStyle.StyleManagerControlled;
        this.comboBrowser.SelectedIndexChanged += new EventHandler(this.ComboBox_SelectedIndexChanged);
        // 
        // AutomaticLoginCheck
        // 
        this.AutomaticLoginCheck.BackgroundStyle.CornerType = eCornerType.Square;
        this.AutomaticLoginCheck.CheckBoxStyle = eCheckBoxStyle.RadioButton;
        this.AutomaticLoginCheck.FocusCuesEnabled = false;
        resources.ApplyResources(this.AutomaticLoginCheck, "checkLoginAutomaticolly");
        this.AutomaticLoginCheck.Name = "checkLoginAutomaticolly";
        this.AutomaticLoginCheck.Style = eDotNetBarStyle.StyleManagerControlled;
        this.AutomaticLoginCheck.CheckedChanged += new EventHandler(this.CheckBoxes_CheckedChanged);
        // 
        // BrowseButton
        // 
        this.BrowseButton.AccessibleRole = AccessibleRole.PushButton;
        this.BrowseButton.AntiAlias = true;
        this.BrowseButton.ColorTable = eButtonColor.OrangeWithBackground;
        resources.ApplyResources(this.BrowseButton, "buttonXBrowse");
        this.BrowseButton.Name = "buttonXBrowse";
        this.BrowseButton.Style = eDotNetBarStyle.StyleManagerControlled;
        this.BrowseButton.Click += new EventHandler(this.BrowseButton_Click);
        // 
        // textBoxCustomBrowser
        // 
        this.textBoxCustomBrowser.Border.Class = "TextBoxBorder";
        this.textBoxCustomBrowser.Border.CornerType = eCornerType.Square;
        resources.ApplyResources(this.textBoxCustomBrowser, "textBoxCustomBrowser");
        this.textBoxCustomBrowser.Name = "textBoxCustomBrowser";
        // 
        // openFileDialog
        // 
        this.openFileDialog.DefaultExt = "exe";
        resources.ApplyResources(this.openFileDialog, "openFileDialog");
        // 
        // LogoutBeforeLoginCheck
        // 
        this.LogoutBeforeLoginCheck.BackgroundStyle.CornerType = eCornerType.Square;
        this.LogoutBeforeLoginCheck.FocusCuesEnabled = false;
        resources.ApplyResources(this.LogoutBeforeLoginCheck, "checkLogoutInASession");
        this.LogoutBeforeLoginCheck.Name = "checkLogoutInASession";
        this.LogoutBeforeLoginCheck.Style = eDotNetBarStyle.StyleManagerControlled;
        // 
        // textBoxParametre
        // 
        this.textBoxParametre.Border.Class = "TextBoxBorder";
        this.textBoxParametre.Border.CornerType = eCornerType.Square;
        resources.ApplyResources(this.textBoxParametre, "textBoxParametre");
        this.textBoxParametre.Name = "textBoxParametre";
        // 
        // ParameterLabel
        // 
        this.ParameterLabel.BackColor = Color.Transparent;
        this.ParameterLabel.BackgroundStyle.CornerType = eCornerType.Square;
        resources.ApplyResources(this.ParameterLabel, "labelParameter");
        this.ParameterLabel.Name = "labelParameter";
        // 
        // BrowserOptionsPanel
        // 
        resources.ApplyResources(this, "$this");
        this.AutoScaleMode = AutoScaleMode.Font;
        this.Controls.Add(this.ParameterLabel);
        this.Controls.Add(this.textBoxParametre);
        this.Controls.Add(this.LogoutBeforeLoginCheck);
        this.Controls.Add(this.textBoxCustomBrowser);
        this.Controls.Add(this.BrowseButton);
        this.Controls.Add(this.AutomaticLoginCheck);
        this.Controls.Add(this.ComboCaptionLabel);
        this.Controls.Add(this.comboBrowser);
        this.Controls.Add(this.BrowserLabel);
        this.Controls.Add(this.LogoutCheck);
        this.Controls.Add(this.CopyPasswordCheck);
        this.Controls.Add(this.CurrentSessionCheck);
        this.Controls.Add(this.LoginLabel);
        this.Name = "BrowserOptionsPanel";
        this.ResumeLayout(false);
    }
}
