/*
 * A settings panel that shows the proxy configuration held in the shared static
 * GNconfig.Data.ProxySettings object and writes edits back to it. __nadec2665acf062a7df973967
 * copies every stored value into the controls, and PrepareDisplay copies the controls back into
 * the same object, field for field. UpdateControlStates enables or disables the inputs from the
 * three check boxes. All three CheckedChanged events re-run it, so the enabled states follow each
 * click.
 */
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

internal sealed class ProxySettingsPanel : BaseUserControl
{
    private IContainer components;
    private TextBoxX serverText;
    private TextBoxX passwordText;
    private TextBoxX usernameText;
    private TextBoxX portText;
    internal LabelX portLabel;
    internal LabelX serverLabel;
    internal CheckBoxX useProxyCheck;
    internal LabelX headerLabel;
    internal CheckBoxX useAuthCheck;
    internal LabelX passwordLabel;
    internal LabelX usernameLabel;
    internal LabelX domainLabel;
    private TextBoxX domainText;
    internal CheckBoxX enforceWindowsCheck;

    public ProxySettingsPanel()
    {
        // InitializeComponent must run first because TranslateControls writes to controls it
        // creates. Reversing the calls would dereference null fields.
        this.InitializeComponent();
        this.TranslateControls();
    }

    private void TranslateControls()
    {
        // The explicit assignments below run after the bulk translation, so their text wins for
        // these six controls. The header label and the other two check boxes get only what the
        // bulk call and the resources give them.
        ResourceLocalizer.ApplyControlTranslations(this);
        this.serverLabel.Text = ResourceLocalizer.Translate(GmailNotifierPro.Properties.LStrings.Server, false);
        this.portLabel.Text = ResourceLocalizer.Translate(GmailNotifierPro.Properties.LStrings.Port, false);
        this.useAuthCheck.Text = ResourceLocalizer.Translate(GmailNotifierPro.Properties.LStrings.UseAuthentication, false);
        this.usernameLabel.Text = ResourceLocalizer.Translate(GmailNotifierPro.Properties.LStrings.Username, false);
        this.passwordLabel.Text = ResourceLocalizer.Translate(GmailNotifierPro.Properties.LStrings.Password, false);
        this.domainLabel.Text = ResourceLocalizer.Translate(GmailNotifierPro.Properties.LStrings.Domain, false);
    }

    public override void __nadec2665acf062a7df973967()
    {
        this.useProxyCheck.Checked = GmailNotifierPro.GNconfig.Data.ProxySettings.UseProxy;
        this.serverText.Text = GmailNotifierPro.GNconfig.Data.ProxySettings.Address;
        this.portText.Text = GmailNotifierPro.GNconfig.Data.ProxySettings.Port;
        this.useAuthCheck.Checked = GmailNotifierPro.GNconfig.Data.ProxySettings.UseAuthentication;
        this.usernameText.Text = GmailNotifierPro.GNconfig.Data.ProxySettings.Username;
        this.passwordText.Text = GmailNotifierPro.GNconfig.Data.ProxySettings.Password;
        this.domainText.Text = GmailNotifierPro.GNconfig.Data.ProxySettings.Domain;
        this.enforceWindowsCheck.Checked = GmailNotifierPro.GNconfig.Data.ProxySettings.EnforceWindowsSettings;
        // Assigning the same Checked value it already holds raises no CheckedChanged, so this call
        // makes sure the enabled states match the loaded values.
        this.UpdateControlStates();
    }

    public override void PrepareDisplay()
    {
        GmailNotifierPro.GNconfig.Data.ProxySettings.UseProxy = this.useProxyCheck.Checked;
        GmailNotifierPro.GNconfig.Data.ProxySettings.Address = this.serverText.Text;
        // The port is copied as raw text with no parsing or range check here.
        GmailNotifierPro.GNconfig.Data.ProxySettings.Port = this.portText.Text;
        GmailNotifierPro.GNconfig.Data.ProxySettings.UseAuthentication = this.useAuthCheck.Checked;
        GmailNotifierPro.GNconfig.Data.ProxySettings.Username = this.usernameText.Text;
        GmailNotifierPro.GNconfig.Data.ProxySettings.Password = this.passwordText.Text;
        GmailNotifierPro.GNconfig.Data.ProxySettings.Domain = this.domainText.Text;
        GmailNotifierPro.GNconfig.Data.ProxySettings.EnforceWindowsSettings = this.enforceWindowsCheck.Checked;
    }

