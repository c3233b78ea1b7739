/*
 * Builds a fixed-layout settings panel of DotNetBar labels, text boxes, combo boxes, a check box
 * and two buttons, all created and placed at absolute coordinates by InitializeComponent when the
 * constructor runs. Control names and captions come from StringDecoder and ResourceStrings calls
 * made during that setup. The Click, TextChanged, CheckedChanged and SelectedIndexChanged handlers
 * wired here have empty bodies.
 */
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using System;
using System.Drawing;
using System.Windows.Forms;

internal sealed class AccountSettingsPanel : BaseUserControl
{
    /// <summary>
    /// Disposed together with the panel in Dispose(bool) when it is not null.
    /// </summary>
    private System.ComponentModel.IContainer components;
    internal LabelX passwordLabel;
    /// <summary>
    /// InitializeComponent masks this box with '*' and caps it at 50 characters.
    /// </summary>
    private TextBoxX passwordTextBox;
    internal LabelX usernameLabel;
    private TextBoxX usernameTextBox;
    internal CheckBoxX enableCheckBox;
    internal LabelX signInLabel;
    internal LabelX serverLabel;
    private TextBoxX serverTextBox;
    internal LabelX bottomHeaderLabel;
    internal LabelX topHeaderLabel;
    private ButtonX primaryButton;
    private ButtonX secondaryButton;
    internal LabelX folderLabel;
    private TextBoxX folderTextBox;
    private ComboBoxEx accountComboBox;
    internal LabelX accountLabel;
    internal LabelX themeLabel;
    private ComboBoxEx themeComboBox;
    internal LabelX statusLabel;
    internal LabelX titleLabel;
    private TextBoxX emailTextBox;
    internal LabelX nameLabel;
    private TextBoxX nameTextBox;
    internal LabelX emailLabel;
    private ComboBoxEx signInComboBox;
    internal LabelX pollLabel;
    internal LabelX closeLabel;
    private ComboBoxEx pollComboBox;
    private TextBoxX closeTextBox;
    internal LabelX confirmLabel;
    private TextBoxX confirmTextBox;

    public AccountSettingsPanel()
    {
        // Every control field stays null until this call assigns it.
        InitializeComponent();
    }

    //Events and delegates (Event Handlers)
    private void closeLabel_Click(object sender, EventArgs e)
    {
    }

    private void confirmLabel_Click(object sender, EventArgs e)
    {
    }

    private void confirmTextBox_TextChanged(object sender, EventArgs e)
    {
    }

    private void pollLabel_Click(object sender, EventArgs e)
    {
    }

    private void signInComboBox_SelectedIndexChanged(object sender, EventArgs e)
    {
    }

    private void enableCheckBox_CheckedChanged(object sender, EventArgs e)
    {
    }

    private void signInLabel_Click(object sender, EventArgs e)
    {
    }

    private void serverLabel_Click(object sender, EventArgs e)
    {
    }

    protected override void Dispose(bool disposing)
    {
        // Releases the container only on an explicit Dispose, not from the finalizer path.
        if (disposing && components != null)
        {
            components.Dispose();
        }
        base.Dispose(disposing);
    }

