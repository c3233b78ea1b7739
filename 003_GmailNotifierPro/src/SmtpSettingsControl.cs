/*
 * A Windows Forms panel edits one account's outgoing mail server settings: host, port, connection
 * security, and an optional username and password. LoadAccount copies an account's stored settings
 * into the fields, and BuildSmtpSettings reads the fields back into a new settings object.
 * Choosing a port presets the security choice, and the authentication checkbox turns the
 * credential fields on or off. The constructor creates the security binder before filling the
 * ports, because selecting the first port raises an event that can reach the binder.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using GmailNotifierPro;

public sealed class SmtpSettingsControl : UserControl {
    private ComboBinder<ConnectionSecurity> securityBinder;
    private MailAccount account;
    private IContainer components;
    internal LabelX passwordLabel;
    private TextBoxX passwordText;
    internal LabelX usernameLabel;
    private ComboBoxEx securityCombo;
    internal LabelX securityLabel;
    private ComboBoxEx portCombo;
    internal CheckBoxX useAuthCheck;
    internal LabelX portLabel;
    internal LabelX serverLabel;
    private TextBoxX serverText;
    private ComboBoxEx usernameCombo;

    public SmtpSettingsControl() {
        InitializeComponent();
        ApplyTranslations();
        // The item order here sets the order of the security choices in the combo.
        securityBinder = new ComboBinder<ConnectionSecurity>(securityCombo, new ComboItem<ConnectionSecurity>[] {
            new ComboItem<ConnectionSecurity>(ResourceLocalizer.Translate(GmailNotifierPro.Properties.LStrings.None, false), ConnectionSecurity.None),
            new ComboItem<ConnectionSecurity>(ResourceLocalizer.Translate(GmailNotifierPro.Properties.LStrings.ConnectionSecurityExplicit, false), ConnectionSecurity.Explicit),
            new ComboItem<ConnectionSecurity>(ResourceLocalizer.Translate(GmailNotifierPro.Properties.LStrings.ConnectionSecurityImplicit, false), ConnectionSecurity.Implicit)
        });
        FillPorts();
        // This matches security to the port FillPorts selected; a port other than 465, 587 or 25
        // leaves the choice as it is.
        UpdateSecurityFromPort();
    }

    public SmtpSettings BuildSmtpSettings() {
        var a = new SmtpSettings();
        // UseCustom is set to true whatever settings were loaded.
        a.UseCustom = true;
        a.Hostname = serverText.Text;
        // Port text can be typed freely, so it is parsed here with 0 passed as the fallback.
        a.Port = AppHelpers.ParseDigits(portCombo.Text, 0);
        a.ServerAuthType = securityBinder.GetSelectedValue();
        a.UseAuth = useAuthCheck.Checked;
        a.Username = usernameCombo.Text;
        a.PlainPassword = passwordText.Text;
        return a;
    }

    private void ApplyTranslations() {
        ResourceLocalizer.ApplyControlTranslations(this);
        serverLabel.Text = ResourceLocalizer.Translate(GmailNotifierPro.Properties.LStrings.Server, false);
        portLabel.Text = ResourceLocalizer.Translate(GmailNotifierPro.Properties.LStrings.Port, false);
        securityLabel.Text = ResourceLocalizer.Translate(GmailNotifierPro.Properties.LStrings.ConnectionSecurity, false) + StringDecoder.Decode(-870413991);
        useAuthCheck.Text = ResourceLocalizer.Translate(GmailNotifierPro.Properties.LStrings.UseAuthentication, false);
        usernameLabel.Text = ResourceLocalizer.Translate(GmailNotifierPro.Properties.LStrings.Username, false);
        passwordLabel.Text = ResourceLocalizer.Translate(GmailNotifierPro.Properties.LStrings.Password, false);
    }

    public void LoadAccount(MailAccount a) {
        account = a;
        serverText.Text = a.AdvMailAccountSettings.SmtpSettings.Hostname;
        portCombo.Text = a.AdvMailAccountSettings.SmtpSettings.Port.ToString();
        // Security is applied after the port, so the stored value overrides any preset that the
        // port change triggered.
        securityBinder.SelectValue(a.AdvMailAccountSettings.SmtpSettings.ServerAuthType);
        useAuthCheck.Checked = a.AdvMailAccountSettings.SmtpSettings.UseAuth;
        usernameCombo.Text = a.AdvMailAccountSettings.SmtpSettings.Username;
        passwordText.Text = a.AdvMailAccountSettings.SmtpSettings.PlainPassword;
        // This call is needed because assigning Checked an unchanged value raises no
        // CheckedChanged event.
        UpdateAuthFields();
    }

    private void FillPorts() {
        portCombo.Items.Clear();
        foreach (int i in ServerDefaults.smtpPorts) {
            portCombo.Items.Add(i);
        }
        // The list must hold at least one port, or setting index 0 throws.
        portCombo.SelectedIndex = 0;
    }

    private void UpdateSecurityFromPort() {
        var a = AppHelpers.ParseDigits(portCombo.Text, 0);
        // For example, 587 selects Explicit, while 2525 matches no branch and leaves security
        // unchanged.
        if (a == 465) {
            securityBinder.SelectValue(ConnectionSecurity.Implicit);
            return;
        }
        if (a == 587) {
            securityBinder.SelectValue(ConnectionSecurity.Explicit);
            return;
        }
        if (a == 25) {
            securityBinder.SelectValue(ConnectionSecurity.None);
            return;
        }
    }

    private void UpdateAuthFields() {
        // Credentials are editable only while authentication is checked.
        usernameCombo.Enabled = useAuthCheck.Checked;
        passwordText.Enabled = useAuthCheck.Checked;
    }

    private void PortCombo_SelectedIndexChanged(object a, EventArgs b) {
        UpdateSecurityFromPort();
    }

    private void UseAuthCheck_CheckedChanged(object a, EventArgs b) {
        UpdateAuthFields();
    }

    /// <summary>
    /// Exactly one username choice is offered; the second argument is kept in Tag, and choosing
    /// that username copies it into the password field.
    /// </summary>
    public void SetUsernameOptions(string a, string b) {
        usernameCombo.Items.Clear();
        usernameCombo.Items.Add(a);
        usernameCombo.Tag = b;
    }

    protected override void Dispose(bool a) {
        // Only managed components are disposed, and only on an explicit Dispose.
        if (a && components != null) {
            components.Dispose();
        }

        base.Dispose(a);
    }

    private void InitializeComponent() {
        passwordLabel = new LabelX();
        passwordText = new TextBoxX();
        usernameLabel = new LabelX();
        securityCombo = new ComboBoxEx();
        securityLabel = new LabelX();
        portCombo = new ComboBoxEx();
        useAuthCheck = new CheckBoxX();
        portLabel = new LabelX();
        serverLabel = new LabelX();
        serverText = new TextBoxX();
        usernameCombo = new ComboBoxEx();
        SuspendLayout();

        passwordLabel.BackgroundStyle.Class = ResourceStrings.GetText41();
        passwordLabel.BackgroundStyle.CornerType = eCornerType.Square;
        passwordLabel.Location = new Point(21, 135);
        passwordLabel.Name = StringDecoder.Decode(-870409591);
        passwordLabel.Size = new Size(193, 20);
        passwordLabel.TabIndex = 121;
        passwordLabel.Text = StringDecoder.Decode(-870422459);

        passwordText.Border.Class = StringDecoder.Decode(-870412499);
        passwordText.Border.CornerType = eCornerType.Square;
        passwordText.Location = new Point(222, 136);
        passwordText.MaxLength = 50;
        passwordText.Name = StringDecoder.Decode(-870409537);
        passwordText.PasswordChar = '*';
        passwordText.Size = new Size(212, 20);
        passwordText.TabIndex = 5;

        usernameLabel.BackgroundStyle.Class = ResourceStrings.GetText41();
        usernameLabel.BackgroundStyle.CornerType = eCornerType.Square;
        usernameLabel.Location = new Point(21, 109);
        usernameLabel.Name = StringDecoder.Decode(-870409555);
        usernameLabel.Size = new Size(193, 20);
        usernameLabel.TabIndex = 120;
        usernameLabel.Text = StringDecoder.Decode(-870422441);

        securityCombo.DisplayMember = StringDecoder.Decode(-870390456);
        securityCombo.DrawMode = DrawMode.OwnerDrawFixed;
        securityCombo.DropDownStyle = ComboBoxStyle.DropDownList;
        securityCombo.FormattingEnabled = true;
        securityCombo.ItemHeight = 14;
        securityCombo.Location = new Point(222, 55);
        securityCombo.Name = StringDecoder.Decode(-870427262);
        securityCombo.Size = new Size(212, 20);
        securityCombo.Style = (eDotNetBarStyle)8;
        securityCombo.TabIndex = 2;

        securityLabel.BackgroundStyle.Class = ResourceStrings.GetText41();
        securityLabel.BackgroundStyle.CornerType = eCornerType.Square;
        securityLabel.Location = new Point(3, 55);
        securityLabel.Name = StringDecoder.Decode(-870427216);
        securityLabel.Size = new Size(218, 20);
        securityLabel.TabIndex = 116;
        securityLabel.Text = StringDecoder.Decode(-870427220);

        portCombo.DisplayMember = StringDecoder.Decode(-870390456);
        portCombo.DrawMode = DrawMode.OwnerDrawFixed;
        portCombo.FormattingEnabled = true;
        portCombo.ItemHeight = 14;
        portCombo.Location = new Point(222, 29);
        portCombo.Name = StringDecoder.Decode(-870427191);
        portCombo.Size = new Size(212, 20);
        portCombo.Style = (eDotNetBarStyle)8;
        portCombo.TabIndex = 1;
        portCombo.SelectedIndexChanged += new EventHandler(PortCombo_SelectedIndexChanged);

        useAuthCheck.BackgroundStyle.Class = ResourceStrings.GetText41();
        useAuthCheck.BackgroundStyle.CornerType = eCornerType.Square;
        useAuthCheck.FocusCuesEnabled = false;
        useAuthCheck.Location = new Point(1, 81);
        useAuthCheck.Name = StringDecoder.Decode(-870409569);
        useAuthCheck.Size = new Size(334, 22);
        useAuthCheck.Style = (eDotNetBarStyle)8;
        useAuthCheck.TabIndex = 3;
        useAuthCheck.Text = StringDecoder.Decode(-870423965);
        useAuthCheck.CheckedChanged += new EventHandler(UseAuthCheck_CheckedChanged);

        portLabel.BackgroundStyle.Class = ResourceStrings.GetText41();
        portLabel.BackgroundStyle.CornerType = eCornerType.Square;
        portLabel.Location = new Point(3, 29);
        portLabel.Name = StringDecoder.Decode(-870409636);
        portLabel.Size = new Size(218, 20);
        portLabel.TabIndex = 114;
        portLabel.Text = StringDecoder.Decode(-870423906);

        serverLabel.BackgroundStyle.Class = ResourceStrings.GetText41();
        serverLabel.BackgroundStyle.CornerType = eCornerType.Square;
        serverLabel.Location = new Point(3, 3);
        serverLabel.Name = StringDecoder.Decode(-870416309);
        serverLabel.Size = new Size(218, 20);
        serverLabel.TabIndex = 113;
        serverLabel.Text = StringDecoder.Decode(-870423928);

        serverText.Border.Class = StringDecoder.Decode(-870412499);
        serverText.Border.CornerType = eCornerType.Square;
        serverText.Location = new Point(222, 4);
        serverText.MaxLength = 100;
        serverText.Name = StringDecoder.Decode(-870409650);
        serverText.Size = new Size(212, 20);
        serverText.TabIndex = 0;

        usernameCombo.DisplayMember = StringDecoder.Decode(-870390456);
        usernameCombo.DrawMode = DrawMode.OwnerDrawFixed;
        usernameCombo.FormattingEnabled = true;
        usernameCombo.ItemHeight = 14;
        usernameCombo.Location = new Point(222, 109);
        usernameCombo.Name = StringDecoder.Decode(-870427141);
        usernameCombo.Size = new Size(212, 20);
        usernameCombo.Style = (eDotNetBarStyle)8;
        usernameCombo.TabIndex = 4;
        usernameCombo.SelectedIndexChanged += (a, b) => {
            passwordText.Text = usernameCombo.Tag as string;
        };

        AutoScaleDimensions = new SizeF(6f, 13f);
        AutoScaleMode = AutoScaleMode.Font;
        Controls.Add(usernameCombo);
        Controls.Add(passwordLabel);
        Controls.Add(passwordText);
        Controls.Add(usernameLabel);
        Controls.Add(securityCombo);
        Controls.Add(securityLabel);
        Controls.Add(portCombo);
        Controls.Add(useAuthCheck);
        Controls.Add(portLabel);
        Controls.Add(serverLabel);
        Controls.Add(serverText);
        Name = StringDecoder.Decode(-870438355);
        Size = new Size(441, 163);
        ResumeLayout(false);
    }
}