    /// <summary>
    /// With proxy on and authentication off, server, port and the auth box are enabled, while
    /// username, password, domain and the Windows box are disabled. If both proxy and Windows are
    /// checked, both boxes become disabled.
    /// </summary>
    private void UpdateControlStates()
    {
        this.useProxyCheck.Enabled = !this.enforceWindowsCheck.Checked;
        this.serverText.Enabled = this.useProxyCheck.Checked;
        this.portText.Enabled = this.useProxyCheck.Checked;
        this.useAuthCheck.Enabled = this.useProxyCheck.Checked;
        this.usernameText.Enabled = this.useProxyCheck.Checked && this.useAuthCheck.Checked;
        this.passwordText.Enabled = this.useProxyCheck.Checked && this.useAuthCheck.Checked;
        this.domainText.Enabled = this.useProxyCheck.Checked && this.useAuthCheck.Checked;
        this.enforceWindowsCheck.Enabled = !this.useProxyCheck.Checked;
    }

    private void UseAuthCheck_CheckedChanged(object sender, EventArgs e)
    {
        this.UpdateControlStates();
    }

    private void EnforceWindowsCheck_CheckedChanged(object sender, EventArgs e)
    {
        this.UpdateControlStates();
    }

    protected override void Dispose(bool disposing)
    {
        if (disposing && (this.components != null))
        {
            this.components.Dispose();
        }
        base.Dispose(disposing);
    }