    /// <summary>
    /// Layout stays suspended while controls are positioned, and ResumeLayout(false) applies them
    /// without forcing an immediate layout pass.
    /// </summary>
    private void InitializeComponent()
    {
        passwordLabel = new LabelX();
        passwordTextBox = new TextBoxX();
        usernameLabel = new LabelX();
        usernameTextBox = new TextBoxX();
        enableCheckBox = new CheckBoxX();
        signInLabel = new LabelX();
        serverLabel = new LabelX();
        serverTextBox = new TextBoxX();
        bottomHeaderLabel = new LabelX();
        topHeaderLabel = new LabelX();
        primaryButton = new ButtonX();
        secondaryButton = new ButtonX();
        folderLabel = new LabelX();
        folderTextBox = new TextBoxX();
        accountComboBox = new ComboBoxEx();
        accountLabel = new LabelX();
        themeLabel = new LabelX();
        themeComboBox = new ComboBoxEx();
        statusLabel = new LabelX();
        titleLabel = new LabelX();
        nameLabel = new LabelX();
        nameTextBox = new TextBoxX();
        emailLabel = new LabelX();
        emailTextBox = new TextBoxX();
        signInComboBox = new ComboBoxEx();
        pollComboBox = new ComboBoxEx();
        pollLabel = new LabelX();
        closeLabel = new LabelX();
        closeTextBox = new TextBoxX();
        confirmLabel = new LabelX();
        confirmTextBox = new TextBoxX();
        this.SuspendLayout();
        // passwordLabel
        passwordLabel.BackgroundStyle.Class = ResourceStrings.GetText41();
        passwordLabel.BackgroundStyle.CornerType = eCornerType.Square;
        passwordLabel.Location = new Point(24, 258);
        passwordLabel.Name = StringDecoder.Decode(-870409591);
        passwordLabel.Size = new Size(218, 20);
        passwordLabel.TabIndex = 78;
        passwordLabel.Text = StringDecoder.Decode(-870422459);
        // passwordTextBox
        passwordTextBox.Border.Class = StringDecoder.Decode(-870412499);
        passwordTextBox.Border.CornerType = eCornerType.Square;
        passwordTextBox.Location = new Point(243, 259);
        passwordTextBox.MaxLength = 50;
        passwordTextBox.Name = StringDecoder.Decode(-870409537);
        passwordTextBox.PasswordChar = '*';
        passwordTextBox.Size = new Size(212, 20);
        passwordTextBox.TabIndex = 73;
        // usernameLabel
        usernameLabel.BackgroundStyle.Class = ResourceStrings.GetText41();
        usernameLabel.BackgroundStyle.CornerType = eCornerType.Square;
        usernameLabel.Location = new Point(24, 232);
        usernameLabel.Name = StringDecoder.Decode(-870409555);
        usernameLabel.Size = new Size(218, 20);
        usernameLabel.TabIndex = 77;
        usernameLabel.Text = StringDecoder.Decode(-870422441);
        // usernameTextBox
        usernameTextBox.Border.Class = StringDecoder.Decode(-870412499);
        usernameTextBox.Border.CornerType = eCornerType.Square;
        usernameTextBox.Location = new Point(243, 233);
        usernameTextBox.MaxLength = 100;
        usernameTextBox.Name = StringDecoder.Decode(-870409533);
        usernameTextBox.Size = new Size(212, 20);
        usernameTextBox.TabIndex = 72;
        // enableCheckBox
        enableCheckBox.BackgroundStyle.Class = ResourceStrings.GetText41();
        enableCheckBox.BackgroundStyle.CornerType = eCornerType.Square;
        enableCheckBox.FocusCuesEnabled = false;
        enableCheckBox.Location = new Point(22, 399);
        enableCheckBox.Name = StringDecoder.Decode(-870409569);
        enableCheckBox.Size = new Size(334, 22);
        enableCheckBox.Style = eDotNetBarStyle.StyleManagerControlled;
        enableCheckBox.TabIndex = 71;
        enableCheckBox.Text = StringDecoder.Decode(-870423965);
        enableCheckBox.CheckedChanged += new EventHandler(enableCheckBox_CheckedChanged);
        // signInLabel
        signInLabel.BackgroundStyle.Class = ResourceStrings.GetText41();
        signInLabel.BackgroundStyle.CornerType = eCornerType.Square;
        signInLabel.Location = new Point(24, 347);
        signInLabel.Name = StringDecoder.Decode(-870409636);
        signInLabel.Size = new Size(218, 20);
        signInLabel.TabIndex = 76;
        signInLabel.Text = StringDecoder.Decode(-870423906);
        signInLabel.Click += new EventHandler(signInLabel_Click);
        // serverLabel
        serverLabel.BackgroundStyle.Class = ResourceStrings.GetText41();
        serverLabel.BackgroundStyle.CornerType = eCornerType.Square;
        serverLabel.Location = new Point(24, 321);
        serverLabel.Name = StringDecoder.Decode(-870416309);
        serverLabel.Size = new Size(218, 20);
        serverLabel.TabIndex = 75;
        serverLabel.Text = StringDecoder.Decode(-870423928);
        serverLabel.Click += new EventHandler(serverLabel_Click);
        // serverTextBox
        serverTextBox.Border.Class = StringDecoder.Decode(-870412499);
        serverTextBox.Border.CornerType = eCornerType.Square;
        serverTextBox.Location = new Point(243, 321);
        serverTextBox.MaxLength = 100;
        serverTextBox.Name = StringDecoder.Decode(-870423880);
        serverTextBox.Size = new Size(212, 20);
        serverTextBox.TabIndex = 68;
        serverTextBox.TextChanged += new EventHandler((sender, e) => { });
        // bottomHeaderLabel
        bottomHeaderLabel.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
        bottomHeaderLabel.BackColor = Color.FromArgb(240, 242, 248);
        bottomHeaderLabel.BackgroundStyle.Class = ResourceStrings.GetText41();
        bottomHeaderLabel.BackgroundStyle.CornerType = eCornerType.Square;
        bottomHeaderLabel.Font = new Font(StringDecoder.Decode(-870390657), 9f, FontStyle.Bold);
        bottomHeaderLabel.ForeColor = Color.DarkSlateGray;
        bottomHeaderLabel.Location = new Point(7, 293);
        bottomHeaderLabel.Margin = new System.Windows.Forms.Padding(3, 8, 3, 3);
        bottomHeaderLabel.Name = StringDecoder.Decode(-870420643);
        bottomHeaderLabel.PaddingLeft = 6;
        bottomHeaderLabel.Size = new Size(453, 22);
        bottomHeaderLabel.TabIndex = 74;
        bottomHeaderLabel.Text = StringDecoder.Decode(-870423856);
        // topHeaderLabel
        topHeaderLabel.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
        topHeaderLabel.BackColor = Color.FromArgb(240, 242, 248);
        topHeaderLabel.BackgroundStyle.Class = ResourceStrings.GetText41();
        topHeaderLabel.BackgroundStyle.CornerType = eCornerType.Square;
        topHeaderLabel.Font = new Font(StringDecoder.Decode(-870390657), 9f, FontStyle.Bold);
        topHeaderLabel.ForeColor = Color.DarkSlateGray;
        topHeaderLabel.Location = new Point(7, 98);
        topHeaderLabel.Margin = new System.Windows.Forms.Padding(3, 8, 3, 3);
        topHeaderLabel.Name = StringDecoder.Decode(-870423859);
        topHeaderLabel.PaddingLeft = 6;
        topHeaderLabel.Size = new Size(453, 22);
        topHeaderLabel.TabIndex = 79;
        topHeaderLabel.Text = StringDecoder.Decode(-870423831);
        // primaryButton
        primaryButton.AccessibleRole = AccessibleRole.PushButton;
        primaryButton.Checked = true;
        primaryButton.ColorTable = eButtonColor.OrangeWithBackground;
        primaryButton.Location = new Point(243, 126);
        primaryButton.Name = StringDecoder.Decode(-870423798);
        primaryButton.Size = new Size(95, 23);
        primaryButton.Style = eDotNetBarStyle.StyleManagerControlled;
        primaryButton.TabIndex = 80;
        primaryButton.Text = StringDecoder.Decode(-870423756);
        // secondaryButton
        secondaryButton.AccessibleRole = AccessibleRole.PushButton;
        secondaryButton.ColorTable = eButtonColor.OrangeWithBackground;
        secondaryButton.Location = new Point(360, 126);
        secondaryButton.Name = StringDecoder.Decode(-870423773);
        secondaryButton.Size = new Size(95, 23);
        secondaryButton.Style = eDotNetBarStyle.StyleManagerControlled;
        secondaryButton.TabIndex = 81;
        secondaryButton.Text = StringDecoder.Decode(-870423764);
        // folderLabel
        folderLabel.BackgroundStyle.Class = ResourceStrings.GetText41();
        folderLabel.BackgroundStyle.CornerType = eCornerType.Square;
        folderLabel.Location = new Point(24, 155);
        folderLabel.Name = StringDecoder.Decode(-870423718);
        folderLabel.Size = new Size(218, 20);
        folderLabel.TabIndex = 83;
        folderLabel.Text = StringDecoder.Decode(-870423928);
        // folderTextBox
        folderTextBox.Border.Class = ResourceStrings.GetText41();
        folderTextBox.Border.CornerType = eCornerType.Square;
        folderTextBox.Location = new Point(243, 155);
        folderTextBox.MaxLength = 100;
        folderTextBox.Name = StringDecoder.Decode(-870423740);
        folderTextBox.Size = new Size(212, 20);
        folderTextBox.TabIndex = 82;
        // accountComboBox
        accountComboBox.DisplayMember = StringDecoder.Decode(-870390456);
        accountComboBox.DrawMode = DrawMode.OwnerDrawFixed;
        accountComboBox.FormattingEnabled = true;
        accountComboBox.ItemHeight = 14;
        accountComboBox.Location = new Point(243, 181);
        accountComboBox.Name = StringDecoder.Decode(-870423684);
        accountComboBox.Size = new Size(212, 20);
        accountComboBox.Style = eDotNetBarStyle.StyleManagerControlled;
        accountComboBox.TabIndex = 84;
        // accountLabel
        accountLabel.BackgroundStyle.Class = ResourceStrings.GetText41();
        accountLabel.BackgroundStyle.CornerType = eCornerType.Square;
        accountLabel.Location = new Point(24, 181);
        accountLabel.Name = StringDecoder.Decode(-870423658);
        accountLabel.Size = new Size(218, 20);
        accountLabel.TabIndex = 85;
        accountLabel.Text = StringDecoder.Decode(-870423906);
        // themeLabel
        themeLabel.BackgroundStyle.Class = ResourceStrings.GetText41();
        themeLabel.BackgroundStyle.CornerType = eCornerType.Square;
        themeLabel.Location = new Point(24, 207);
        themeLabel.Name = StringDecoder.Decode(-870423680);
        themeLabel.Size = new Size(218, 20);
        themeLabel.TabIndex = 86;
        themeLabel.Text = StringDecoder.Decode(-870423630);
        // themeComboBox
        themeComboBox.DisplayMember = StringDecoder.Decode(-870390456);
        themeComboBox.DrawMode = DrawMode.OwnerDrawFixed;
        themeComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
        themeComboBox.FormattingEnabled = true;
        themeComboBox.ItemHeight = 14;
        themeComboBox.Location = new Point(243, 207);
        themeComboBox.Name = StringDecoder.Decode(-870423648);
        themeComboBox.Size = new Size(212, 20);
        themeComboBox.Style = eDotNetBarStyle.StyleManagerControlled;
        themeComboBox.TabIndex = 87;
        // statusLabel
        statusLabel.BackgroundStyle.Class = ResourceStrings.GetText41();
        statusLabel.BackgroundStyle.CornerType = eCornerType.Square;
        statusLabel.Location = new Point(24, 129);
        statusLabel.Name = StringDecoder.Decode(-870420951);
        statusLabel.Size = new Size(218, 20);
        statusLabel.TabIndex = 88;
        statusLabel.Text = StringDecoder.Decode(-870423586);
        // titleLabel
        titleLabel.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
        titleLabel.BackColor = Color.FromArgb(240, 242, 248);
        titleLabel.BackgroundStyle.Class = GmailNotifierPro.Properties.LStrings.To;
        titleLabel.BackgroundStyle.CornerType = eCornerType.Square;
        titleLabel.Font = new Font(StringDecoder.Decode(-870390657), 9f, FontStyle.Bold);
        titleLabel.ForeColor = Color.DarkSlateGray;
        titleLabel.Location = new Point(12, 12);
        titleLabel.Margin = new System.Windows.Forms.Padding(3, 8, 3, 3);
        titleLabel.Name = StringDecoder.Decode(-870410795);
        titleLabel.PaddingLeft = 6;
        titleLabel.Size = new Size(453, 22);
        titleLabel.TabIndex = 99;
        titleLabel.Text = StringDecoder.Decode(-870412562);
        // nameLabel
        nameLabel.BackgroundStyle.Class = GmailNotifierPro.Properties.LStrings.To;
        nameLabel.BackgroundStyle.CornerType = eCornerType.Square;
        nameLabel.Location = new Point(24, 40);
        nameLabel.Name = StringDecoder.Decode(-870412537);
        nameLabel.Size = new Size(218, 20);
        nameLabel.TabIndex = 102;
        nameLabel.Text = StringDecoder.Decode(-870412488);
        // nameTextBox
        nameTextBox.Border.Class = StringDecoder.Decode(-870412499);
        nameTextBox.Border.CornerType = eCornerType.Square;
        nameTextBox.Location = new Point(248, 41);
        nameTextBox.MaxLength = 50;
        nameTextBox.Name = StringDecoder.Decode(-870412479);
        nameTextBox.Size = new Size(212, 20);
        nameTextBox.TabIndex = 100;
        // emailLabel
        emailLabel.BackgroundStyle.Class = GmailNotifierPro.Properties.LStrings.To;
        emailLabel.BackgroundStyle.CornerType = eCornerType.Square;
        emailLabel.Location = new Point(24, 66);
        emailLabel.Name = StringDecoder.Decode(-870410766);
        emailLabel.Size = new Size(218, 20);
        emailLabel.TabIndex = 103;
        emailLabel.Text = StringDecoder.Decode(-870410781);
        // emailTextBox
        emailTextBox.Border.Class = StringDecoder.Decode(-870412499);
        emailTextBox.Border.CornerType = eCornerType.Square;
        emailTextBox.Location = new Point(248, 67);
        emailTextBox.MaxLength = 200;
        emailTextBox.Name = StringDecoder.Decode(-870423565);
        emailTextBox.Size = new Size(212, 20);
        emailTextBox.TabIndex = 101;
        // signInComboBox
        signInComboBox.DisplayMember = StringDecoder.Decode(-870390456);
        signInComboBox.DrawMode = DrawMode.OwnerDrawFixed;
        signInComboBox.FormattingEnabled = true;
        signInComboBox.ItemHeight = 14;
        signInComboBox.Location = new Point(243, 347);
        signInComboBox.Name = StringDecoder.Decode(-870423581);
        signInComboBox.Size = new Size(212, 20);
        signInComboBox.Style = eDotNetBarStyle.StyleManagerControlled;
        signInComboBox.TabIndex = 104;
        signInComboBox.SelectedIndexChanged += new EventHandler(signInComboBox_SelectedIndexChanged);
        // pollComboBox
        pollComboBox.DisplayMember = StringDecoder.Decode(-870390456);
        pollComboBox.DrawMode = DrawMode.OwnerDrawFixed;
        pollComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
        pollComboBox.FormattingEnabled = true;
        pollComboBox.ItemHeight = 14;
        pollComboBox.Location = new Point(243, 373);
        pollComboBox.Name = StringDecoder.Decode(-870424555);
        pollComboBox.Size = new Size(212, 20);
        pollComboBox.Style = eDotNetBarStyle.StyleManagerControlled;
        pollComboBox.TabIndex = 106;
        pollComboBox.SelectedIndexChanged += new EventHandler((sender, e) => { });
        // pollLabel
        pollLabel.BackgroundStyle.Class = ResourceStrings.GetText41();
        pollLabel.BackgroundStyle.CornerType = eCornerType.Square;
        pollLabel.Location = new Point(24, 373);
        pollLabel.Name = StringDecoder.Decode(-870411046);
        pollLabel.Size = new Size(218, 20);
        pollLabel.TabIndex = 105;
        pollLabel.Text = StringDecoder.Decode(-870423630);
        pollLabel.Click += new EventHandler(pollLabel_Click);
        // closeLabel
        closeLabel.BackgroundStyle.Class = ResourceStrings.GetText41();
        closeLabel.BackgroundStyle.CornerType = eCornerType.Square;
        closeLabel.Location = new Point(42, 453);
        closeLabel.Name = StringDecoder.Decode(-870424565);
        closeLabel.Size = new Size(193, 20);
        closeLabel.TabIndex = 110;
        closeLabel.Text = StringDecoder.Decode(-870422459);
        closeLabel.Click += new EventHandler(closeLabel_Click);
        // closeTextBox
        closeTextBox.Border.Class = StringDecoder.Decode(-870412499);
        closeTextBox.Border.CornerType = eCornerType.Square;
        closeTextBox.Location = new Point(243, 454);
        closeTextBox.MaxLength = 50;
        closeTextBox.Name = StringDecoder.Decode(-870424523);
        closeTextBox.PasswordChar = '*';
        closeTextBox.Size = new Size(212, 20);
        closeTextBox.TabIndex = 108;
        closeTextBox.TextChanged += new EventHandler((sender, e) => { });
        // confirmLabel
        confirmLabel.BackgroundStyle.Class = ResourceStrings.GetText41();
        confirmLabel.BackgroundStyle.CornerType = eCornerType.Square;
        confirmLabel.Location = new Point(42, 427);
        confirmLabel.Name = StringDecoder.Decode(-870424539);
        confirmLabel.Size = new Size(193, 20);
        confirmLabel.TabIndex = 109;
        confirmLabel.Text = StringDecoder.Decode(-870422441);
        confirmLabel.Click += new EventHandler(confirmLabel_Click);
        // confirmTextBox
        confirmTextBox.Border.Class = StringDecoder.Decode(-870412499);
        confirmTextBox.Border.CornerType = eCornerType.Square;
        confirmTextBox.Location = new Point(243, 428);
        confirmTextBox.MaxLength = 100;
        confirmTextBox.Name = StringDecoder.Decode(-870424489);
        confirmTextBox.Size = new Size(212, 20);
        confirmTextBox.TabIndex = 107;
        confirmTextBox.TextChanged += new EventHandler(confirmTextBox_TextChanged);
        // AccountSettingsPanel
        this.AutoScaleDimensions = new SizeF(6f, 13f);
        this.AutoScaleMode = AutoScaleMode.Font;
        this.Controls.Add(closeLabel);
        this.Controls.Add(closeTextBox);
        this.Controls.Add(confirmLabel);
        this.Controls.Add(confirmTextBox);
        this.Controls.Add(pollComboBox);
        this.Controls.Add(pollLabel);
        this.Controls.Add(signInComboBox);
        this.Controls.Add(nameLabel);
        this.Controls.Add(nameTextBox);
        this.Controls.Add(emailLabel);
        this.Controls.Add(emailTextBox);
        this.Controls.Add(titleLabel);
        this.Controls.Add(statusLabel);
        this.Controls.Add(themeComboBox);
        this.Controls.Add(themeLabel);
        this.Controls.Add(accountLabel);
        this.Controls.Add(accountComboBox);
        this.Controls.Add(folderLabel);
        this.Controls.Add(folderTextBox);
        this.Controls.Add(secondaryButton);
        this.Controls.Add(primaryButton);
        this.Controls.Add(topHeaderLabel);
        this.Controls.Add(passwordLabel);
        this.Controls.Add(passwordTextBox);
        this.Controls.Add(usernameLabel);
        this.Controls.Add(usernameTextBox);
        this.Controls.Add(enableCheckBox);
        this.Controls.Add(signInLabel);
        this.Controls.Add(serverLabel);
        this.Controls.Add(serverTextBox);
        this.Controls.Add(bottomHeaderLabel);
        this.Name = StringDecoder.Decode(-870424505);
        this.Size = new Size(479, 490);
        this.ResumeLayout(false);
    }
}
