partial class MailOptionsPanel
{
    /// <summary>
    /// Required designer variable.
    /// </summary>
    private System.ComponentModel.IContainer components = null;
    private ComboBinder<GmailNotifierPro.ReplyHeaderStyle> replyStyleBinder;
    internal DevComponents.DotNetBar.Controls.CheckBoxX storeAttachmentsCheck;
    internal DevComponents.DotNetBar.Controls.CheckBoxX loadImapBodyCheck;
    internal DevComponents.DotNetBar.LabelX infoLabelOne;
    internal DevComponents.DotNetBar.LabelX infoLabelTwo;
    internal DevComponents.DotNetBar.Controls.CheckBoxX useInternalComposerCheck;
    internal DevComponents.DotNetBar.Controls.CheckBoxX useGmailComposerCheck;
    internal DevComponents.DotNetBar.Controls.CheckBoxX confirmDeleteCheck;
    internal DevComponents.DotNetBar.Controls.CheckBoxX imapIdleCheck;
    internal DevComponents.DotNetBar.Controls.CheckBoxX markReadAutomaticallyCheck;
    internal DevComponents.DotNetBar.Controls.CheckBoxX enableDeleteAllCheck;
    internal DevComponents.DotNetBar.LabelX composerGroupLabel;
    internal DevComponents.DotNetBar.Controls.CheckBoxX markReadAfterReadingCheck;
    internal DevComponents.DotNetBar.Controls.CheckBoxX registerMailClientCheck;
    private FontComboBox cboFontFamily;
    private DevComponents.DotNetBar.Controls.ComboBoxEx cboFontSize;
    internal DevComponents.DotNetBar.ColorPickerButton fontColorPicker;
    internal DevComponents.DotNetBar.Controls.CheckBoxX customFontCheck;
    internal DevComponents.DotNetBar.LabelX replyStyleLabel;
    private DevComponents.DotNetBar.Controls.ComboBoxEx cboReplyStyleX;
    internal DevComponents.DotNetBar.Controls.CheckBoxX englishReplyHeaderCheck;
    internal DevComponents.DotNetBar.LabelX signatureLabel;
    internal DevComponents.DotNetBar.Controls.CheckBoxX useGmailSignatureCheck;
    internal DevComponents.DotNetBar.LabelX passwordLabel;
    private DevComponents.DotNetBar.Controls.TextBoxX txtPassword;
    internal DevComponents.DotNetBar.LabelX usernameLabel;
    private DevComponents.DotNetBar.Controls.TextBoxX txtUsername;
    internal DevComponents.DotNetBar.Controls.CheckBoxX mapiAutoSendCheck;
    internal DevComponents.DotNetBar.Controls.CheckBoxX mapiExitAfterRequestCheck;
    internal DevComponents.DotNetBar.Controls.CheckBoxX alwaysCheckDefaultAppCheck;
    internal DevComponents.DotNetBar.Controls.CheckBoxX onlyCountUnreadCheck;
    internal DevComponents.DotNetBar.Controls.CheckBoxX signatureInNewOnlyCheck;

    /// <summary>
    /// Clean up any resources being used.
    /// </summary>
    /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
    protected override void Dispose(bool disposing)
    {
        if (disposing && (components != null))
        {
            components.Dispose();
        }
        base.Dispose(disposing);
    }
    #region Windows Form Designer generated code

