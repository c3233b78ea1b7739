/*
 * Sets up a page for an account's incoming mail server. It hosts an IncomingServerPanel loaded
 * from the edited account, a heading that depends on whether the server type is IMAP or something
 * else, a connection test button and a help link. GetIncomingSettings takes the settings built by
 * the inner panel and adds the account's server type. IsPresentable uses those settings to refuse
 * to go on while required fields are empty. RefreshPresentation pulls the user name from the
 * parent AccountEditForm into the inner panel.
 */
using DevComponents.DotNetBar;
using GmailNotifierPro;
using GmailNotifierPro.Properties;
using BelroRia;
using System;

internal sealed class IncomingServerPanel2 : BaseUserControl
{
    private MailAccount edit_account;
    private AccountEditForm parent_form;
    private System.ComponentModel.IContainer components;
    private IncomingServerPanel incoming_server_settings;
    internal LabelX ServerTypeLabel;
    internal ButtonX TestButton;
    private PanelEx panel_help;
    internal LabelX PortSecurityLabel;
    private LabelX label_help_icon;

    public IncomingServerPanel2(MailAccount account, AccountEditForm form)
    {
        // InitializeComponent must run first because LocalizeTexts and LoadAccount use the
        // controls it creates; edit_account must be set before LocalizeTexts, which reads its
        // server type.
        this.InitializeComponent();
        this.edit_account = account;
        this.LocalizeTexts();
        this.parent_form = form;
        this.incoming_server_settings.LoadAccount(account);
    }
    public IncomingServerSettings GetIncomingSettings()
    {
        IncomingServerSettings new_settings = this.incoming_server_settings.BuildIncomingServerSettings();
        // The server type is taken from the account being edited, not from the panel's fields.
        new_settings.MailServerType = this.edit_account.GetMailServerType();
        return new_settings;
    }
    private void LocalizeTexts()
    {
        base.Text = ResourceLocalizer.Translate(LStrings.IncomingMailServer, false);
        if (this.edit_account.GetMailServerType() == MailServerType.IMAP)
        {
            this.ServerTypeLabel.Text = ResourceStrings.GetText32();
        }
        else
        {
            this.ServerTypeLabel.Text = ResourceStrings.GetText40();
        }

        // The href is a marker rather than an address; clicking it raises MarkupLinkClick, which
        // OnPortSecurityLinkClick handles by opening a help page.
        this.PortSecurityLabel.Text = "<a href=\"ActHelpPortAndSecurity\">" + ResourceLocalizer.Translate(LStrings.PortAndSecurityDescription, true) + "</a>";

        this.TestButton.Text = ResourceLocalizer.Translate(LStrings.EditAccountTestSettings, false);
    }

    private void OnPortSecurityLinkClick(object sender, MarkupLinkClickEventArgs e)
    {
        BrowserLauncher.OpenUrl("dialog_account_setup_incoming_server_settings.htm");
    }

    private void OnTestButtonClick(object sender, System.EventArgs e)
    {
        // Builds a new account of the edited account's type carrying only the panel's current
        // incoming settings, so unsaved values are tested without changing edit_account.
        IServerEndpoint test_account = null;

        if (this.edit_account.AccountType == AccountType.GenericImap)
        {
            GenericImapAccount imap_account = new GenericImapAccount();
            imap_account.AccountType = AccountType.GenericImap;
            test_account = imap_account;
        }
        else if (this.edit_account.AccountType == AccountType.GenericPop)
        {
            GenericPopAccount pop_account = new GenericPopAccount();
            pop_account.AccountType = AccountType.GenericPop;
            test_account = pop_account;
        }

        test_account.IncomingServerSettings = incoming_server_settings.BuildIncomingServerSettings();

        AccountUpdateScheduler scheduler = MainApplicationContext.GetInstance().GetPopupNotifier();

        AuthResult call_result;
        // The check is a direct call on the UI thread; WaitCursor shows a busy cursor until the
        // using block ends.
        using (new WaitCursor())
        {
            call_result = scheduler.GetCheckResult(test_account as GmailNotifierPro.Account);
        }

        if (call_result == AuthResult.OK)
        {
            MessageDialogs.ShowInformation(ResourceLocalizer.Translate(LStrings.AccountSettingsOK, false), null);
        }
        else
        {
            // On failure, the status text for the returned AuthResult is appended to the generic
            // message.
            MessageDialogs.ShowError(ResourceLocalizer.Translate(LStrings.AccountSettingsNOK, false) + ConnectionStatus2.GetStatusText(call_result), null);
        }
    }

    public override bool IsPresentable()
    {
        IncomingServerSettings settings = this.GetIncomingSettings();
        bool valid = true;
        // Whitespace-only text counts as empty and port 0 counts as missing; any one of these
        // shows a single error and returns false.
        if (settings.Server.Trim().Length == 0 || settings.Port == 0 || settings.Username.Trim().Length == 0 || settings.PlainPassword.Trim().Length == 0)
        {
            MessageDialogs.ShowError(ResourceLocalizer.Translate(LStrings.ErrorNotAllFields, false), null);
            valid = false;
        }

        return valid;
    }

