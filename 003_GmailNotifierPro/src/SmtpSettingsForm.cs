/*
 * Provides the account editor's page for choosing and testing the outgoing SMTP server. The
 * constructor builds and translates the controls, then loads the account into the embedded
 * settings control. The two radio-style choices only switch whether that control can be edited.
 * GetSmtpSettings turns the current UI state back into SMTP settings. The test button passes those
 * settings to a connection test, together with the user and password from the hosting editor.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using GmailNotifierPro;
using GmailNotifierPro.Properties;
using BelroRia;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;

/// <summary>
/// Configuration UI for the outgoing (SMTP) server of an email account
/// </summary>
internal sealed class SmtpSettingsForm : BaseUserControl
{
  #region Private definitions

  /// <summary>
  /// Account being edited
  /// </summary>
  private MailAccount Account;

  /// <summary>
  /// Account editor that hosts this control
  /// </summary>
  private AccountEditForm EditForm;

  /// <summary>
  /// Container for UI components, used for automatic disposal
  /// on class destruction
  /// </summary>
  private System.ComponentModel.IContainer Components = null;


  /// <summary>
  /// Heading label of the outgoing server section
  /// </summary>
  internal LabelX outgoingServerLabel;

  /// <summary>
  /// Container for outgoing server settings
  /// </summary>
  SmtpSettingsControl smtpInfo;

  /// <summary>
  /// Whether a custom SMTP server should be used
  /// </summary>
  internal CheckBoxX useCustomSmtpCheckBox;

  /// <summary>
  /// Default outgoing mail server selection checkbox
  /// </summary>
  CheckBoxX rbSmtpServerSpecified;

  /// <summary>
  /// Information panel
  /// </summary>
  PanelEx testPanel;

  /// <summary>
  /// Port and security description text
  /// </summary>
  internal LabelX portSecurityLabel;

  /// <summary>
  /// Warning icon
  /// </summary>
  LabelX panelDetail;

  /// <summary>
  /// Button that tests the settings
  /// </summary>
  internal ButtonX testButton;
  #endregion

  /// <summary>
  /// Instantiate the configuration class
  /// </summary>
  /// <param name="acc">Account to configure</param>
  /// <param name="editForm">Account editor that hosts this control</param>
  public SmtpSettingsForm(MailAccount acc, AccountEditForm editForm)
  {
    InitializeComponent();
    // Must run after InitializeComponent, because it writes into controls that InitializeComponent
    // creates.
    UpdateTranslations();

    this.Account = acc;
    this.EditForm = editForm;

    // Generic IMAP and POP accounts get no default-server choice, so both options are hidden and
    // smtpInfo moves up into the space of the first one.
    if (acc.AccountType == AccountType.GenericImap || acc.AccountType == AccountType.GenericPop)
    {
      useCustomSmtpCheckBox.Visible = false;
      rbSmtpServerSpecified.Visible = false;
      smtpInfo.Top = rbSmtpServerSpecified.Top;
    }

    //Set selection buttons
    useCustomSmtpCheckBox.Checked = acc.AdvMailAccountSettings.SmtpSettings.UseCustom;
    smtpInfo.LoadAccount(acc);

    // Placed after the possible move of smtpInfo, so the button always sits 6 pixels below its
    // final position.
    testButton.Top = smtpInfo.Bottom + 6;

    // Setting Checked raises CheckedChanged only when the value changes, so this explicit call
    // makes sure the enabled state is right on first display.
    SetButtons();
  }

  public SmtpSettings GetSmtpSettings()
  {
    var smtpSettings = smtpInfo.BuildSmtpSettings();
    // Generic IMAP/POP accounts always report UseCustom true, even though their checkbox is hidden
    // and may be unchecked. This matches the rule in SetButtons, so what is editable is also what
    // is used.
    smtpSettings.UseCustom = useCustomSmtpCheckBox.Checked || Account.AccountType == AccountType.GenericImap || Account.AccountType == AccountType.GenericPop;
    return smtpSettings;
  }

  private void UpdateTranslations()
  {
    Text = ResourceLocalizer.Translate(LStrings.OutgoingMailServer, false);

    outgoingServerLabel.Text = ResourceLocalizer.Translate(LStrings.SmtpServer, false);

    this.rbSmtpServerSpecified.Text = ResourceLocalizer.Translate(LStrings.Default, false);
    this.useCustomSmtpCheckBox.Text = ResourceLocalizer.Translate(LStrings.UseCustomSMTP, false);

    // Wraps the translated text in italic markup, which the DotNetBar label renders.
    this.portSecurityLabel.Text = @"<i>" + ResourceLocalizer.Translate(LStrings.PortAndSecurityDescription, true) + @"</i>";

    this.testButton.Text = ResourceLocalizer.Translate(LStrings.EditAccountTestSettings, false);
  }

  /// <summary>
  /// Set default button states
  /// </summary>
  private void SetButtons()
  {
    //Set buttons
    smtpInfo.Enabled = useCustomSmtpCheckBox.Checked || Account.AccountType == AccountType.GenericImap || Account.AccountType == AccountType.GenericPop;
  }
  #region Private methods

  /// <summary>
  /// Enable and disable the user interface controls when default or
  /// custom SMTP server is selected
  /// </summary>
  private void rbSmtpServerSpecified_CheckedChanged(object sender, EventArgs e)
  {
    SetButtons();
  }

  /// <summary>
  /// Sets UI buttons to alternative states
  /// </summary>
  void customSMTP_CheckedChanged(object sender, EventArgs e)
  {
    SetButtons();
  }

  private void ClickedMarkup(object sender, MarkupLinkClickEventArgs e)
  {
    // Any markup link clicked in the panel or its label opens the same fixed address in the
    // browser.
    BrowserLauncher.OpenUrl(StringDecoder.Decode(-870422030));
  }
  #endregion

  /// <summary>
  /// Tries to set username and password based on the stored receive settings
  /// </summary>
  public override void RefreshPresentation()
  {
    // Copies the incoming server's username and password into the SMTP options when the editor
    // returns incoming settings. A null result leaves the SMTP fields as they are.
    var iss = EditForm.GetIncomingSettings();
    if(iss != null)
      smtpInfo.SetUsernameOptions(iss.Username, iss.PlainPassword);
  }

  /// <summary>
  /// Cleanup event
  /// </summary>
  /// <param name="disposing"></param>
  protected override void Dispose(bool disposing)
  {
    // Owned components are released only on an explicit dispose, not during finalization.
    if (disposing)
      if (Components != null)
        Components.Dispose();
    base.Dispose(disposing);
  }


  /// <summary>
  /// Custom UI initializer
  /// </summary>
  private void InitializeComponent()
  {
    this.testButton = new ButtonX();
    this.testPanel = new PanelEx();
    this.portSecurityLabel = new LabelX();
    this.panelDetail = new LabelX();
    this.rbSmtpServerSpecified = new CheckBoxX();
    this.smtpInfo = new SmtpSettingsControl();
    this.useCustomSmtpCheckBox = new CheckBoxX();
    this.outgoingServerLabel = new LabelX();
    this.testPanel.SuspendLayout();
    this.SuspendLayout();
    // 
    // testButton
    // 
    this.testButton.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
    this.testButton.AntiAlias = true;
    this.testButton.ColorTable = DevComponents.DotNetBar.eButtonColor.BlueWithBackground;
    this.testButton.FocusCuesEnabled = false;
    this.testButton.Location = new System.Drawing.Point(307, 264);
    this.testButton.Name = "testButton";
    this.testButton.Size = new System.Drawing.Size(150, 23);
    this.testButton.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
    this.testButton.TabIndex = 125;
    this.testButton.Text = "&Test";
    this.testButton.Click += (sender, e2) =>
    {
      MailSender2 v = new MailSender2();

      AuthResult sr;
      AccountSettingsData data;
      using(new WaitCursor())
      {
        data = EditForm.GetAccountData();
        sr = v.TestConnection(GetSmtpSettings(), Account.AccountType, data.GetUser(), data.GetPassword());
      }

      if(sr == AuthResult.Ok)
        MessageDialogs.ShowInformation(ResourceLocalizer.Translate(LStrings.AccountSettingsOK, false), null);
      else
        MessageDialogs.ShowError(ResourceLocalizer.Translate(LStrings.AccountSettingsNOK, false) + ConnectionStatus2.GetStatusText(sr), null);
    };
    // 
    // testPanel
    // 
    this.testPanel.Anchor = ((AnchorStyles)(((AnchorStyles.Bottom | AnchorStyles.Left)
                | AnchorStyles.Right)));
    this.testPanel.CanvasColor = System.Drawing.SystemColors.Control;
    this.testPanel.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
    this.testPanel.Controls.Add(this.portSecurityLabel);
    this.testPanel.Controls.Add(this.panelDetail);
    this.testPanel.Location = new System.Drawing.Point(12, 324);
    this.testPanel.Name = "testPanel";
    this.testPanel.Size = new System.Drawing.Size(445, 33);
    this.testPanel.Style.Alignment = System.Drawing.StringAlignment.Center;
    this.testPanel.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
    this.testPanel.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
    this.testPanel.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
    this.testPanel.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
    this.testPanel.Style.GradientAngle = 90;
    this.testPanel.TabIndex = 124;
    this.testPanel.MarkupLinkClick += new MarkupLinkClickEventHandler(this.ClickedMarkup);
    // 
    // portSecurityLabel
    // 
    this.portSecurityLabel.Anchor = ((AnchorStyles)((((AnchorStyles.Top | AnchorStyles.Bottom)
                | AnchorStyles.Left)
                | AnchorStyles.Right)));
    this.portSecurityLabel.BackgroundStyle.Class = "";
    this.portSecurityLabel.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
    this.portSecurityLabel.ForeColor = System.Drawing.Color.FromArgb(64, 64, 64);
    this.portSecurityLabel.Location = new System.Drawing.Point(32, 3);
    this.portSecurityLabel.Name = "panelBo";
    this.portSecurityLabel.Size = new System.Drawing.Size(408, 27);
    this.portSecurityLabel.TabIndex = 1;
    this.portSecurityLabel.Text = "Please test that this account can send email with these settings before continuin" +
  "g.";
    this.portSecurityLabel.WordWrap = true;
    this.portSecurityLabel.MarkupLinkClick += new MarkupLinkClickEventHandler(this.ClickedMarkup);
    // 
    // panelDetail
    // 
    this.panelDetail.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Bottom)
                | AnchorStyles.Left)));
    this.panelDetail.BackgroundStyle.Class = "";
    this.panelDetail.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
    this.panelDetail.Image = ImageResources.ResourceBitmap089();
    this.panelDetail.Location = new System.Drawing.Point(7, 3);
    this.panelDetail.Name = "panelDetail";
    this.panelDetail.Size = new System.Drawing.Size(21, 27);
    this.panelDetail.TabIndex = 0;
    // 
    // rbSmtpServerSpecified
    // 
    this.rbSmtpServerSpecified.BackgroundStyle.Class = ResourceStrings.GetText41();
    this.rbSmtpServerSpecified.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
    this.rbSmtpServerSpecified.CheckBoxStyle = DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
    this.rbSmtpServerSpecified.Checked = true;
    this.rbSmtpServerSpecified.CheckState = System.Windows.Forms.CheckState.Checked;
    this.rbSmtpServerSpecified.CheckValue = "Y";
    this.rbSmtpServerSpecified.Location = new System.Drawing.Point(24, 40);
    this.rbSmtpServerSpecified.Name = "rbSmtpServerSpecified";
    this.rbSmtpServerSpecified.Size = new System.Drawing.Size(354, 23);
    this.rbSmtpServerSpecified.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
    this.rbSmtpServerSpecified.TabIndex = 0;
    this.rbSmtpServerSpecified.Text = "Use &incoming mail (<i>POP3/IMAP</i>) server";
    this.rbSmtpServerSpecified.CheckedChanged += new System.EventHandler(this.rbSmtpServerSpecified_CheckedChanged);
    // 
    // smtpInfo
    // 
    this.smtpInfo.Location = new System.Drawing.Point(23, 95);
    this.smtpInfo.Name = "smtpInfo";
    this.smtpInfo.Size = new System.Drawing.Size(445, 163);
    this.smtpInfo.TabIndex = 2;
    // 
    // useCustomSmtpCheckBox
    // 
    this.useCustomSmtpCheckBox.BackgroundStyle.Class = ResourceStrings.GetText41();
    this.useCustomSmtpCheckBox.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
    this.useCustomSmtpCheckBox.CheckBoxStyle = DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
    this.useCustomSmtpCheckBox.FocusCuesEnabled = false;
    this.useCustomSmtpCheckBox.Location = new System.Drawing.Point(24, 69);
    this.useCustomSmtpCheckBox.Name = "customSMTP";
    this.useCustomSmtpCheckBox.Size = new System.Drawing.Size(354, 22);
    this.useCustomSmtpCheckBox.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
    this.useCustomSmtpCheckBox.TabIndex = 1;
    this.useCustomSmtpCheckBox.Text = "Use the following SMTP &server";
    this.useCustomSmtpCheckBox.CheckedChanged += new System.EventHandler(this.customSMTP_CheckedChanged);
    // 
    // outgoingServerLabel
    // 
    this.outgoingServerLabel.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left)
                | AnchorStyles.Right)));
    this.outgoingServerLabel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(242)))), ((int)(((byte)(248)))));
    this.outgoingServerLabel.BackgroundStyle.Class = ResourceStrings.GetText41();
    this.outgoingServerLabel.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
    this.outgoingServerLabel.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
    this.outgoingServerLabel.ForeColor = System.Drawing.Color.DarkSlateGray;
    this.outgoingServerLabel.Location = new System.Drawing.Point(12, 12);
    this.outgoingServerLabel.Margin = new System.Windows.Forms.Padding(3, 8, 3, 3);
    this.outgoingServerLabel.Name = "UsernameLabel";
    this.outgoingServerLabel.PaddingLeft = 6;
    this.outgoingServerLabel.Size = new System.Drawing.Size(445, 22);
    this.outgoingServerLabel.TabIndex = 53;
    this.outgoingServerLabel.Text = "&SMTP Server:";
    // 
    // SmtpSettingsForm
    // 
    this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
    this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
    this.Controls.Add(this.testButton);
    this.Controls.Add(this.testPanel);
    this.Controls.Add(this.rbSmtpServerSpecified);
    this.Controls.Add(this.smtpInfo);
    this.Controls.Add(this.useCustomSmtpCheckBox);
    this.Controls.Add(this.outgoingServerLabel);
    this.Name = "OutgoingServerConfig";
    this.Size = new System.Drawing.Size(471, 367);
    this.testPanel.ResumeLayout(false);
    this.ResumeLayout(false);
  }
}