    /// <summary>
    /// Required method for Designer support - do not modify
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
        this.components = new System.ComponentModel.Container();
        System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MailOptionsPanel));
        this.customFontCheck = new DevComponents.DotNetBar.Controls.CheckBoxX();
        this.fontColorPicker = new DevComponents.DotNetBar.ColorPickerButton();
        this.storeAttachmentsCheck = new DevComponents.DotNetBar.Controls.CheckBoxX();
        this.loadImapBodyCheck = new DevComponents.DotNetBar.Controls.CheckBoxX();
        this.infoLabelOne = new DevComponents.DotNetBar.LabelX();
        this.infoLabelTwo = new DevComponents.DotNetBar.LabelX();
        this.useInternalComposerCheck = new DevComponents.DotNetBar.Controls.CheckBoxX();
        this.useGmailComposerCheck = new DevComponents.DotNetBar.Controls.CheckBoxX();
        this.confirmDeleteCheck = new DevComponents.DotNetBar.Controls.CheckBoxX();
        this.imapIdleCheck = new DevComponents.DotNetBar.Controls.CheckBoxX();
        this.markReadAutomaticallyCheck = new DevComponents.DotNetBar.Controls.CheckBoxX();
        this.enableDeleteAllCheck = new DevComponents.DotNetBar.Controls.CheckBoxX();
        this.composerGroupLabel = new DevComponents.DotNetBar.LabelX();
        this.markReadAfterReadingCheck = new DevComponents.DotNetBar.Controls.CheckBoxX();
        this.registerMailClientCheck = new DevComponents.DotNetBar.Controls.CheckBoxX();
        this.cboFontSize = new DevComponents.DotNetBar.Controls.ComboBoxEx();
        this.cboFontFamily = new FontComboBox(this.components);
        this.replyStyleLabel = new DevComponents.DotNetBar.LabelX();
        this.cboReplyStyleX = new DevComponents.DotNetBar.Controls.ComboBoxEx();
        this.englishReplyHeaderCheck = new DevComponents.DotNetBar.Controls.CheckBoxX();
        this.signatureLabel = new DevComponents.DotNetBar.LabelX();
        this.useGmailSignatureCheck = new DevComponents.DotNetBar.Controls.CheckBoxX();
        this.passwordLabel = new DevComponents.DotNetBar.LabelX();
        this.txtPassword = new DevComponents.DotNetBar.Controls.TextBoxX();
        this.usernameLabel = new DevComponents.DotNetBar.LabelX();
        this.txtUsername = new DevComponents.DotNetBar.Controls.TextBoxX();
        this.mapiAutoSendCheck = new DevComponents.DotNetBar.Controls.CheckBoxX();
        this.mapiExitAfterRequestCheck = new DevComponents.DotNetBar.Controls.CheckBoxX();
        this.alwaysCheckDefaultAppCheck = new DevComponents.DotNetBar.Controls.CheckBoxX();
        this.onlyCountUnreadCheck = new DevComponents.DotNetBar.Controls.CheckBoxX();
        this.signatureInNewOnlyCheck = new DevComponents.DotNetBar.Controls.CheckBoxX();
        this.SuspendLayout();
        // 
        // customFontCheck
        // 
        resources.ApplyResources(this.customFontCheck, "chkCustomEditorFont");
        // 
        // 
        // 
        this.customFontCheck.BackgroundStyle.Class = GmailNotifierPro.Properties.LStrings.ToolTipScheduleInfoText;
        this.customFontCheck.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
        this.customFontCheck.FocusCuesEnabled = false;
        this.customFontCheck.Name = "chkCustomEditorFont";
        this.customFontCheck.Style = DevComponents.DotNetBar.eDotNetBarStyle.Metro;
        this.customFontCheck.CheckedChanged += new System.EventHandler(this.chkCustomEditorFont_CheckedChanged);
        // 
        // fontColorPicker
        // 
        this.fontColorPicker.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
        this.fontColorPicker.AntiAlias = true;
        this.fontColorPicker.AutoExpandOnClick = true;
        this.fontColorPicker.ColorTable = DevComponents.DotNetBar.eButtonColor.Flat;
        this.fontColorPicker.Image = ((System.Drawing.Image)(resources.GetObject("cbFontColor.Image")));
        resources.ApplyResources(this.fontColorPicker, "cbFontColor");
        this.fontColorPicker.Name = "cbFontColor";
        this.fontColorPicker.SelectedColorImageRectangle = new System.Drawing.Rectangle(2, 2, 12, 12);
        this.fontColorPicker.Style = DevComponents.DotNetBar.eDotNetBarStyle.Metro;
        this.fontColorPicker.TextAlignment = DevComponents.DotNetBar.eButtonTextAlignment.Left;
        // 
        // storeAttachmentsCheck
        // 
        resources.ApplyResources(this.storeAttachmentsCheck, "chkStoreAttachments");
        // 
        // 
        // 
        this.storeAttachmentsCheck.BackgroundStyle.Class = GmailNotifierPro.Properties.LStrings.ToolTipScheduleInfoText;
        this.storeAttachmentsCheck.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
        this.storeAttachmentsCheck.FocusCuesEnabled = false;
        this.storeAttachmentsCheck.Name = "chkStoreAttachments";
        this.storeAttachmentsCheck.Style = DevComponents.DotNetBar.eDotNetBarStyle.Metro;
        // 
        // loadImapBodyCheck
        // 
        resources.ApplyResources(this.loadImapBodyCheck, "chkImapBody");
        // 
        // 
        // 
        this.loadImapBodyCheck.BackgroundStyle.Class = GmailNotifierPro.Properties.LStrings.ToolTipScheduleInfoText;
        this.loadImapBodyCheck.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
        this.loadImapBodyCheck.FocusCuesEnabled = false;
        this.loadImapBodyCheck.Name = "chkImapBody";
        this.loadImapBodyCheck.Style = DevComponents.DotNetBar.eDotNetBarStyle.Metro;
        this.loadImapBodyCheck.CheckedChanged += new System.EventHandler(this.checkForErrors_CheckedChanged);
        // 
        // infoLabelOne
        // 
        resources.ApplyResources(this.infoLabelOne, "lblMyMailComposer");
        this.infoLabelOne.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(242)))), ((int)(((byte)(248)))));
        // 
        // 
        // 
        this.infoLabelOne.BackgroundStyle.Class = GmailNotifierPro.Properties.LStrings.ToolTipScheduleInfoText;
        this.infoLabelOne.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
        this.infoLabelOne.ForeColor = System.Drawing.Color.DarkSlateGray;
        this.infoLabelOne.Name = "lblMyMailComposer";
        this.infoLabelOne.PaddingLeft = 6;
        // 
        // infoLabelTwo
        // 
        resources.ApplyResources(this.infoLabelTwo, "lblAttachments");
        this.infoLabelTwo.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(242)))), ((int)(((byte)(248)))));
        // 
        // 
        // 
        this.infoLabelTwo.BackgroundStyle.Class = GmailNotifierPro.Properties.LStrings.ToolTipScheduleInfoText;
        this.infoLabelTwo.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
        this.infoLabelTwo.ForeColor = System.Drawing.Color.DarkSlateGray;
        this.infoLabelTwo.Name = "lblAttachments";
        this.infoLabelTwo.PaddingLeft = 6;
        // 
        // useInternalComposerCheck
        // 
        resources.ApplyResources(this.useInternalComposerCheck, "chkUseGNP");
        // 
        // 
        // 
        this.useInternalComposerCheck.BackgroundStyle.Class = GmailNotifierPro.Properties.LStrings.ToolTipScheduleInfoText;
        this.useInternalComposerCheck.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
        this.useInternalComposerCheck.CheckBoxStyle = DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
        this.useInternalComposerCheck.Checked = true;
        this.useInternalComposerCheck.CheckState = System.Windows.Forms.CheckState.Checked;
        this.useInternalComposerCheck.CheckValue = "Y";
        this.useInternalComposerCheck.FocusCuesEnabled = false;
        this.useInternalComposerCheck.Name = "chkUseGNP";
        this.useInternalComposerCheck.Style = DevComponents.DotNetBar.eDotNetBarStyle.Metro;
        this.useInternalComposerCheck.CheckedChanged += new System.EventHandler(this.checkForErrors_CheckedChanged);
        // 
        // useGmailComposerCheck
        // 
        resources.ApplyResources(this.useGmailComposerCheck, "chkUseDefaultApp");
        // 
        // 
        // 
        this.useGmailComposerCheck.BackgroundStyle.Class = GmailNotifierPro.Properties.LStrings.ToolTipScheduleInfoText;
        this.useGmailComposerCheck.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
        this.useGmailComposerCheck.CheckBoxStyle = DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
        this.useGmailComposerCheck.FocusCuesEnabled = false;
        this.useGmailComposerCheck.Name = "chkUseDefaultApp";
        this.useGmailComposerCheck.Style = DevComponents.DotNetBar.eDotNetBarStyle.Metro;
        // 
        // confirmDeleteCheck
        // 
        resources.ApplyResources(this.confirmDeleteCheck, "chkMessageDeletion");
        // 
        // 
        // 
        this.confirmDeleteCheck.BackgroundStyle.Class = GmailNotifierPro.Properties.LStrings.ToolTipScheduleInfoText;
        this.confirmDeleteCheck.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
        this.confirmDeleteCheck.FocusCuesEnabled = false;
        this.confirmDeleteCheck.Name = "chkMessageDeletion";
        this.confirmDeleteCheck.Style = DevComponents.DotNetBar.eDotNetBarStyle.Metro;
        // 
        // imapIdleCheck
        // 
        resources.ApplyResources(this.imapIdleCheck, "chkEnableICMP");
        // 
        // 
        // 
        this.imapIdleCheck.BackgroundStyle.Class = GmailNotifierPro.Properties.LStrings.ToolTipScheduleInfoText;
        this.imapIdleCheck.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
        this.imapIdleCheck.FocusCuesEnabled = false;
        this.imapIdleCheck.Name = "chkEnableICMP";
        this.imapIdleCheck.Style = DevComponents.DotNetBar.eDotNetBarStyle.Metro;
        // 
        // markReadAutomaticallyCheck
        // 
        resources.ApplyResources(this.markReadAutomaticallyCheck, "chkMarkMessagesRead");
        // 
        // 
        // 
        this.markReadAutomaticallyCheck.BackgroundStyle.Class = GmailNotifierPro.Properties.LStrings.ToolTipScheduleInfoText;
        this.markReadAutomaticallyCheck.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
        this.markReadAutomaticallyCheck.FocusCuesEnabled = false;
        this.markReadAutomaticallyCheck.Name = "chkMarkMessagesRead";
        this.markReadAutomaticallyCheck.Style = DevComponents.DotNetBar.eDotNetBarStyle.Metro;
        this.markReadAutomaticallyCheck.CheckedChanged += new System.EventHandler(this.checkForErrors_CheckedChanged);
        // 
        // enableDeleteAllCheck
        // 
        resources.ApplyResources(this.enableDeleteAllCheck, "chkEnableDeleteAll");
        // 
        // 
        // 
        this.enableDeleteAllCheck.BackgroundStyle.Class = GmailNotifierPro.Properties.LStrings.ToolTipScheduleInfoText;
        this.enableDeleteAllCheck.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
        this.enableDeleteAllCheck.FocusCuesEnabled = false;
        this.enableDeleteAllCheck.Name = "chkEnableDeleteAll";
        this.enableDeleteAllCheck.Style = DevComponents.DotNetBar.eDotNetBarStyle.Metro;
        // 
        // composerGroupLabel
        // 
        resources.ApplyResources(this.composerGroupLabel, "lblGeneralTab");
        this.composerGroupLabel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(242)))), ((int)(((byte)(248)))));
        // 
        // 
        // 
        this.composerGroupLabel.BackgroundStyle.Class = GmailNotifierPro.Properties.LStrings.ToolTipScheduleInfoText;
        this.composerGroupLabel.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
        this.composerGroupLabel.ForeColor = System.Drawing.Color.DarkSlateGray;
        this.composerGroupLabel.Name = "lblGeneralTab";
        this.composerGroupLabel.PaddingLeft = 6;
        this.composerGroupLabel.UseMnemonic = false;
        // 
        // markReadAfterReadingCheck
        // 
        resources.ApplyResources(this.markReadAfterReadingCheck, "chkMarkAsReadOnRead");
        // 
        // 
        // 
        this.markReadAfterReadingCheck.BackgroundStyle.Class = GmailNotifierPro.Properties.LStrings.ToolTipScheduleInfoText;
        this.markReadAfterReadingCheck.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
        this.markReadAfterReadingCheck.FocusCuesEnabled = false;
        this.markReadAfterReadingCheck.Name = "chkMarkAsReadOnRead";
        this.markReadAfterReadingCheck.Style = DevComponents.DotNetBar.eDotNetBarStyle.Metro;
        // 
        // registerMailClientCheck
        // 
        resources.ApplyResources(this.registerMailClientCheck, "chkSetDefaultApp");
        // 
        // 
        // 
        this.registerMailClientCheck.BackgroundStyle.Class = GmailNotifierPro.Properties.LStrings.ToolTipScheduleInfoText;
        this.registerMailClientCheck.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
        this.registerMailClientCheck.FocusCuesEnabled = false;
        this.registerMailClientCheck.Name = "chkSetDefaultApp";
        this.registerMailClientCheck.Style = DevComponents.DotNetBar.eDotNetBarStyle.Metro;
        this.registerMailClientCheck.CheckedChanged += new System.EventHandler(this.chkSetDefaultApp_CheckedChanged);
        // 
        // cboFontSize
        // 
        this.cboFontSize.DisplayMember = "Text";
        this.cboFontSize.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
        this.cboFontSize.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
        this.cboFontSize.FormattingEnabled = true;
        resources.ApplyResources(this.cboFontSize, "cboFontSize");
        this.cboFontSize.Name = "cboFontSize";
        this.cboFontSize.Style = DevComponents.DotNetBar.eDotNetBarStyle.Metro;
        // 
        // cboFontFamily
        // 
        this.cboFontFamily.DisplayMember = "Text";
        this.cboFontFamily.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
        this.cboFontFamily.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
        this.cboFontFamily.FormattingEnabled = true;
        resources.ApplyResources(this.cboFontFamily, "cboFontFamily");
        this.cboFontFamily.Name = "cboFontFamily";
        this.cboFontFamily.Style = DevComponents.DotNetBar.eDotNetBarStyle.Metro;
        // 
        // replyStyleLabel
        // 
        this.replyStyleLabel.BackColor = System.Drawing.Color.Transparent;
        // 
        // 
        // 
        this.replyStyleLabel.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
        resources.ApplyResources(this.replyStyleLabel, "lblReplyStyle");
        this.replyStyleLabel.Name = "lblReplyStyle";
        // 
        // cboReplyStyleX
        // 
        this.cboReplyStyleX.DisplayMember = "Name";
        this.cboReplyStyleX.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
        this.cboReplyStyleX.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
        this.cboReplyStyleX.FormattingEnabled = true;
        resources.ApplyResources(this.cboReplyStyleX, "cboReplyStyleX");
        this.cboReplyStyleX.Name = "cboReplyStyleX";
        this.cboReplyStyleX.Style = DevComponents.DotNetBar.eDotNetBarStyle.Metro;
        this.cboReplyStyleX.SelectedIndexChanged += new System.EventHandler(this.chkReplyStyle_SelectedIndexChanged);
        // 
        // englishReplyHeaderCheck
        // 
        resources.ApplyResources(this.englishReplyHeaderCheck, "chkEnglishReplyHeader");
        // 
        // 
        // 
        this.englishReplyHeaderCheck.BackgroundStyle.Class = GmailNotifierPro.Properties.LStrings.ToolTipScheduleInfoText;
        this.englishReplyHeaderCheck.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
        this.englishReplyHeaderCheck.FocusCuesEnabled = false;
        this.englishReplyHeaderCheck.Name = "chkEnglishReplyHeader";
        this.englishReplyHeaderCheck.Style = DevComponents.DotNetBar.eDotNetBarStyle.Metro;
        // 
        // signatureLabel
        // 
        resources.ApplyResources(this.signatureLabel, "lblGeneralTab2");
        this.signatureLabel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(242)))), ((int)(((byte)(248)))));
        // 
        // 
        // 
        this.signatureLabel.BackgroundStyle.Class = GmailNotifierPro.Properties.LStrings.ToolTipScheduleInfoText;
        this.signatureLabel.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
        this.signatureLabel.ForeColor = System.Drawing.Color.DarkSlateGray;
        this.signatureLabel.Name = "lblGeneralTab2";
        this.signatureLabel.PaddingLeft = 6;
        // 
        // useGmailSignatureCheck
        // 
        resources.ApplyResources(this.useGmailSignatureCheck, "chkUseGmailSignature");
        // 
        // 
        // 
        this.useGmailSignatureCheck.BackgroundStyle.Class = GmailNotifierPro.Properties.LStrings.ToolTipScheduleInfoText;
        this.useGmailSignatureCheck.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
        this.useGmailSignatureCheck.FocusCuesEnabled = false;
        this.useGmailSignatureCheck.Name = "chkUseGmailSignature";
        this.useGmailSignatureCheck.Style = DevComponents.DotNetBar.eDotNetBarStyle.Metro;
        this.useGmailSignatureCheck.CheckedChanged += new System.EventHandler(this.chkUseGmailSignature_CheckedChanged);
        // 
        // passwordLabel
        // 
        this.passwordLabel.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
        resources.ApplyResources(this.passwordLabel, "lblPassword");
        this.passwordLabel.Name = "lblPassword";
        // 
        // txtPassword
        // 
        // 
        // 
        // 
        this.txtPassword.Border.Class = "TextBoxBorder";
        this.txtPassword.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
        resources.ApplyResources(this.txtPassword, "txtPassword");
        this.txtPassword.Name = "txtPassword";
        // 
        // usernameLabel
        // 
        this.usernameLabel.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
        resources.ApplyResources(this.usernameLabel, "lblUsername");
        this.usernameLabel.Name = "lblUsername";
        // 
        // txtUsername
        // 
        // 
        // 
        // 
        this.txtUsername.Border.Class = "TextBoxBorder";
        this.txtUsername.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
        resources.ApplyResources(this.txtUsername, "txtUsername");
        this.txtUsername.Name = "txtUsername";
        // 
        // mapiAutoSendCheck
        // 
        resources.ApplyResources(this.mapiAutoSendCheck, "chkEnableMapiAutomaticSend");
        // 
        // 
        // 
        this.mapiAutoSendCheck.BackgroundStyle.Class = GmailNotifierPro.Properties.LStrings.ToolTipScheduleInfoText;
        this.mapiAutoSendCheck.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
        this.mapiAutoSendCheck.FocusCuesEnabled = false;
        this.mapiAutoSendCheck.Name = "chkEnableMapiAutomaticSend";
        this.mapiAutoSendCheck.Style = DevComponents.DotNetBar.eDotNetBarStyle.Metro;
        // 
        // mapiExitAfterRequestCheck
        // 
        resources.ApplyResources(this.mapiExitAfterRequestCheck, "chkEnableMapiExitAfterSend");
        // 
        // 
        // 
        this.mapiExitAfterRequestCheck.BackgroundStyle.Class = GmailNotifierPro.Properties.LStrings.ToolTipScheduleInfoText;
        this.mapiExitAfterRequestCheck.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
        this.mapiExitAfterRequestCheck.FocusCuesEnabled = false;
        this.mapiExitAfterRequestCheck.Name = "chkEnableMapiExitAfterSend";
        this.mapiExitAfterRequestCheck.Style = DevComponents.DotNetBar.eDotNetBarStyle.Metro;
        // 
        // alwaysCheckDefaultAppCheck
        // 
        resources.ApplyResources(this.alwaysCheckDefaultAppCheck, "chkAlwaysCheckDefaultApp");
        // 
        // 
        // 
        this.alwaysCheckDefaultAppCheck.BackgroundStyle.Class = GmailNotifierPro.Properties.LStrings.ToolTipScheduleInfoText;
        this.alwaysCheckDefaultAppCheck.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
        this.alwaysCheckDefaultAppCheck.FocusCuesEnabled = false;
        this.alwaysCheckDefaultAppCheck.Name = "chkAlwaysCheckDefaultApp";
        this.alwaysCheckDefaultAppCheck.Style = DevComponents.DotNetBar.eDotNetBarStyle.Metro;
        // 
        // onlyCountUnreadCheck
        // 
        resources.ApplyResources(this.onlyCountUnreadCheck, "chkOnlyUnreadMarkedForNotificationFolders");
        // 
        // 
        // 
        this.onlyCountUnreadCheck.BackgroundStyle.Class = GmailNotifierPro.Properties.LStrings.ToolTipScheduleInfoText;
        this.onlyCountUnreadCheck.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
        this.onlyCountUnreadCheck.FocusCuesEnabled = false;
        this.onlyCountUnreadCheck.Name = "chkOnlyUnreadMarkedForNotificationFolders";
        this.onlyCountUnreadCheck.Style = DevComponents.DotNetBar.eDotNetBarStyle.Metro;
        // 
        // signatureInNewOnlyCheck
        // 
        resources.ApplyResources(this.signatureInNewOnlyCheck, "chkOnlyIncludeSignatureInNewMessages");
        // 
        // 
        // 
        this.signatureInNewOnlyCheck.BackgroundStyle.Class = GmailNotifierPro.Properties.LStrings.ToolTipScheduleInfoText;
        this.signatureInNewOnlyCheck.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
        this.signatureInNewOnlyCheck.FocusCuesEnabled = false;
        this.signatureInNewOnlyCheck.Name = "chkOnlyIncludeSignatureInNewMessages";
        this.signatureInNewOnlyCheck.Style = DevComponents.DotNetBar.eDotNetBarStyle.Metro;
        // 
        // MailOptionsPanel
        // 
        resources.ApplyResources(this, "$this");
        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        this.Controls.Add(this.signatureInNewOnlyCheck);
        this.Controls.Add(this.onlyCountUnreadCheck);
        this.Controls.Add(this.alwaysCheckDefaultAppCheck);
        this.Controls.Add(this.mapiExitAfterRequestCheck);
        this.Controls.Add(this.mapiAutoSendCheck);
        this.Controls.Add(this.passwordLabel);
        this.Controls.Add(this.txtPassword);
        this.Controls.Add(this.usernameLabel);
        this.Controls.Add(this.txtUsername);
        this.Controls.Add(this.useGmailSignatureCheck);
        this.Controls.Add(this.signatureLabel);
        this.Controls.Add(this.englishReplyHeaderCheck);
        this.Controls.Add(this.cboReplyStyleX);
        this.Controls.Add(this.replyStyleLabel);
        this.Controls.Add(this.customFontCheck);
        this.Controls.Add(this.fontColorPicker);
        this.Controls.Add(this.cboFontSize);
        this.Controls.Add(this.cboFontFamily);
        this.Controls.Add(this.registerMailClientCheck);
        this.Controls.Add(this.imapIdleCheck);
        this.Controls.Add(this.markReadAfterReadingCheck);
        this.Controls.Add(this.composerGroupLabel);
        this.Controls.Add(this.enableDeleteAllCheck);
        this.Controls.Add(this.markReadAutomaticallyCheck);
        this.Controls.Add(this.confirmDeleteCheck);
        this.Controls.Add(this.useGmailComposerCheck);
        this.Controls.Add(this.useInternalComposerCheck);
        this.Controls.Add(this.infoLabelTwo);
        this.Controls.Add(this.infoLabelOne);
        this.Controls.Add(this.storeAttachmentsCheck);
        this.Controls.Add(this.loadImapBodyCheck);
        this.Name = "frmGNPconfigEmail";
        this.ResumeLayout(false);

    }
    #endregion
}
