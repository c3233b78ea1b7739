using System;
using System.ComponentModel;
using System.Drawing;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using GmailNotifierPro.Properties;

partial class ExchangeAccountEditor {
    private IContainer components = null;
    internal LabelX titleLabel;
    internal CheckBoxX AutoDiscoverCheckBox;
    internal LabelX ServerLabel;
    private TextBoxX txtServer;
    internal LabelX ServerVersionLabel;
    private ComboBoxEx cboVersion;
    internal LabelX UsernameLabel;
    private TextBoxX txtUsername;
    internal LabelX PasswordLabel;
    private TextBoxX txtPassword;
    internal LabelX DomainLabel;
    private TextBoxX txtDomain;
    internal ButtonX TestSettingsButton;
    internal CheckBoxX CustomEwsCheckBox;
    private TextBoxX txtEWSAddress;
    private TextBoxX txtOWAAddress;
    internal CheckBoxX CustomOwaCheckBox;
    private ComboBoxEx cboCustomLabel;
    internal CheckBoxX CustomLabelCheckBox;

    protected override void Dispose(bool disposing) {
        if (disposing && components != null) {
            components.Dispose();
        }
        base.Dispose(disposing);
    }

    void InitializeComponent() {
        this.DomainLabel = new LabelX();
        this.txtDomain = new TextBoxX();
        this.AutoDiscoverCheckBox = new CheckBoxX();
        this.ServerLabel = new LabelX();
        this.txtServer = new TextBoxX();
        this.ServerVersionLabel = new LabelX();
        this.cboVersion = new ComboBoxEx();
        this.UsernameLabel = new LabelX();
        this.txtUsername = new TextBoxX();
        this.PasswordLabel = new LabelX();
        this.txtPassword = new TextBoxX();
        this.titleLabel = new LabelX();
        this.TestSettingsButton = new ButtonX();
        this.CustomEwsCheckBox = new CheckBoxX();
        this.txtEWSAddress = new TextBoxX();
        this.txtOWAAddress = new TextBoxX();
        this.CustomOwaCheckBox = new CheckBoxX();
        this.cboCustomLabel = new ComboBoxEx();
        this.CustomLabelCheckBox = new CheckBoxX();
        this.SuspendLayout();
        //
        // DomainLabel
        //
        this.DomainLabel.BackgroundStyle.Class = LStrings.To;
        this.DomainLabel.BackgroundStyle.CornerType = eCornerType.Square;
        this.DomainLabel.Location = new Point(20, 100);
        this.DomainLabel.Name = "lblDomain";
        this.DomainLabel.Size = new Size(218, 20);
        this.DomainLabel.TabIndex = 131;
        this.DomainLabel.Text = "Domain:";
        //
        // txtDomain
        //
        this.txtDomain.Border.Class = "TextBoxBorder";
        this.txtDomain.Border.CornerType = eCornerType.Square;
        this.txtDomain.Location = new Point(239, 101);
        this.txtDomain.MaxLength = 200;
        this.txtDomain.Name = "txtDomain";
        this.txtDomain.Size = new Size(212, 20);
        this.txtDomain.TabIndex = 2;
        //
        // AutoDiscoverCheckBox
        //
        this.AutoDiscoverCheckBox.BackgroundStyle.Class = "";
        this.AutoDiscoverCheckBox.BackgroundStyle.CornerType = eCornerType.Square;
        this.AutoDiscoverCheckBox.FocusCuesEnabled = false;
        this.AutoDiscoverCheckBox.Location = new Point(18, 153);
        this.AutoDiscoverCheckBox.Name = "chkAutoDiscover";
        this.AutoDiscoverCheckBox.Size = new Size(433, 23);
        this.AutoDiscoverCheckBox.Style = eDotNetBarStyle.StyleManagerControlled;
        this.AutoDiscoverCheckBox.TabIndex = 4;
        this.AutoDiscoverCheckBox.Text = "Autodiscover my server settings";
        this.AutoDiscoverCheckBox.CheckedChanged += new EventHandler(OnCheckedChanged);
        //
        // ServerLabel
        //
        this.ServerLabel.BackgroundStyle.Class = LStrings.To;
        this.ServerLabel.BackgroundStyle.CornerType = eCornerType.Square;
        this.ServerLabel.Location = new Point(20, 187);
        this.ServerLabel.Name = "lblServer";
        this.ServerLabel.Size = new Size(218, 20);
        this.ServerLabel.TabIndex = 128;
        this.ServerLabel.Text = "Exchange Server:";
        //
        // txtServer
        //
        this.txtServer.Border.Class = "TextBoxBorder";
        this.txtServer.Border.CornerType = eCornerType.Square;
        this.txtServer.Location = new Point(239, 188);
        this.txtServer.MaxLength = 200;
        this.txtServer.Name = "txtServer";
        this.txtServer.Size = new Size(212, 20);
        this.txtServer.TabIndex = 5;
        //
        // ServerVersionLabel
        //
        this.ServerVersionLabel.BackgroundStyle.Class = LStrings.To;
        this.ServerVersionLabel.BackgroundStyle.CornerType = eCornerType.Square;
        this.ServerVersionLabel.Location = new Point(20, 127);
        this.ServerVersionLabel.Name = "lblExchangeService";
        this.ServerVersionLabel.Size = new Size(218, 20);
        this.ServerVersionLabel.TabIndex = 126;
        this.ServerVersionLabel.Text = "Exchange Server version:";
        //
        // cboVersion
        //
        this.cboVersion.DisplayMember = "Text";
        this.cboVersion.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
        this.cboVersion.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
        this.cboVersion.FormattingEnabled = true;
        this.cboVersion.ItemHeight = 14;
        this.cboVersion.Location = new Point(239, 127);
        this.cboVersion.Name = "cboVersion";
        this.cboVersion.Size = new Size(212, 20);
        this.cboVersion.Style = eDotNetBarStyle.StyleManagerControlled;
        this.cboVersion.TabIndex = 3;
        //
        // UsernameLabel
        //
        this.UsernameLabel.BackgroundStyle.Class = LStrings.To;
        this.UsernameLabel.BackgroundStyle.CornerType = eCornerType.Square;
        this.UsernameLabel.Location = new Point(20, 47);
        this.UsernameLabel.Name = "lblUsername";
        this.UsernameLabel.Size = new Size(218, 20);
        this.UsernameLabel.TabIndex = 124;
        this.UsernameLabel.Text = "Username:";
        //
        // txtUsername
        //
        this.txtUsername.Border.Class = "TextBoxBorder";
        this.txtUsername.Border.CornerType = eCornerType.Square;
        this.txtUsername.Location = new Point(239, 48);
        this.txtUsername.MaxLength = 200;
        this.txtUsername.Name = "txtUsername";
        this.txtUsername.Size = new Size(212, 20);
        this.txtUsername.TabIndex = 0;
        //
        // PasswordLabel
        //
        this.PasswordLabel.BackgroundStyle.Class = LStrings.To;
        this.PasswordLabel.BackgroundStyle.CornerType = eCornerType.Square;
        this.PasswordLabel.Location = new Point(20, 73);
        this.PasswordLabel.Name = "lblPassword";
        this.PasswordLabel.Size = new Size(218, 20);
        this.PasswordLabel.TabIndex = 121;
        this.PasswordLabel.Text = "Password:";
        //
        // txtPassword
        //
        this.txtPassword.Border.Class = "TextBoxBorder";
        this.txtPassword.Border.CornerType = eCornerType.Square;
        this.txtPassword.Location = new Point(239, 74);
        this.txtPassword.MaxLength = 200;
        this.txtPassword.Name = "txtPassword";
        this.txtPassword.Size = new Size(212, 20);
        this.txtPassword.TabIndex = 1;
        this.txtPassword.UseSystemPasswordChar = true;
        //
        // titleLabel
        //
        this.titleLabel.Anchor = (System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) |
              System.Windows.Forms.AnchorStyles.Right);
        this.titleLabel.BackColor = Color.FromArgb(240, 242, 248);
        this.titleLabel.BackgroundStyle.CornerType = eCornerType.Square;
        this.titleLabel.Font = new Font("Microsoft Sans Serif", 9F, FontStyle.Bold);
        this.titleLabel.ForeColor = Color.DarkSlateGray;
        this.titleLabel.Location = new Point(12, 12);
        this.titleLabel.Margin = new System.Windows.Forms.Padding(3, 8, 3, 3);
        this.titleLabel.Name = "lblExchangeServer";
        this.titleLabel.PaddingLeft = 6;
        this.titleLabel.Size = new Size(445, 22);
        this.titleLabel.TabIndex = 106;
        this.titleLabel.Text = "EXCHANGESERVER";
        //
        // TestSettingsButton
        //
        this.TestSettingsButton.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
        this.TestSettingsButton.AntiAlias = true;
        this.TestSettingsButton.ColorTable = eButtonColor.BlueWithBackground;
        this.TestSettingsButton.FocusCuesEnabled = false;
        this.TestSettingsButton.Location = new Point(301, 296);
        this.TestSettingsButton.Name = "btnEWSTest";
        this.TestSettingsButton.Size = new Size(150, 23);
        this.TestSettingsButton.Style = eDotNetBarStyle.StyleManagerControlled;
        this.TestSettingsButton.TabIndex = 12;
        this.TestSettingsButton.Text = "Test settings";
        this.TestSettingsButton.Click += new EventHandler(btnEWSTest_Click);
        //
        // CustomEwsCheckBox
        //
        this.CustomEwsCheckBox.BackgroundStyle.Class = "";
        this.CustomEwsCheckBox.BackgroundStyle.CornerType = eCornerType.Square;
        this.CustomEwsCheckBox.FocusCuesEnabled = false;
        this.CustomEwsCheckBox.Location = new Point(18, 214);
        this.CustomEwsCheckBox.Name = "chkEWSAddress";
        this.CustomEwsCheckBox.Size = new Size(220, 23);
        this.CustomEwsCheckBox.Style = eDotNetBarStyle.StyleManagerControlled;
        this.CustomEwsCheckBox.TabIndex = 6;
        this.CustomEwsCheckBox.Text = "Custom EWS Address";
        this.CustomEwsCheckBox.CheckedChanged += new EventHandler(OnCustomEws_CheckedChanged);
        //
        // txtEWSAddress
        //
        this.txtEWSAddress.Border.Class = "TextBoxBorder";
        this.txtEWSAddress.Border.CornerType = eCornerType.Square;
        this.txtEWSAddress.Location = new Point(239, 217);
        this.txtEWSAddress.MaxLength = 200;
        this.txtEWSAddress.Name = "txtEWSAddress";
        this.txtEWSAddress.Size = new Size(212, 20);
        this.txtEWSAddress.TabIndex = 7;
        //
        // txtOWAAddress
        //
        this.txtOWAAddress.Border.Class = "TextBoxBorder";
        this.txtOWAAddress.Border.CornerType = eCornerType.Square;
        this.txtOWAAddress.Location = new Point(239, 243);
        this.txtOWAAddress.MaxLength = 200;
        this.txtOWAAddress.Name = "txtOWAAddress";
        this.txtOWAAddress.Size = new Size(212, 20);
        this.txtOWAAddress.TabIndex = 9;
        //
        // CustomOwaCheckBox
        //
        this.CustomOwaCheckBox.BackgroundStyle.Class = "";
        this.CustomOwaCheckBox.BackgroundStyle.CornerType = eCornerType.Square;
        this.CustomOwaCheckBox.FocusCuesEnabled = false;
        this.CustomOwaCheckBox.Location = new Point(18, 240);
        this.CustomOwaCheckBox.Name = "chkOWAAddress";
        this.CustomOwaCheckBox.Size = new Size(220, 23);
        this.CustomOwaCheckBox.Style = eDotNetBarStyle.StyleManagerControlled;
        this.CustomOwaCheckBox.TabIndex = 8;
        this.CustomOwaCheckBox.Text = "Custom OWA Address";
        this.CustomOwaCheckBox.CheckedChanged += new EventHandler(OnCustomOwa_CheckedChanged);
        //
        // cboCustomLabel
        //
        this.cboCustomLabel.DisplayMember = "Text";
        this.cboCustomLabel.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
        this.cboCustomLabel.FormattingEnabled = true;
        this.cboCustomLabel.ItemHeight = 14;
        this.cboCustomLabel.Location = new Point(239, 269);
        this.cboCustomLabel.Name = "cboCustomLabel";
        this.cboCustomLabel.Size = new Size(212, 20);
        this.cboCustomLabel.Style = eDotNetBarStyle.StyleManagerControlled;
        this.cboCustomLabel.TabIndex = 11;
        this.cboCustomLabel.DropDown += new EventHandler((object a, EventArgs b) => {
                                                               var folders = getMailFolders().GetFolderNames();
                                                               cboCustomLabel.Items.Clear();
                                                               cboCustomLabel.Items.AddRange(folders.ToArray());
                                                             });
        //
        // CustomLabelCheckBox
        //
        this.CustomLabelCheckBox.BackgroundStyle.Class = "";
        this.CustomLabelCheckBox.BackgroundStyle.CornerType = eCornerType.Square;
        this.CustomLabelCheckBox.FocusCuesEnabled = false;
        this.CustomLabelCheckBox.Location = new Point(18, 266);
        this.CustomLabelCheckBox.Name = "chkCustomLabel";
        this.CustomLabelCheckBox.Size = new Size(224, 23);
        this.CustomLabelCheckBox.Style = eDotNetBarStyle.StyleManagerControlled;
        this.CustomLabelCheckBox.TabIndex = 10;
        this.CustomLabelCheckBox.Text = "Custom Label to monitor:";
        this.CustomLabelCheckBox.CheckedChanged += new EventHandler((object a, EventArgs qb)=> {
                                                                 initControls();
                                                               });
        //
        // ExchangeAccountEditor
        //
        this.AutoScaleDimensions = new SizeF(6F, 13F);
        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        this.Controls.Add(this.cboCustomLabel);
        this.Controls.Add(this.CustomLabelCheckBox);
        this.Controls.Add(this.txtOWAAddress);
        this.Controls.Add(this.CustomOwaCheckBox);
        this.Controls.Add(this.txtEWSAddress);
        this.Controls.Add(this.CustomEwsCheckBox);
        this.Controls.Add(this.TestSettingsButton);
        this.Controls.Add(this.DomainLabel);
        this.Controls.Add(this.txtDomain);
        this.Controls.Add(this.AutoDiscoverCheckBox);
        this.Controls.Add(this.ServerLabel);
        this.Controls.Add(this.txtServer);
        this.Controls.Add(this.ServerVersionLabel);
        this.Controls.Add(this.cboVersion);
        this.Controls.Add(this.UsernameLabel);
        this.Controls.Add(this.txtUsername);
        this.Controls.Add(this.PasswordLabel);
        this.Controls.Add(this.txtPassword);
        this.Controls.Add(this.titleLabel);
        this.Name = "EditAccountExchange";
        this.Size = new Size(471, 326);
        this.ResumeLayout(false);
    }
}