    /// <summary>
    /// Applies resources, then wires all three CheckedChanged events. The proxy box uses an inline
    /// lambda. Layout is suspended until every control is added.
    /// </summary>
    private void InitializeComponent()
    {
        ComponentResourceManager manager = new ComponentResourceManager(typeof(ProxySettingsPanel));
        this.portLabel = new LabelX();
        this.serverLabel = new LabelX();
        this.serverText = new TextBoxX();
        this.useProxyCheck = new CheckBoxX();
        this.headerLabel = new LabelX();
        this.useAuthCheck = new CheckBoxX();
        this.passwordLabel = new LabelX();
        this.passwordText = new TextBoxX();
        this.usernameLabel = new LabelX();
        this.usernameText = new TextBoxX();
        this.portText = new TextBoxX();
        this.domainLabel = new LabelX();
        this.domainText = new TextBoxX();
        this.enforceWindowsCheck = new CheckBoxX();
        this.SuspendLayout();
        this.portLabel.BackgroundStyle.CornerType = eCornerType.Square;
        manager.ApplyResources(this.portLabel, StringDecoder.Decode(-870409636));
        this.portLabel.Name = StringDecoder.Decode(-870409636);
        this.serverLabel.BackgroundStyle.CornerType = eCornerType.Square;
        manager.ApplyResources(this.serverLabel, StringDecoder.Decode(-870416309));
        this.serverLabel.Name = StringDecoder.Decode(-870416309);
        this.serverText.Border.Class = StringDecoder.Decode(-870412499);
        this.serverText.Border.CornerType = eCornerType.Square;
        manager.ApplyResources(this.serverText, StringDecoder.Decode(-870409650));
        this.serverText.Name = StringDecoder.Decode(-870409650);
        this.useProxyCheck.BackgroundStyle.CornerType = eCornerType.Square;
        this.useProxyCheck.FocusCuesEnabled = false;
        manager.ApplyResources(this.useProxyCheck, StringDecoder.Decode(-870409602));
        this.useProxyCheck.Name = StringDecoder.Decode(-870409602);
        this.useProxyCheck.Style = DevComponents.DotNetBar.eDotNetBarStyle.Metro;
        this.useProxyCheck.CheckedChanged += (sender, e) => {
            this.UpdateControlStates();
        };
        manager.ApplyResources(this.headerLabel, StringDecoder.Decode(-870409620));
        this.headerLabel.BackColor = Color.FromArgb(240, 242, 248);
        this.headerLabel.BackgroundStyle.CornerType = eCornerType.Square;
        this.headerLabel.ForeColor = Color.DarkSlateGray;
        this.headerLabel.Name = StringDecoder.Decode(-870409620);
        this.headerLabel.PaddingLeft = 6;
        this.useAuthCheck.BackgroundStyle.CornerType = eCornerType.Square;
        this.useAuthCheck.FocusCuesEnabled = false;
        manager.ApplyResources(this.useAuthCheck, StringDecoder.Decode(-870409569));
        this.useAuthCheck.Name = StringDecoder.Decode(-870409569);
        this.useAuthCheck.Style = DevComponents.DotNetBar.eDotNetBarStyle.Metro;
        this.useAuthCheck.CheckedChanged += new EventHandler(this.UseAuthCheck_CheckedChanged);
        this.passwordLabel.BackgroundStyle.CornerType = eCornerType.Square;
        manager.ApplyResources(this.passwordLabel, StringDecoder.Decode(-870409591));
        this.passwordLabel.Name = StringDecoder.Decode(-870409591);
        this.passwordText.Border.Class = StringDecoder.Decode(-870412499);
        this.passwordText.Border.CornerType = eCornerType.Square;
        manager.ApplyResources(this.passwordText, StringDecoder.Decode(-870409537));
        this.passwordText.Name = StringDecoder.Decode(-870409537);
        this.usernameLabel.BackgroundStyle.CornerType = eCornerType.Square;
        manager.ApplyResources(this.usernameLabel, StringDecoder.Decode(-870409555));
        this.usernameLabel.Name = StringDecoder.Decode(-870409555);
        this.usernameText.Border.Class = StringDecoder.Decode(-870412499);
        this.usernameText.Border.CornerType = eCornerType.Square;
        manager.ApplyResources(this.usernameText, StringDecoder.Decode(-870409533));
        this.usernameText.Name = StringDecoder.Decode(-870409533);
        this.portText.Border.Class = StringDecoder.Decode(-870412499);
        this.portText.Border.CornerType = eCornerType.Square;
        manager.ApplyResources(this.portText, StringDecoder.Decode(-870409487));
        this.portText.Name = StringDecoder.Decode(-870409487);
        this.domainLabel.BackgroundStyle.CornerType = eCornerType.Square;
        manager.ApplyResources(this.domainLabel, StringDecoder.Decode(-870409501));
        this.domainLabel.Name = StringDecoder.Decode(-870409501);
        this.domainText.Border.Class = StringDecoder.Decode(-870412499);
        this.domainText.Border.CornerType = eCornerType.Square;
        manager.ApplyResources(this.domainText, StringDecoder.Decode(-870409453));
        this.domainText.Name = StringDecoder.Decode(-870409453);
        this.enforceWindowsCheck.BackgroundStyle.CornerType = eCornerType.Square;
        this.enforceWindowsCheck.FocusCuesEnabled = false;
        manager.ApplyResources(this.enforceWindowsCheck, StringDecoder.Decode(-870409469));
        this.enforceWindowsCheck.Name = StringDecoder.Decode(-870409469);
        this.enforceWindowsCheck.Style = DevComponents.DotNetBar.eDotNetBarStyle.Metro;
        this.enforceWindowsCheck.CheckedChanged += new EventHandler(this.EnforceWindowsCheck_CheckedChanged);
        manager.ApplyResources(this, StringDecoder.Decode(-870413125));
        this.AutoScaleMode = AutoScaleMode.Font;
        this.Controls.Add(this.enforceWindowsCheck);
        this.Controls.Add(this.domainLabel);
        this.Controls.Add(this.domainText);
        this.Controls.Add(this.portText);
        this.Controls.Add(this.passwordLabel);
        this.Controls.Add(this.passwordText);
        this.Controls.Add(this.usernameLabel);
        this.Controls.Add(this.usernameText);
        this.Controls.Add(this.useAuthCheck);
        this.Controls.Add(this.portLabel);
        this.Controls.Add(this.serverLabel);
        this.Controls.Add(this.serverText);
        this.Controls.Add(this.useProxyCheck);
        this.Controls.Add(this.headerLabel);
        this.Name = StringDecoder.Decode(-870387131);
        this.ResumeLayout(false);
    }
}