    public override void RefreshPresentation()
    {
        // Copies the parent form's current user into the inner panel, keeping it in step with
        // account data entered elsewhere on the form.
        this.incoming_server_settings.SetUsername(this.parent_form.GetAccountData().GetUser());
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
        this.incoming_server_settings = new IncomingServerPanel();
        this.ServerTypeLabel = new LabelX();
        this.TestButton = new ButtonX();
        this.panel_help = new PanelEx();
        this.PortSecurityLabel = new LabelX();
        this.label_help_icon = new LabelX();
        this.panel_help.SuspendLayout();
        this.SuspendLayout();
        // 
        // incoming_server_settings
        // 
        this.incoming_server_settings.Location = new System.Drawing.Point(23, 40);
        this.incoming_server_settings.Name = StringDecoder.Decode(-870420983);
        this.incoming_server_settings.Size = new System.Drawing.Size(440, 132);
        this.incoming_server_settings.TabIndex = 0;
        // 
        // ServerTypeLabel
        // 
        this.ServerTypeLabel.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
        this.ServerTypeLabel.BackColor = System.Drawing.Color.FromArgb(240, 242, 248);
        this.ServerTypeLabel.BackgroundStyle.Class = ResourceStrings.GetText41();
        this.ServerTypeLabel.BackgroundStyle.CornerType = eCornerType.Square;
        this.ServerTypeLabel.Font = new System.Drawing.Font(StringDecoder.Decode(-870390657), 9f, System.Drawing.FontStyle.Bold);
        this.ServerTypeLabel.ForeColor = System.Drawing.Color.DarkSlateGray;
        this.ServerTypeLabel.Location = new System.Drawing.Point(12, 12);
        this.ServerTypeLabel.Margin = new System.Windows.Forms.Padding(3, 8, 3, 3);
        this.ServerTypeLabel.Name = StringDecoder.Decode(-870420951);
        this.ServerTypeLabel.PaddingLeft = 6;
        this.ServerTypeLabel.Size = new System.Drawing.Size(445, 22);
        this.ServerTypeLabel.TabIndex = 54;
        this.ServerTypeLabel.Text = StringDecoder.Decode(-870420899);
        // 
        // TestButton
        // 
        this.TestButton.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
        this.TestButton.AntiAlias = true;
        this.TestButton.ColorTable = eButtonColor.OrangeWithBackground;
        this.TestButton.FocusCuesEnabled = false;
        this.TestButton.Location = new System.Drawing.Point(307, 178);
        this.TestButton.Name = StringDecoder.Decode(-870415599);
        this.TestButton.Size = new System.Drawing.Size(150, 23);
        this.TestButton.Style = eDotNetBarStyle.StyleManagerControlled;
        this.TestButton.TabIndex = 127;
        this.TestButton.Text = StringDecoder.Decode(-870415613);
        this.TestButton.Click += new System.EventHandler(this.OnTestButtonClick);
        // 
        // panel_help
        // 
        this.panel_help.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
        this.panel_help.CanvasColor = System.Drawing.SystemColors.Control;
        this.panel_help.ColorSchemeStyle = eDotNetBarStyle.StyleManagerControlled;
        this.panel_help.Controls.Add(this.PortSecurityLabel);
        this.panel_help.Controls.Add(this.label_help_icon);
        this.panel_help.Location = new System.Drawing.Point(12, 216);
        this.panel_help.Name = StringDecoder.Decode(-870410861);
        this.panel_help.Size = new System.Drawing.Size(445, 33);
        this.panel_help.Style.Alignment = System.Drawing.StringAlignment.Center;
        this.panel_help.Style.BackColor1.ColorSchemePart = eColorSchemePart.PanelBackground;
        this.panel_help.Style.Border = eBorderType.SingleLine;
        this.panel_help.Style.BorderColor.ColorSchemePart = eColorSchemePart.PanelBorder;
        this.panel_help.Style.ForeColor.ColorSchemePart = eColorSchemePart.PanelText;
        this.panel_help.Style.GradientAngle = 90;
        this.panel_help.TabIndex = 126;
        // 
        // PortSecurityLabel
        // 
        this.PortSecurityLabel.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
        this.PortSecurityLabel.BackgroundStyle.Class = StringDecoder.Decode(-870412557);
        this.PortSecurityLabel.BackgroundStyle.CornerType = eCornerType.Square;
        this.PortSecurityLabel.ForeColor = System.Drawing.Color.FromArgb(64, 64, 64);
        this.PortSecurityLabel.Location = new System.Drawing.Point(32, 3);
        this.PortSecurityLabel.Name = StringDecoder.Decode(-870420880);
        this.PortSecurityLabel.Size = new System.Drawing.Size(408, 27);
        this.PortSecurityLabel.TabIndex = 1;
        this.PortSecurityLabel.Text = StringDecoder.Decode(-870420895);
        this.PortSecurityLabel.WordWrap = true;
        this.PortSecurityLabel.MarkupLinkClick += new MarkupLinkClickEventHandler(this.OnPortSecurityLinkClick);
        // 
        // label_help_icon
        // 
        this.label_help_icon.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
        this.label_help_icon.BackgroundStyle.Class = StringDecoder.Decode(-870412557);
        this.label_help_icon.BackgroundStyle.CornerType = eCornerType.Square;
        this.label_help_icon.Image = ImageResources.ResourceBitmap089();
        this.label_help_icon.Location = new System.Drawing.Point(7, 3);
        this.label_help_icon.Name = StringDecoder.Decode(-870410825);
        this.label_help_icon.Size = new System.Drawing.Size(21, 27);
        this.label_help_icon.TabIndex = 0;
        // 
        // IncomingServerPanel2
        // 
        this.AutoScaleDimensions = new System.Drawing.SizeF(6f, 13f);
        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        this.Controls.Add(this.TestButton);
        this.Controls.Add(this.panel_help);
        this.Controls.Add(this.ServerTypeLabel);
        this.Controls.Add(this.incoming_server_settings);
        this.Name = StringDecoder.Decode(-870420828);
        this.Size = new System.Drawing.Size(471, 259);
        this.panel_help.ResumeLayout(false);
        this.ResumeLayout(false);
    }
}
